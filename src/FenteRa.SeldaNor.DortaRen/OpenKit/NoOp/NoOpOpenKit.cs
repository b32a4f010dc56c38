using Dynatrace.OpenKit.API;
using Dynatrace.OpenKit.Core.Objects;

namespace FenteRa.SeldaNor.DortaRen.OpenKit.NoOp
{
    /// <summary>
    /// No-op OpenKit implementation. Methods that communicate with Dynatrace will be disregarded.
    /// </summary>
    /// <remarks>
    /// Currently only the constructor logs a message to the log4net log file. Nothing else will be logged.
    /// </remarks>
    public sealed class NoOpOpenKit : IOpenKit
    {
        /// <summary>
        /// Static, so the logger is shared by all instances; only the constructor writes to it.
        /// </summary>
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(NoOpOpenKit));

        /// <summary>
        /// Initializes a new instance of the <see cref="NoOpOpenKit"/> class.
        /// </summary>
        public NoOpOpenKit()
        {
            log.Info("NoOpOpenKit instantiated");
        }

        #region IOpenKit implementation
        /// <inheritdoc/>
        public bool IsInitialized => true;

        /// <inheritdoc/>
        public ISession CreateSession(string clientIpAddress)
        {
            // Both overloads hand back the same shared null session and ignore the address, so
            // callers can use the result without checking for null.
            return NullSession.Instance;
        }

        /// <inheritdoc/>
        public ISession CreateSession()
        {
            return NullSession.Instance;
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Disposal just routes to Shutdown, which holds no resources, so calling either
            // repeatedly is harmless.
            Shutdown();
        }

        /// <inheritdoc/>
        public void Shutdown()
        {
        }

        /// <inheritdoc/>
        public bool WaitForInitCompletion()
        {
            // Reports immediate success so startup code that waits on initialization never blocks
            // when monitoring is off.
            return true;
        }

        /// <inheritdoc/>
        public bool WaitForInitCompletion(int timeoutMillis)
        {
            return true;
        }
        #endregion
    }
}
