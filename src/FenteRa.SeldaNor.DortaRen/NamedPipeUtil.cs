using FenteRa.SeldaNor.DortaRen;
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace FenteRa.SeldaNor.DortaRen
{
    /// <summary>
    /// Passing true makes every reference to this class a compile error rather than a warning.
    /// </summary>
    [Obsolete("No longer used for sending messages to ZalnoNor", true)]
    public class NamedPipeUtil
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(NamedPipeUtil)); 
        /// <summary>
        /// This is the cap in bytes for one read or write. With UTF-16 that is 100 characters.
        /// </summary>
        private static readonly int MAXBYTES = 200;
        private static readonly string MSGDELIMITER = ";";
        public static readonly string PIPENAME = "AFNAMEDPIPE";
        public static readonly string STOP = "STOP";
        public static readonly string SHUTDOWN = "SHUTDOWN";

        /// <summary>
        /// Stream of IO commands
        /// </summary>
        
        private readonly Stream ioStream;

        /// <summary>
        /// NamedPipeUtil constructor
        /// </summary>
        /// <param name="iostream"></param>
        public NamedPipeUtil(Stream iostream)
        {
            ioStream = iostream;
        }

        /// <summary>
        /// Read a string from the pipe until it is full
        /// </summary>
        /// <returns>string read from the pipe</returns>
        public string ReadPipeString()
        {		
            UnicodeEncoding ByteEncoding = new UnicodeEncoding();
            int ReadByteSize = MAXBYTES;
            byte[] rBuffer = new byte[ReadByteSize];			
            // The byte count returned is not used. A short read leaves the zero-filled tail of the
            // buffer, which the trim below removes along with any leading nulls.
            ioStream.Read(rBuffer, 0, ReadByteSize);
            char[] trimmTarget = new char[] { '\0' };
            return ByteEncoding.GetString(rBuffer).Trim(trimmTarget);
        }

        /// <summary>
        /// Write a string to the pipe until it is full
        /// </summary>
        /// <param name="outString">string to be written to the pipe</param>
        public void WritePipeString(string outString)
        {
            var ByteEncoding = new UnicodeEncoding();
            byte[] obuffer = ByteEncoding.GetBytes(outString);
            int WriteByteSize = obuffer.Length;
            // Longer messages are cut, not rejected. A 150-character string encodes to 300 bytes,
            // and only its first 100 characters are sent.
            if (WriteByteSize > MAXBYTES)
            {
                WriteByteSize = MAXBYTES;
            }
            ioStream.Write(obuffer, 0, WriteByteSize);
            // Flush before the caller disposes the stream, so the bytes are pushed into the pipe.
            ioStream.Flush();
        }

        /// <summary>
		/// Gets the status part from a message
		/// </summary>
		/// <param name="message">original message</param>
		/// <returns>The status part of the message, OR an empty string
		/// if the message itself is empty or the status cannot be found</returns>
		public static string ParseStatus(string message)
        {
            string returnVal = string.Empty;
            if (message != null)
            {
                // Empty fields are kept so positions stay fixed: "OK;;done" gives status "OK", an
                // empty key and body "done". Split returns at least one element for any non-null
                // string.
                string[] splitOut = message.Split(new string[] { MSGDELIMITER }, StringSplitOptions.None);
                if (splitOut.Length >= 1)
                {
                    returnVal = splitOut[0];
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Gets the dashboard key from a message
        /// </summary>
        /// <param name="message">original message</param>
        /// <returns>The dashboard key from the message, OR an empty string
        /// if the message itself is empty or the dashboard key cannot be found</returns>
        public static string ParseDashboardKey(string message)
        {
            string returnVal = string.Empty;
            if (message != null)
            {
                string[] splitOut = message.Split(new string[] { MSGDELIMITER }, StringSplitOptions.None);
                if (splitOut.Length >= 2)
                {
                    returnVal = splitOut[1];
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Gets the message body from a message
        /// </summary>
        /// <param name="message">original message</param>
        /// <returns>The message body from the message, OR an empty string
        /// if the message itself is empty or the message body cannot be found</returns>
        public static string ParseMessageBody(string message)
        {
            string returnVal = string.Empty;
            if (message != null)
            {
                string[] splitOut = message.Split(new string[] { MSGDELIMITER }, StringSplitOptions.None);
                // Only the third field is returned, so a body that itself contains ";" loses
                // everything after it.
                if (splitOut.Length >= 3)
                {
                    returnVal = splitOut[2];
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Formats the parts of a named pipe message together using the appropriate delimiter
        /// </summary>
        /// <param name="msgParts">parts of the message to format together</param>
        /// <returns>A string of named pipe message parts separated by the named pipe delimiter</returns>
        public static string FormatMessage(params string[] msgParts)
        {
            // Parts are not escaped, so a ";" inside a part shifts the later fields. For example,
            // ("STOP", "k1", "hi") gives "STOP;k1;hi", and no parts give an empty string.
            StringBuilder msg = new StringBuilder();
            bool first = true;
            foreach (string part in msgParts)
            {
                if (!first)
                {
                    msg.Append(MSGDELIMITER);
                }
                msg = msg.Append(part);
                first = false;
            }

            log.Debug("Formatted message = " + msg);

            return msg.ToString();
        }

        /// <summary>
        /// Sends a message without waiting for any response
        /// </summary>
        /// <param name="pipeName">Pipe name of the message recipient</param>
        /// <param name="message">Message to be sent</param>
        /// <returns>A SendMessageStatus indicating the return value of the send</returns>
        public static SendMessageStatus SendMessage(string pipeName, string message)
        {
            SendMessageStatus returnVal = SendMessageStatus.SUCCESS;

            try
            {
                // "." means the local machine. Connect waits at most 1000 ms and throws
                // TimeoutException if no server accepts, which maps to TIMEOUT. No exception
                // leaves this method.
                using (NamedPipeClientStream npStream = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
                {
                    npStream.Connect(1000);
                    NamedPipeUtil npUtil = new NamedPipeUtil(npStream);
                    npUtil.WritePipeString(message);
                }
            }
            catch (TimeoutException e)
            {
                log.Error("Timeout while sending " + message + " message to named pipe", e);
                returnVal = SendMessageStatus.TIMEOUT;
            }
            catch (System.Exception e)
            {
                log.Error("Exception while sending " + message + " message to named pipe", e);
                returnVal = SendMessageStatus.ERROR;
            }

            return returnVal;
        }

        /// <summary>
        /// Closes the pipe
        /// </summary>
        /// <param name="pipeName">Pipe name</param>
        /// <returns>sendMessageStatus indicating the return status of the shutdown</returns>
        public static SendMessageStatus ClosePipe(string pipeName)
        {
            // This is sent as a status alone, with no key or body.
            return SendMessage(pipeName, STOP);
        }

        /// <summary>
        /// Shuts down the application bound to the given pipe name
        /// </summary>
        /// <param name="pipeName">Pipe name</param>
        /// <returns>sendMessageStatus indicating the return status of the shutdown</returns>
        public static SendMessageStatus ShutDown(string pipeName)
        {
            return SendMessage(pipeName, SHUTDOWN);
        }
    }
}
