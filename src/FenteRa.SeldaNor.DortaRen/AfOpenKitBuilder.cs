/*
 * Creates the telemetry client for the application. Settings come from a properties file next to
 * the executable and from an XML settings store. A real Dynatrace OpenKit instance is built only
 * when both a beacon URL and an application id are present; otherwise a no-op implementation is
 * used. The constructor then waits for initialisation, and Build hands out that one instance. A
 * nested adapter routes OpenKit's own log output into this class's logger.
 */
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.OpenKit.NoOp;
using FenteRa.SeldaNor.DortaRen.OpenKit.Wrapper;
using Dynatrace.OpenKit;
using Dynatrace.OpenKit.API;
using System;
using System.IO;

namespace FenteRa.SeldaNor.DortaRen
{
	public class AfOpenKitBuilder
	{
		private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(AfOpenKitBuilder));
		private readonly IOpenKit openKit;

		public AfOpenKitBuilder()
		{
			var settings = new AFConfigSettings(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seldanor.properties"));
			// A failed load is only logged; construction continues and reads the data root folder
			// from whatever the settings object holds.
			if (!settings.LoadProperties())
			{
				AfOpenKitBuilder.log.Error("Error loading seldanor.properties file");
			}

			var settingsManager = AFSettingsManager.ReadAFSettingsFromXml(settings.DataRootFolder);

			var localIpV4Address = OpenKit.AfOpenKitData.Instance.LocalIPAddress;
			AfOpenKitBuilder.log.Info("Local IPv4 Address: " + localIpV4Address);

			// Whitespace-only values become empty strings, so the check below treats them as
			// absent.
			var openKitBeaconUrl = string.IsNullOrWhiteSpace(settingsManager.DynatraceBeaconUrl) ? "" : settingsManager.DynatraceBeaconUrl;
			var applicationId = string.IsNullOrWhiteSpace(settingsManager.DynatraceApplicationId) ? "" : settingsManager.DynatraceApplicationId;
			// A missing timeout falls back to 5000 ms; a configured value such as 2000 is used as
			// given.
			var initializationTimeoutInMillis = settingsManager.DynatraceBeaconTimeout == null ? 5000 : settingsManager.DynatraceBeaconTimeout.GetValueOrDefault();
			var deviceId = OpenKit.AfOpenKitData.Instance.DeviceId;

			// If either value is blank, NoOpOpenKit is chosen, so the field is always assigned a
			// usable IOpenKit even without a beacon endpoint.
			if (string.IsNullOrWhiteSpace(openKitBeaconUrl) || string.IsNullOrWhiteSpace(applicationId))
			{
				openKit = new NoOpOpenKit();
			}
			else
			{
				AfOpenKitBuilder.log.Info("Dynatrace ApplicationId: " + applicationId);
				AfOpenKitBuilder.log.Info("Dynatrace Beacon: " + openKitBeaconUrl);
				AfOpenKitBuilder.log.Info(String.Format("Dynatrace Beacon timeout: {0}", initializationTimeoutInMillis));
				AfOpenKitBuilder.log.Info(String.Format("Device Id: {0}", deviceId));

				openKit = new AfOpenKit(new DynatraceOpenKitBuilder(openKitBeaconUrl, applicationId, deviceId)
						.WithApplicationVersion(AfOpenKitData.Instance.SeldaNorVersion)
						.WithOperatingSystem(AfOpenKitData.Instance.OperatingSystem)
						.WithManufacturer(AfOpenKitData.Instance.Manufacturer)
						.WithModelId(AfOpenKitData.Instance.Model)
						.WithLogger(new OpenKitWrapperLogger())
						.Build());
			}

			// Blocks for up to the timeout. A failure is only logged; the instance is kept and is
			// still returned by Build.
			var openKitInitialised = openKit.WaitForInitCompletion(initializationTimeoutInMillis);
			if (!openKitInitialised)
			{
				AfOpenKitBuilder.log.Warn("OpenKit initialization failed.");
				return;
			}
			AfOpenKitBuilder.log.Info("OpenKit initialization succes.");
		}

		/// <summary>
		/// Returns the instance made in the constructor, so repeated calls give the same object.
		/// </summary>
		public IOpenKit Build()
		{
			return openKit;
		}

		/// <summary>
		/// Implements OpenKit's ILogger by forwarding every call to this class's static
		/// SanitizerLogger, so OpenKit messages get the same CR/LF stripping.
		/// </summary>
		private sealed class OpenKitWrapperLogger : ILogger
		{
			public bool IsErrorEnabled => AfOpenKitBuilder.log.IsErrorEnabled;

			public bool IsWarnEnabled => AfOpenKitBuilder.log.IsWarnEnabled;

			public bool IsInfoEnabled => AfOpenKitBuilder.log.IsInfoEnabled;

			public bool IsDebugEnabled => AfOpenKitBuilder.log.IsDebugEnabled;

			public void Debug(string message)
			{
				AfOpenKitBuilder.log.Debug(message);
			}

			public void Error(string message)
			{
				AfOpenKitBuilder.log.Error(message);
			}

			public void Error(string message, System.Exception exception)
			{
				AfOpenKitBuilder.log.Error(message, exception);
			}

			public void Info(string message)
			{
				AfOpenKitBuilder.log.Info(message);
			}

			/// <summary>
			/// Levels other than the four handled ones are dropped silently.
			/// </summary>
			public void Log(LogLevel logLevel, string message)
			{
				switch (logLevel)
				{
					case LogLevel.DEBUG:
						AfOpenKitBuilder.log.Debug(message);
						break;
					case LogLevel.INFO:
						AfOpenKitBuilder.log.Info(message);
						break;
					case LogLevel.WARN:
						AfOpenKitBuilder.log.Warn(message);
						break;
					case LogLevel.ERROR:
						AfOpenKitBuilder.log.Error(message);
						break;
					default:
						break;
				}
			}

			public void Log(LogLevel logLevel, string message, System.Exception exception)
			{
				switch (logLevel)
				{
					case LogLevel.DEBUG:
						AfOpenKitBuilder.log.Debug(message, exception);
						break;
					case LogLevel.INFO:
						AfOpenKitBuilder.log.Info(message, exception);
						break;
					case LogLevel.WARN:
						AfOpenKitBuilder.log.Warn(message, exception);
						break;
					case LogLevel.ERROR:
						AfOpenKitBuilder.log.Error(message, exception);
						break;
					default:
						break;
				}
			}

			public void Warn(string message)
			{
				AfOpenKitBuilder.log.Warn(message);
			}
		}
	}
}
