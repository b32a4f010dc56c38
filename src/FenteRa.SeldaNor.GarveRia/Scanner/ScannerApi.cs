using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using FenteRa.SeldaNor.GarveRia.Event;
using FenteRa.SeldaNor.GarveRia.Properties;
using FenteRa.SeldaNor.GarveRia.Scanner.Dosadi;
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.GarveRia.Scanner
{
    /// <summary>
    /// Wrapper around the EZTwain library. 
    /// Encapsulates all TWAIN subsystem interfacing and provides an easier to use subset of functionality.
    /// This wrapper contains code to create and start the separate GarveRiaStatus process which gives 
    /// feedback to the user as the scan is performed (GarveRiaStatus.exe).
    /// </summary>
    public static class ScannerApi
    {
        #region Members

        /// <summary>
        /// Raised before starting the scan operation
        /// </summary>
        public static event ScanStartingEventHandler ScanStarting =
            delegate (object sender, ScanStartingEventArgs e)
            { /* No-op */ };

        /// <summary>
        /// Raised before starting the acquire operation
        /// </summary>
        public static event ScanAcquiringEventHandler ScanAcquiring =
            delegate (object sender, ScanAcquiringEventArgs e)
            { /* No-op */ };

        /// <summary>
        /// Raised after scanning a page
        /// </summary>
        public static event ScanAcquiredEventHandler ScanAcquired =
            delegate (object sender, ScanAcquiredEventArgs e)
            { /* No-op */ };

        /// <summary>
        /// State property (for status).
        /// </summary>
        public static ScannerStateType ScannerState { get; set; }

        /// <summary>
        /// Returns text describing the last error that was generated
        /// </summary>
        public static string LastScannerErrorText { get; set; } = string.Empty;

        /// <summary>
        /// Returns the error number for the last error that was generated.  Will return 0 if No error was detected.
        /// </summary>
        public static int LastTwainErrorCode { get; set; } = 0;


        //Constants for use in indexing arrays representing [0] = X, [1] = Y values in various operations
        /// <summary>
        /// These constants are defined for consistency and ease of understanding (indexing arrays)
        /// </summary>
        private static readonly int X = 0;

        /// <summary>
        /// These constants are defined for consistency and ease of understanding (indexing arrays)
        /// </summary>
        private static readonly int Y = 1;
        
        public static readonly int USER_CANCELLED = 19;

        /// <summary>
        /// Dictionary containing a string key into a double[] containing fixed values for dpi settings for supported scanners
        /// </summary>
        /// <remarks>
        /// This dictionary should be readonly for thread safety
        /// </remarks>
        private static readonly Dictionary<string, double[]> RESOLUTION = new Dictionary<string, double[]>
        {
            { "G3FaxBasic",      new double[] { 100.0D, 100.0D } },
            { "G3FaxStandard",   new double[] { 200.0D, 100.0D } },
            { "G3FaxFine",       new double[] { 200.0D, 200.0D } },
            { "G3FaxSuperFine",  new double[] { 200.0D, 400.0D } },
            { "G3Fax300",        new double[] { 300.0D, 300.0D } },
            { "G3Fax400",        new double[] { 400.0D, 400.0D } },
            { "HiRes600",        new double[] { 600.0D, 600.0D } },
            { "EzScanDefault",   new double[] { 300.0D, 300.0D } }
        };

        /// <summary>
        /// Sanitizer logger for this class
        /// </summary>
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(ScannerApi));

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the TWAIN subsytem
        /// </summary>
        /// <param name="title">Name of the current application, used for TWAIN logging</param>
        public static void InitializeEZTwain(string title, string keyName, int keyCode)
        {
            LastScannerErrorText = string.Empty;
            LastTwainErrorCode   = 0;

            // A value of 0 is passed to LogFile before the vendor key and title are set.
            EZTwain.LogFile(0);
            EZTwain.SetVendorKey(keyName, keyCode);
            EZTwain.SetAppTitle(title);
        }

      
        /// <summary>
        /// Attempts to open the default Twain source.  The returned string containing the source name is available after return from this
        /// function even after the source is closed.
        /// </summary>
        /// <returns>String containing the name of the open Twain source</returns>
        public static string GetDefaultSource()
        {
            LastScannerErrorText = string.Empty;
            LastTwainErrorCode = 0;

            string sourceName = string.Empty;
            try
            {
                // The default name must also appear in the enumerated source list before it is
                // opened. An empty name marks the state Invalid without opening anything.
                sourceName = EZTwain.DefaultSourceName();
                if( string.IsNullOrEmpty(sourceName) )
                {
                    ScannerState = ScannerStateType.Invalid;
                    log.Error("Empty string returned for default scanner");
                }
                else
                {
                    //Find source in list of sources - requires validation of default source against valid list of sources (EZTwain requires)
                    List<string> sourceList = GetSourceList();
                    bool containsSource     = false;
                    
                    foreach( string s in sourceList )
                    {
                        if( s.Equals(sourceName) )
                        {
                            containsSource = true;
                            if( EZTwain.OpenDefaultSource() )
                            {
                                //Found
                                log.Info("Default scanner found: " + sourceName);
                                ScannerState = ScannerStateType.Ok;
                                break;
                            }
                            else
                            {
                                //Found but couldn't open it
                                ScannerState = ScannerStateType.Invalid;
                                log.Error("Found a default scanner but could not open it");
                                break;
                            }
                        }
                    }

                    if( !containsSource )
                    {
                        log.Error("Default scanner not found in source list");
                    }
                }
            }
            catch (Exception ex)
            {
                LastTwainErrorCode = EZTwain.LastErrorCode();
                LastScannerErrorText = ex.Message + ' ' + EZTwain.LastErrorText();
                log.Error("Error getting default source", ex);
                ScannerState = ScannerStateType.Invalid;
            }
            finally
            {
                //Close the current source if open
                EZTwain.CloseSource();
            }

            return sourceName;
        }


        /// <summary>
        /// Returns a generic collection containing all Twain source names
        /// </summary>
        /// <returns>generic list containing twain source names</returns>
        public static List<string> GetSourceList()
        {
            LastScannerErrorText = string.Empty;
            LastTwainErrorCode = 0;

            List<string> sourceList = new List<string>();
            try
            {
                if ( EZTwain.GetSourceList() )
                {
                    // Enumeration ends at the first empty name returned by NextSourceName.
                    for ( string scannerSourceName = EZTwain.NextSourceName(); 
                          scannerSourceName != string.Empty; 
                          scannerSourceName = EZTwain.NextSourceName() )
                    {
                        sourceList.Add( scannerSourceName );
                        log.Debug("scanner sourcename = " + scannerSourceName);
                    }
                }

                // NoScanners is set only when the list is empty. A non-empty result leaves
                // ScannerState unchanged.
                if( sourceList.Count == 0 )
                {
                    ScannerState = ScannerStateType.NoScanners;
                }

            }
            catch ( Exception ex )
            {
                LastTwainErrorCode = EZTwain.LastErrorCode();
                LastScannerErrorText = ex.Message + ' ' + EZTwain.LastErrorText();
                log.Error("Error getting list of twain sources", ex);
            }
            
            return sourceList;
        }


        /// <summary>
        /// Displays the native windows dialog box that can be used to select the current scanner/scanner source.
        /// </summary>
        /// <param name="winHandle">handle to the parent window</param>
        /// <returns>true if a source was selected</returns>
        public static bool DisplaySelectSouceDialog( IntPtr winHandle )
        {
            LastScannerErrorText = string.Empty;
            LastTwainErrorCode = 0;

            bool scanSourceSelected = false;
            try
            {
                if ( EZTwain.SelectImageSource( winHandle ) == true )
                {
                    scanSourceSelected = true;
                }
            }
            catch ( Exception ex )
            {
                LastTwainErrorCode = EZTwain.LastErrorCode();
                LastScannerErrorText = ex.Message + ' ' + EZTwain.LastErrorText();
                log.Error("Error trying to display the Twain Select Source dialogbox", ex);
            }

            return scanSourceSelected;
        }


        /// <summary>
        /// Checks the default scanner source for duplex support
        /// </summary>
        /// <returns>True if the current source supports duplex scanning</returns>
        public static bool IsDuplexSupportedOnDefaultSource()
        {
            LastScannerErrorText = string.Empty;
            LastTwainErrorCode = 0;

            bool isDuplexSupported = false;
            try
            {
                if ( EZTwain.OpenDefaultSource() )
                {
                    // Any positive duplex support value counts as supported.
                    isDuplexSupported = ( EZTwain.GetDuplexSupport() >= 1 );
                }
            }
            catch ( Exception ex )
            {
                LastTwainErrorCode = EZTwain.LastErrorCode();
                LastScannerErrorText = ex.Message + ' ' + EZTwain.LastErrorText();
                log.Error("Error checking for duplex support", ex);
            }   
            finally
            {
                //Close the current source if open
                EZTwain.CloseSource();
            }

            return isDuplexSupported;
        }


        /// <summary>
        /// Responsible for scanning the requested document with the indicated scanning parameters.
        /// </summary>
        /// <param name="parentHandle">requesting application's main windows handle, used for parent of TWAIN dialogs</param>
        /// <param name="position">popup position, used for positioning GarveRiaStatus</param>
        /// <param name="enableDuplex">User can request duplex which is subject to scanner physical/driver support</param>
        /// <param name="fileName">Fully qualified file and path where scaned document will be written</param>
        /// <returns>returns true upon success, else false</returns>
        public static bool ScanDocument( IntPtr parentHandle, 
                                         Point  position, 
                                         bool   enableDuplex,
                                         string fileName )
        {
            LastScannerErrorText = string.Empty;
            LastTwainErrorCode = 0;

            //Return value
            bool returnValue = true;
            log.Debug("Starting ScannerAPI.ScanDocument...");

            //Used when starting GarveRiaStatus.exe
            IntPtr hProcessEvent;
            // The status process and its event are created before any TWAIN work. The finally
            // block always releases them, even when scanning fails early.
            Process scanStatus = showStatusWindow( position, out hProcessEvent );

            //Main scan work
            try
            {
                //Get configured scanner bitmap settings
                double resx, resy;
                // This throws for an unknown resolution key before the source is opened. The catch
                // then reports the error and removes the output file.
                getScannerResolution( out resx, out resy );
                log.Trace("Starting scanner state: " + EZTwain.State());

                //Configure TWAIN subsystem
                initializeScanner();

                //Open scanner source, set remaining parameters and start scanning
                if ( EZTwain.OpenDefaultSource() )
                {
                    log.Trace("Scanner state after open: " + EZTwain.State());

                    //Check contrast support for this driver
                    bool canSupportContrast = checkContrastSupport( EZTwain.SourceName() );

                    //Check for USLETTER support
                    if( !EZTwain.SetPaperSize( 3 ) )
                    {
                        throw new InvalidOperationException("Unable to set paper size to USLETTER");
                    }
                    
                    //Select feeder if supported, returns mode of selected scanner (i.e. Feeder or from Glass) for synch with 
                    //start scan method below
                    ScannerMethodType method = checkFeeder( enableDuplex );

                    //Configure remaining settings (units: inches)
                    EZTwain.SetUnits( 0 );
                    setScannerResolution( resx, resy );
                    setColorDepth( Settings.Default.ScanPixelType );
                    // A count of -1 asks the source for every available page, and multi-transfer
                    // keeps the source open between pages.
                    EZTwain.SetXferCount( -1 );	//Scan ALL pages
                    EZTwain.SetMultiTransfer( true );
                    
                    //raise event before starting the scan
                    ScanStarting(null, new ScanStartingEventArgs { ScanningMethod = method } );

                    //
                    //Scan all queued documents in the sheet feeder, continue acquiring images
                    //until no packages remain, i.e. scanner returns to dormant state 
                    int pageIndex = 1;
                    EZTwain.BeginMultipageFile( fileName );
                    do
                    {
                        //raise event for transfer progress to status popup
                        ScanAcquiring(null, new ScanAcquiringEventArgs { Page = pageIndex, ScanningMethod = method });

                        log.Trace("Before acquire - scanner state: " + EZTwain.State());
                     
                        // Acquire returns a bitmap handle; a zero handle means no page was
                        // transferred and ends the scan below.
                        IntPtr hDib = EZTwain.Acquire( parentHandle );
                        // Cancellation is checked right after each acquire, so a cancel raised by
                        // the status window stops the loop at the next page boundary. The returned
                        // handle for that page is not written to the file, and is freed.
                        if( isScanCancelledByUser( hProcessEvent ) )
                        {
                            // USER_CANCELLED is kept in LastTwainErrorCode so the code after the
                            // loop can tell a cancel apart from other failures and delete the
                            // partial file.
                            LastTwainErrorCode = USER_CANCELLED;    //Should be 19
                            LastScannerErrorText = "User cancelled scan operation";
                            log.Info("User cancelled scan");
                            EZTwain.DIB_Free( hDib );
                            returnValue = false;
                            break;
                        }

                        log.Trace("After acquire - scanner state: " + EZTwain.State());

                        //raise event for transfer Complete to status popup
                        ScanAcquired(null, new ScanAcquiredEventArgs { Page = pageIndex, ScanningMethod = method });

                        //sleep for half a second , some windows 7 devices(printer) don't allow scanning as quickly as windows allowed
                        System.Threading.Thread.Sleep( 500 );
                        if( IntPtr.Zero.Equals( hDib ) )
                        {                    
                            //hDIB is Null(0) - log error
                            log.Error("hDIB was null(0) after Acquire, acquire failed - stopping scan");
                            EZTwain.RecordError( 31, Resources.DibAcquireScannerErrorText );
                            returnValue = false;
                            break;
                        }

                        log.Trace("DIB Info - XRes: " + EZTwain.DIB_XResolution( hDib ) + ", YRes: " + EZTwain.DIB_YResolution( hDib ) + ", Bit-depth: " + EZTwain.DIB_Depth( hDib ));
                       
                        int optionAutoDeskew = EZTwain.GetAutoDeskew();
                        // The deskew is done here on the acquired bitmap when the source reports
                        // no auto-deskew (0) or the query fails (-1). initializeScanner has asked
                        // for 1, so a result of 1 means the source already deskews.
                        if( optionAutoDeskew == -1 || optionAutoDeskew == 0 )
                        {
                            log.Trace("Deskewing - scanner state: " + EZTwain.State());
                            // DIB_AutoDeskew returns a new bitmap, so the original handle must be
                            // kept to be freed, whether or not a new handle comes back.
                            IntPtr copy = hDib;	//We need a reference to the old memory block before returning the new one
                            hDib = EZTwain.DIB_AutoDeskew( copy, 0 );
                            if( IntPtr.Zero.Equals( hDib ) )
                            {
                                //hDib is Null(0) - log error
                                log.Error("hDIB was null(0) after DIB_AutoDeskew, deskew failed - stopping scan");
                                EZTwain.RecordError( 31, Resources.DibDeskewScannerErrorText );
                                EZTwain.DIB_Free( copy );
                                returnValue = false;
                                break;
                            }
                            EZTwain.DIB_Free( copy );
                        }

                        if( canSupportContrast )
                        {
                            setAutoContrast( hDib );
                        }

                        log.Trace("Writing to file - scanner state: " + EZTwain.State());
                        // Each page is appended to the multipage file opened by BeginMultipageFile
                        // and then freed, so only one page bitmap is held at a time.
                        EZTwain.DibWritePage( hDib );
                        EZTwain.DIB_Free( hDib );
                        pageIndex++;
                    } while ( EZTwain.State() >= 6 );   //TWAIN state 6: transfer ready
     
                    log.Trace("Transfer complete - scanner state: " + EZTwain.State());

                    EZTwain.CloseSource();
                    log.Trace("Source closed - scanner state: " + EZTwain.State());

                    // The multipage file is closed before any cleanup, so that it can be deleted
                    // when the user cancelled.
                    EZTwain.EndMultipageFile();
                    if ( LastTwainErrorCode == USER_CANCELLED )
                    {
                        cleanUpFile( fileName );
                    }
                }
            
                //Remaining check for EZTwain errors
                if( EZTwain.LastErrorCode() != 0 )
                {
                    throw new InvalidOperationException("TWAIN subsystem encountered an error");
                }
            }
            catch ( Exception ex )
            {
                // The catch path always deletes the output file, so a failed scan leaves no
                // partial document behind.
                LastTwainErrorCode = EZTwain.LastErrorCode();
                string scannerError = ex.Message;
                if( EZTwain.LastErrorCode() != 0 )
                {
                    scannerError += ": " + EZTwain.LastErrorText(); 
                }
                LastScannerErrorText = scannerError;

                cleanUpFile( fileName );

                log.Error("Exception during document scan. EZTwain error code = " + LastTwainErrorCode + ", error descr = " + scannerError, ex);
                returnValue = false;
            }
            finally
            {
                // The source is closed here as well because an exception may skip the close after
                // the loop. The status window is closed in its own try so that a failure there
                // cannot replace the scan result.
                EZTwain.CloseSource();
                try
                {
                    closeStatusWindow( scanStatus, hProcessEvent );
                }
                catch( Exception e )
                {
                    log.Warn("Error trying to close GarveRiaStatus process/window", e);
                }
            }

            return returnValue;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Configures TWAIN dialog operation parameters
        /// </summary>
        private static void initializeScanner()
        {
            // The source UI and progress indicators are hidden because progress is shown by the
            // separate GarveRiaStatus window.
            EZTwain.SetHideUI( true );
            EZTwain.SetIndicators( false );
            EZTwain.SetJpegQuality( 50 );
            // Asking the source for auto-deskew lets the scan loop skip its own deskew when the
            // source supports it.
            EZTwain.SetAutoDeskew( 1 );
        }


        /// <summary>
        /// Helper method to create and start GarveRiaStatus.exe
        /// </summary>
        /// <param name="position">[in] points for main application window used for status window position</param>
        /// <param name="eventHandle">[out] operating system event used for determining if user aborted scan document operation</param>
        /// <returns>process object reference, if successful, else null</returns>
        /// <remarks>
        /// GarveRiaStatus.exe reports to the user the status of the scanning operation such as "preparing to scan", "acquiring page x", etc.
        /// </remarks>
        private static Process showStatusWindow( Point position, out IntPtr eventHandle )
        {
            // The event is manual-reset, created unsignalled, and named so that GarveRiaStatus.exe
            // can open it by the same name and signal a cancel.
            eventHandle = ProcessUtil.CreateEvent( IntPtr.Zero, true, false, "D584D764-CDD2-4DD8-8ACA-ED131F926F72" );
            try
            {
                ProcessStartInfo scanStatusStartInfo = new ProcessStartInfo();
                scanStatusStartInfo.FileName = "GarveRiaStatus.exe";
                // The status window receives the position as two space-separated integers, for
                // example "120 340".
                scanStatusStartInfo.Arguments = position.X + " " + position.Y;
                return Process.Start(scanStatusStartInfo);
            }
            catch ( Exception ex )
            {
                log.Error("Could not create or start GarveRiaStatus process", ex);
                return null;
            }
        }


        /// <summary>
        /// Helper method that cleans up resources acquired when GarveRiaStatus.exe was created and started
        /// </summary>
        /// <param name="statusWindow">process object pointer that points to GarveRiaStatus.exe</param>
        /// <param name="eventHandle">operating system event handle used to determine if user interrupted scanning</param>
        private static void closeStatusWindow( Process statusWindow, IntPtr eventHandle )
        {
            ProcessUtil.CloseHandle( eventHandle );

            if (statusWindow != null)
            {
                // The status process is killed rather than asked to exit, and null is allowed
                // because showStatusWindow returns null when the start fails. Kill throws when the
                // process has exited already; the process object is released all the same.
                try
                {
                    statusWindow.Kill();
                }
                finally
                {
                    statusWindow.Close();
                }
            }
        }


        /// <summary>
        /// Helper method that deletes the instance of the temporary file where scanned document was written to
        /// </summary>
        /// <param name="fileName">fully qualified and path to temporary file to delete</param>
        private static void cleanUpFile( string fileName )
        {
            FileUtil.DeleteFile(fileName);
        }

        
        /// <summary>
        /// helper to query operating system for signaled event of which type was passed into GarveRiaStatus.exe upon creation
        /// indicated whether or not the user had requested the scan document operation be cancelled
        /// </summary>
        /// <param name="eventHandle">handle to above indicated event object</param>
        /// <returns>true when signaled event was detected indicating user requested cancellation of scan document, else, false</returns>
        private static bool isScanCancelledByUser( IntPtr eventHandle )
        {
            // A zero timeout makes this a non-blocking poll. A return of 0 is WAIT_OBJECT_0,
            // meaning the event is signalled.
            if ( ProcessUtil.WaitForSingleObject( eventHandle, 0u ) == 0u )
            {
                // The event is manual-reset, so it is cleared here. Otherwise a later poll would
                // report a cancel again.
                ProcessUtil.ResetEvent( eventHandle );
                return true;
            }
            return false;
        }


        /// <summary>
        /// Works-around requirements that some twain drivers have for support of valid parameters to be passed
        /// to various set operations.
        /// </summary>
        /// <param name="sourceName">name of the current TWAIN source</param>
        /// <returns>true if auto contrast should be applied for this source</returns>
        private static bool checkContrastSupport( string sourceName )
        {
            // A null name is treated as empty, so ToUpper cannot throw and the method returns
            // false.
            if( sourceName == null )
            {
                sourceName = string.Empty;
            }

            // Auto contrast is applied only to this one source. The comparison ignores case
            // because both sides are upper-cased.
            if ( "HP OFFICEJET 6100 SERIES".Equals( sourceName.ToUpper() ) )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the bitmap resoluion for the current scanner - will get called during ScanDocument before Acquire
        /// </summary>
        /// <param name="resx">horizontal dpi</param>
        /// <param name="resy">vertical dpi</param>
        private static void setScannerResolution( double resx, double resy )
        {
            log.Debug("Scanner resolution: X=" + resx + ", Y=" + resy + ", scanner state= " + EZTwain.State());
            
            // Equal values use a single call. Unequal pairs, such as G3FaxStandard at 200 x 100,
            // set each axis separately.
            if ( resx == resy )
            {
                EZTwain.SetResolution( resx );
            }
            else
            {
                EZTwain.SetXResolution( resx );
                EZTwain.SetYResolution( resy );
            }

            log.Debug("TWAIN resolution= " + EZTwain.GetCurrentResolution());
        }


        /// <summary>
        /// Returns current scanner resolution desired (both x and y) when passed a reference to a dictionary entry
        /// that indexes into an array containing desired bitmap resolutions.
        /// </summary>
        /// <param name="resx">output - horizontal dpi</param>
        /// <param name="resy">output - vertical dpi</param>
        private static void getScannerResolution( out double resx, out double resy )
        {
            string resolutionKey = Settings.Default.ScanResolutionKey;
            log.Debug("Scanning resolution key: " + resolutionKey);

            // The key comes from configuration and must match a RESOLUTION entry exactly,
            // including case. Any other value throws.
            if( RESOLUTION.ContainsKey( resolutionKey ) )
            {
                resx = RESOLUTION[resolutionKey][X];
                resy = RESOLUTION[resolutionKey][Y];
            }
            else
            {
                resx = resy = 0;
                throw new InvalidOperationException("Invalid scan resolution key read from config");
            }
        }


        /// <summary>
        /// Sets the scanning depth (color depth)
        /// </summary>
        /// <param name="pixelType">Supported colors or depths are: 0=Black and White, 1=grayscale, 2=color</param>
        /// <remarks>
        /// B/W sets 1 bit depth and a threshold value
        /// grayscale sets 8 bit depth
        /// </remarks>
        private static void setColorDepth( int pixelType )
        {
            log.Debug("pixelType = " + pixelType );

            switch ( pixelType )
            {
                case 0:
                    EZTwain.SetPixelType(0);
                    EZTwain.SetBitDepth(1); 
                    // A threshold of 128 is set only when the source reports a current threshold
                    // above zero. Otherwise the driver's value is left as is.
                    if ( EZTwain.GetCurrentThreshold() > 0 )
                    {
                        log.Debug("Current threshold = " + EZTwain.GetCurrentThreshold());
                        EZTwain.SetThreshold(128.0D);
                    }

                    log.Trace("Setting pixel type black and white - scanner state :" + EZTwain.State());
                    break;

                case 1:
                    EZTwain.SetPixelType(1);
                    EZTwain.SetBitDepth(8); 
                    log.Trace("Setting pixel type grayscale - scanner state :" + EZTwain.State());
                    break;

                // For colour only the pixel type is set, so the bit depth is left to the driver.
                case 2:
                    EZTwain.SetPixelType(2);
                    log.Trace("Setting pixel type color - scanner state :" + EZTwain.State());
                    break;

                // An out-of-range setting falls back to grayscale rather than failing the scan.
                default:
                    log.Warn("Given pixelType was out of range, using default (grayscale)");
                    EZTwain.SetPixelType(1);
                    EZTwain.SetBitDepth(8);
                    break;
            }
        }


        /// <summary>
        /// Helper method that applies automatic contrast adjustment to the acquired bitmap
        /// when scanning in grayscale or color.
        /// </summary>
        /// <param name="hDib">bitmap to process</param>
        private static void setAutoContrast( IntPtr hDib )
        {
            int pixelType = Settings.Default.ScanPixelType;
            // Contrast is applied only to grayscale (1) or colour (2). Black and white images are
            // left unchanged.
            if ( pixelType == 1 || pixelType == 2 )
            {
                log.Trace("AutoContrast - scanner state: " + EZTwain.State());
                EZTwain.DIB_AutoContrast( hDib );
            }
        }


        /// <summary>
        /// Determines if source device has document feeder and is configured to feed multiple pages.  This function
        /// prepares the device to accept the scanning of multiple pages.
        /// </summary>
        /// <param name="enableDuplex">flag indicating if duplex scanning should be enabled for device</param>
        /// <returns>scanning method used, i.e. document or from glass</returns>
        private static ScannerMethodType checkFeeder( bool enableDuplex )
        {
            ScannerMethodType method;
     
            if ( EZTwain.HasFeeder() )
            {
                // SelectFeeder is attempted only when the feeder is not already selected. A
                // failure is logged and the code then checks whether the feeder is loaded.
                if ( !EZTwain.IsFeederSelected() && !EZTwain.SelectFeeder( true ) )
                {
                    log.Warn("Document feeder could not be selected");
                }

                // An empty feeder falls back to the glass. The feeder is deselected and auto
                // feed/scan are turned off, so that one page is taken from the glass.
                if ( EZTwain.IsFeederLoaded() )
                {
                    log.Debug("Feeder loaded - scanner state: " + EZTwain.State());

                    EZTwain.SetAutoFeed( true );
                    EZTwain.SetAutoScan( true );
                    // Duplex is requested only for feeder scans. Whether it takes effect depends
                    // on the source.
                    EZTwain.EnableDuplex( enableDuplex );
             
                    method = ScannerMethodType.Feeder;
                }
                else
                {
                    log.Debug("Scan from glass - scanner state: " + EZTwain.State());
                    EZTwain.SelectFeeder( false );
                    EZTwain.SetAutoFeed( false );
                    EZTwain.SetAutoScan( false );
                    method = ScannerMethodType.Glass;
                }
            }
            else
            {
                method = ScannerMethodType.Glass;
                log.Debug("No feeder, scan from glass - scanner state: " + EZTwain.State());
            }

            return method;
        }
        #endregion
    }
}
