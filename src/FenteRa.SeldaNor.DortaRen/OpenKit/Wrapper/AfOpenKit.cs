using Dynatrace.OpenKit.API;

namespace FenteRa.SeldaNor.DortaRen.OpenKit.Wrapper
{
    /// <summary>
    /// Wrapper around an <see cref="IOpenKit"/> instance.
    /// </summary>
    public sealed class AfOpenKit : IOpenKit
    {
        /// <summary>
        /// Every IOpenKit member is forwarded to this instance; the constructor does not check it
        /// for null, so a null here fails on first use.
        /// </summary>
        private readonly IOpenKit openKit;

        /// <summary>
        /// Initializes a new instance of the <see cref="AfOpenKit"/> class.
        /// </summary>
        /// <param name="openKit">Dynatrace <see cref="IOpenKit"/> instance.</param>
        public AfOpenKit(IOpenKit openKit)
        {
            this.openKit = openKit;
        }

        /// <inheritdoc/>
        public bool IsInitialized => openKit.IsInitialized;

        /// <inheritdoc/>
        public ISession CreateSession(string clientIpAddress)
        {
            ISession session = openKit.CreateSession(clientIpAddress);

            // Applied before the session is returned so every session created through this wrapper
            // reports the same user and connection data.
            SetCommonSessionValues(session);

            return session;
        }

        /// <inheritdoc/>
        public ISession CreateSession()
        {
            // Uses the locally resolved address from the shared data instead of a caller-supplied
            // one; otherwise identical to the overload above.
            ISession session = openKit.CreateSession(AfOpenKitData.Instance.LocalIPAddress);

            SetCommonSessionValues(session);

            return session;
        }

        /// <summary>
        /// Sets the common values on the session.
        /// </summary>
        /// <param name="session">The session to update.</param>
        private void SetCommonSessionValues(ISession session)
        {
            // Values are read from the singleton at each call, so sessions created later pick up
            // any changes made to it in between.
            session.IdentifyUser(AfOpenKitData.Instance.UserName);
            session.ReportConnectionType(AfOpenKitData.Instance.ConnectionType);
            session.ReportNetworkTechnology(AfOpenKitData.Instance.NetworkTechnology);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            openKit.Dispose();
        }

        /// <inheritdoc/>
        public void Shutdown()
        {
            openKit.Shutdown();
        }

        /// <inheritdoc/>
        public bool WaitForInitCompletion()
        {
            return openKit.WaitForInitCompletion();
        }

        /// <inheritdoc/>
        public bool WaitForInitCompletion(int timeoutMillis)
        {
            return openKit.WaitForInitCompletion(timeoutMillis);
        }
    }
}
