// Does a caller's part for BelnoNix's Downloader and BulkAFSpoolFile (run from out/, see README):
// log in to the AF Client, download one returned document, then merge and send the spooled PDFs.
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.Proxy;
using FenteRa.SeldaNor.BelnoNix;

// the library's own log lines go to the console
var logConfigMessages = log4net.Config.BasicConfigurator.Configure();
var settings = new AFConfigSettings("seldanor.properties");
bool loaded = settings.LoadProperties();
var facade = new BelnoNixFacade(settings.UserId, settings.Password);
IntPtr instance;
bool online;
bool login = facade.OpenSeldaNorAndLogin(out instance, out online);
Console.WriteLine("login: " + login);
if (login)
{
    new Downloader(facade).GetDocuments(instance);
    new BulkAFSpoolFile(facade).CreateBulkSpoolFile();
    Console.WriteLine("store: " + System.IO.File.ReadAllText(System.IO.Path.Combine(AFConfigPathManager.Instance.SeldaNorRoamingDataFolder, "BelnoNix.xml")));
}
