// Stand-in for the Dynatrace OpenKit .NET library (not served by the package registry): exactly the API
// the product calls. It sends no beacons; the builder's OpenKit writes what it would report to the ILogger given.
using System;
using Dynatrace.OpenKit.API;
using Dynatrace.OpenKit.Core.Objects;

namespace Dynatrace.OpenKit.API
{
    public enum LogLevel
    {
        DEBUG,
        INFO,
        WARN,
        ERROR
    }

    public enum ConnectionType
    {
        Offline,
        Lan,
        Wifi,
        Mobile
    }

    public interface ILogger
    {
        bool IsErrorEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsDebugEnabled { get; }
        void Error(string message);
        void Error(string message, Exception exception);
        void Warn(string message);
        void Info(string message);
        void Debug(string message);
        void Log(LogLevel logLevel, string message);
        void Log(LogLevel logLevel, string message, Exception exception);
    }

    public interface IOpenKit : IDisposable
    {
        bool IsInitialized { get; }
        bool WaitForInitCompletion();
        bool WaitForInitCompletion(int timeoutMillis);
        ISession CreateSession(string clientIpAddress);
        ISession CreateSession();
        void Shutdown();
    }

    public interface ISession : IDisposable
    {
        IRootAction EnterAction(string actionName);
        void IdentifyUser(string userTag);
        void ReportConnectionType(ConnectionType connectionType);
        void ReportNetworkTechnology(string technology);
        void End();
    }

    public interface IAction : IDisposable
    {
        IAction ReportValue(string valueName, int value);
        IAction ReportValue(string valueName, string value);
        IAction ReportError(string errorName, Exception exception);
        IWebRequestTracer TraceWebRequest(string url);
        IAction LeaveAction();
    }

    public interface IRootAction : IAction
    {
        IAction EnterAction(string actionName);
    }

    public interface IWebRequestTracer : IDisposable
    {
        string Tag { get; }
        IWebRequestTracer SetBytesSent(int bytesSent);
        IWebRequestTracer SetBytesReceived(int bytesReceived);
        IWebRequestTracer Start();
        void Stop(int responseCode);
    }
}

namespace Dynatrace.OpenKit
{
    public class DynatraceOpenKitBuilder
    {
        private readonly string endpointUrl;
        private readonly string applicationId;
        private readonly long deviceId;
        private string applicationVersion;
        private string operatingSystem;
        private string manufacturer;
        private string modelId;
        private ILogger logger;

        public DynatraceOpenKitBuilder(string endpointUrl, string applicationId, long deviceId)
        {
            this.endpointUrl = endpointUrl;
            this.applicationId = applicationId;
            this.deviceId = deviceId;
        }

        public DynatraceOpenKitBuilder WithApplicationVersion(string applicationVersion)
        {
            this.applicationVersion = applicationVersion;
            return this;
        }

        public DynatraceOpenKitBuilder WithOperatingSystem(string operatingSystem)
        {
            this.operatingSystem = operatingSystem;
            return this;
        }

        public DynatraceOpenKitBuilder WithManufacturer(string manufacturer)
        {
            this.manufacturer = manufacturer;
            return this;
        }

        public DynatraceOpenKitBuilder WithModelId(string modelId)
        {
            this.modelId = modelId;
            return this;
        }

        public DynatraceOpenKitBuilder WithLogger(ILogger logger)
        {
            this.logger = logger;
            return this;
        }

        public IOpenKit Build()
        {
            var openKit = new LoggingOpenKit(logger);
            openKit.Log(string.Format("OpenKit endpoint={0} application={1} device={2} version={3} os={4} manufacturer={5} model={6} (no beacons are sent)",
                endpointUrl, applicationId, deviceId, applicationVersion, operatingSystem, manufacturer, modelId));
            return openKit;
        }

        /// <summary>One object plays OpenKit, session, actions and tracers; every call is written to the logger.</summary>
        private sealed class LoggingOpenKit : IOpenKit, ISession, IRootAction, IWebRequestTracer
        {
            private readonly ILogger logger;
            private int tagCount;

            public LoggingOpenKit(ILogger logger)
            {
                this.logger = logger;
            }

            public void Log(string message)
            {
                if (logger != null && logger.IsDebugEnabled)
                {
                    logger.Debug("OpenKit: " + message);
                }
            }

            /// <summary>
            /// Initialization is reported complete at once, and WaitForInitCompletion returns true
            /// without waiting, whereas the real OpenKit waits for its first exchange with the
            /// server and can return false on timeout.
            /// </summary>
            public bool IsInitialized => true;
            public bool WaitForInitCompletion() => true;
            public bool WaitForInitCompletion(int timeoutMillis) => true;
            /// <summary>
            /// Unlike the real OpenKit, no new session is created: this one object is returned for
            /// every session and action, so all of them share a single tag counter.
            /// </summary>
            public ISession CreateSession(string clientIpAddress) { Log("session " + clientIpAddress); return this; }
            public ISession CreateSession() => CreateSession(string.Empty);
            public void Shutdown() { Log("shutdown"); }
            /// <summary>
            /// Dispose does nothing here, while disposing the real OpenKit shuts it down and
            /// disposing a real session or action ends or leaves it.
            /// </summary>
            public void Dispose() { }

            public IRootAction EnterAction(string actionName) { Log("enter action " + actionName); return this; }
            IAction IRootAction.EnterAction(string actionName) => EnterAction(actionName);
            public void IdentifyUser(string userTag) { Log("user " + userTag); }
            public void ReportConnectionType(ConnectionType connectionType) { Log("connection " + connectionType); }
            public void ReportNetworkTechnology(string technology) { Log("network " + technology); }
            public void End() { Log("session end"); }

            public IAction ReportValue(string valueName, int value) { Log(valueName + "=" + value); return this; }
            public IAction ReportValue(string valueName, string value) { Log(valueName + "=" + value); return this; }
            public IAction ReportError(string errorName, Exception exception) { Log("error " + errorName + ": " + exception?.Message); return this; }
            public IWebRequestTracer TraceWebRequest(string url) { Log("trace " + url); tagCount++; return this; }
            public IAction LeaveAction() { Log("leave action"); return this; }

            public string Tag => "MT_3_1_" + tagCount;
            public IWebRequestTracer SetBytesSent(int bytesSent) { Log("bytes sent " + bytesSent); return this; }
            public IWebRequestTracer SetBytesReceived(int bytesReceived) { Log("bytes received " + bytesReceived); return this; }
            /// <summary>
            /// Start only returns this and records no start time, unlike a real tracer, which
            /// starts timing the request.
            /// </summary>
            public IWebRequestTracer Start() => this;
            public void Stop(int responseCode) { Log("response " + responseCode); }
        }
    }
}

namespace Dynatrace.OpenKit.Core.Objects
{
    /// <summary>The session handed out when nothing is to be reported: every call does nothing.</summary>
    public sealed class NullSession : ISession, IRootAction, IWebRequestTracer
    {
        public static readonly NullSession Instance = new NullSession();

        private NullSession()
        {
        }

        public IRootAction EnterAction(string actionName) => this;
        IAction IRootAction.EnterAction(string actionName) => this;
        public void IdentifyUser(string userTag) { }
        public void ReportConnectionType(ConnectionType connectionType) { }
        public void ReportNetworkTechnology(string technology) { }
        public void End() { }
        public void Dispose() { }
        public IAction ReportValue(string valueName, int value) => this;
        public IAction ReportValue(string valueName, string value) => this;
        public IAction ReportError(string errorName, Exception exception) => this;
        public IWebRequestTracer TraceWebRequest(string url) => this;
        public IAction LeaveAction() => this;
        public string Tag => string.Empty;
        public IWebRequestTracer SetBytesSent(int bytesSent) => this;
        public IWebRequestTracer SetBytesReceived(int bytesReceived) => this;
        public IWebRequestTracer Start() => this;
        public void Stop(int responseCode) { }
    }
}
