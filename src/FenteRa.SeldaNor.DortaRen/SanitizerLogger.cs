/*
 * Wraps a log4net ILog so that each message written through its methods becomes a string with
 * carriage returns and line feeds removed. Each level method first checks whether its level is
 * enabled, then builds the text. Plain messages go through ToString, and formatted ones go through
 * log4net's SystemStringFormat, using invariant culture unless a provider is given. Trace has no
 * ILog method, so it is sent through the inner ILogger at log4net's Trace level. The static
 * GetLogger overloads mirror LogManager's and simply construct a wrapper.
 */
using log4net;
using log4net.Core;
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using Veracode.Attributes;
using ILoggerWrapper = log4net.Core.ILoggerWrapper;

namespace FenteRa.SeldaNor.DortaRen
{
	public sealed class SanitizerLogger
	{
		/// <summary>
		/// The log4net logger that all calls are forwarded to; it is set once in a constructor.
		/// </summary>
		private readonly ILog logger;

		#region public SanitizerLogger(...)
		
		/// <summary>
		/// Each constructor passes its arguments to the matching LogManager.GetLogger overload, so
		/// name, type and repository lookup follow log4net's rules.
		/// </summary>
		public SanitizerLogger(string name)
		{
			logger = LogManager.GetLogger(name);
		}

		public SanitizerLogger(string repository, string name)
		{
			logger = LogManager.GetLogger(repository, name);
		}

		public SanitizerLogger(Assembly repositoryAssembly, Type type)
		{
			logger = LogManager.GetLogger(repositoryAssembly, type);
		}

		public SanitizerLogger(string repository, Type type)
		{
			logger = LogManager.GetLogger(repository, type);
		}

		public SanitizerLogger(Type type)
		{
			logger = LogManager.GetLogger(type);
		}

		public SanitizerLogger(Assembly repositoryAssembly, string name)
		{
			logger = LogManager.GetLogger(repositoryAssembly, name);
		}
		#endregion

		#region public static SanitizerLogger GetLogger(...)

		/// <summary>
		/// Every call builds a new wrapper, while log4net itself returns the same underlying logger
		/// for the same repository and name.
		/// </summary>
		public static SanitizerLogger GetLogger(string name)
		{
			return new SanitizerLogger(name);
		}

		public static SanitizerLogger GetLogger(string repository, string name)
		{
			return new SanitizerLogger(repository, name);
		}

		public static SanitizerLogger GetLogger(Assembly repositoryAssembly, Type type)
		{
			return new SanitizerLogger(repositoryAssembly, type);
		}

		public static SanitizerLogger GetLogger(string repository, Type type)
		{
			return new SanitizerLogger(repository, type);
		}

		public static SanitizerLogger GetLogger(Type type)
		{
			return new SanitizerLogger(type);
		}

		public static SanitizerLogger GetLogger(Assembly repositoryAssembly, string name)
		{
			return new SanitizerLogger(repositoryAssembly, name);
		}
		#endregion

		#region public bool IsXXXEnabled
		
		public Boolean IsDebugEnabled { get { return logger.IsDebugEnabled; } }

		public Boolean IsInfoEnabled { get { return logger.IsInfoEnabled; } }

		public Boolean IsWarnEnabled { get { return logger.IsWarnEnabled; } }

		public Boolean IsErrorEnabled { get { return logger.IsErrorEnabled; } }

		public Boolean IsFatalEnabled { get { return logger.IsFatalEnabled; } }
		#endregion

		/// <summary>
		/// ILog exposes no trace check, so the logger is cast to ILoggerWrapper to reach the inner
		/// ILogger; this relies on the ILog from LogManager implementing that interface.
		/// </summary>
		public bool IsTraceEnabled { get { return ((ILoggerWrapper)logger).Logger.IsEnabledFor(log4net.Core.Level.Trace); } }

		/// <summary>
		/// Access to the inner logger instance that this logger wraps.
		/// </summary>
		public log4net.Core.ILogger Logger { get { return ((ILoggerWrapper)logger).Logger; } }


		#region public ...(...) methods
		/// <summary>
		/// The level check comes first, so no string work is done when Debug is off; Error, Fatal,
		/// Info and Warn below follow the same pattern.
		/// </summary>
		public void Debug(Object message)
		{
			if (IsDebugEnabled)
				logger.Debug(SanitizeMessage(message));
		}

		public void Debug(Object message, System.Exception exception)
		{
			if (IsDebugEnabled)
				logger.Debug(SanitizeMessage(message), exception);
		}

		/// <summary>
		/// An explicit null args array or a null format makes the helper return null, so a null
		/// message is logged rather than an exception thrown.
		/// </summary>
		public void DebugFormat(String format, params Object[] args)
		{
			if (IsDebugEnabled)
				logger.Debug(SanitizeMessageWithArgs(format, args));
		}

		/// <summary>
		/// A single object argument is wrapped into a one-element array, so a null arg0 still
		/// formats; for example "x={0}" gives "x=".
		/// </summary>
		public void DebugFormat(String format, Object arg0)
		{
			if (IsDebugEnabled)
				logger.Debug(SanitizeMessageWithArgs(format, arg0));
		}

		public void DebugFormat(String format, Object arg0, Object arg1)
		{
			if (IsDebugEnabled)
				logger.Debug(SanitizeMessageWithArgs(format, arg0, arg1));
		}

		public void DebugFormat(String format, Object arg0, Object arg1, Object arg2)
		{
			if (IsDebugEnabled)
				logger.Debug(SanitizeMessageWithArgs(format, arg0, arg1, arg2));
		}

		/// <summary>
		/// A null provider also yields a null message.
		/// </summary>
		public void DebugFormat(IFormatProvider provider, String format, params Object[] args)
		{
			if (IsDebugEnabled)
				logger.Debug(SanitizeMessageWithArgs(provider, format, args));
		}

		/// <summary>
		/// The sanitized string is passed on in place of the original object, so appenders and
		/// layouts only ever see text.
		/// </summary>
		public void Error(Object message)
		{
			if (IsErrorEnabled)
				logger.Error(SanitizeMessage(message));
		}

		public void Error(Object message, System.Exception exception)
		{
			if (IsErrorEnabled)
				logger.Error(SanitizeMessage(message), exception);
		}

		public void ErrorFormat(String format, params Object[] args)
		{
			if (IsErrorEnabled)
				logger.Error(SanitizeMessageWithArgs(format, args));
		}

		public void ErrorFormat(String format, Object arg0)
		{
			if (IsErrorEnabled)
				logger.Error(SanitizeMessageWithArgs(format, arg0));
		}

		public void ErrorFormat(String format, Object arg0, Object arg1)
		{
			if (IsErrorEnabled)
				logger.Error(SanitizeMessageWithArgs(format, arg0, arg1));
		}

		public void ErrorFormat(String format, Object arg0, Object arg1, Object arg2)
		{
			if (IsErrorEnabled)
				logger.Error(SanitizeMessageWithArgs(format, arg0, arg1, arg2));
		}

		public void ErrorFormat(IFormatProvider provider, String format, params Object[] args)
		{
			if (IsErrorEnabled)
				logger.Error(SanitizeMessageWithArgs(provider, format, args));
		}

		public void Fatal(Object message)
		{
			if (IsFatalEnabled)
				logger.Fatal(SanitizeMessage(message));
		}

		public void Fatal(Object message, System.Exception exception)
		{
			if (IsFatalEnabled)
				logger.Fatal(SanitizeMessage(message), exception);
		}

		public void FatalFormat(String format, params Object[] args)
		{
			if (IsFatalEnabled)
				logger.Fatal(SanitizeMessageWithArgs(format, args));
		}

		public void FatalFormat(String format, Object arg0)
		{
			if (IsFatalEnabled)
				logger.Fatal(SanitizeMessageWithArgs(format, arg0));
		}

		public void FatalFormat(String format, Object arg0, Object arg1)
		{
			if (IsFatalEnabled)
				logger.Fatal(SanitizeMessageWithArgs(format, arg0, arg1));
		}

		public void FatalFormat(String format, Object arg0, Object arg1, Object arg2)
		{
			if (IsFatalEnabled)
				logger.Fatal(SanitizeMessageWithArgs(format, arg0, arg1, arg2));
		}

		public void FatalFormat(IFormatProvider provider, String format, params Object[] args)
		{
			if (IsFatalEnabled)
				logger.Fatal(SanitizeMessageWithArgs(provider, format, args));
		}

		public void Info(Object message)
		{
			if (IsInfoEnabled)
				logger.Info(SanitizeMessage(message));
		}

		public void Info(Object message, System.Exception exception)
		{
			if (IsInfoEnabled)
				logger.Info(SanitizeMessage(message), exception);
		}

		public void InfoFormat(String format, params Object[] args)
		{
			if (IsInfoEnabled)
				logger.Info(SanitizeMessageWithArgs(format, args));
		}

		public void InfoFormat(String format, Object arg0)
		{
			if (IsInfoEnabled)
				logger.Info(SanitizeMessageWithArgs(format, arg0));
		}

		public void InfoFormat(String format, Object arg0, Object arg1)
		{
			if (IsInfoEnabled)
				logger.Info(SanitizeMessageWithArgs(format, arg0, arg1));
		}

		public void InfoFormat(String format, Object arg0, Object arg1, Object arg2)
		{
			if (IsInfoEnabled)
				logger.Info(SanitizeMessageWithArgs(format, arg0, arg1, arg2));
		}

		public void InfoFormat(IFormatProvider provider, String format, params Object[] args)
		{
			if (IsInfoEnabled)
				logger.Info(SanitizeMessageWithArgs(provider, format, args));
		}

		public void Warn(Object message)
		{
			if (IsWarnEnabled)
				logger.Warn(SanitizeMessage(message));
		}

		public void Warn(Object message, System.Exception exception)
		{
			if (IsWarnEnabled)
				logger.Warn(SanitizeMessage(message), exception);
		}

		public void WarnFormat(String format, params Object[] args)
		{
			if (IsWarnEnabled)
				logger.Warn(SanitizeMessageWithArgs(format, args));
		}

		public void WarnFormat(String format, Object arg0)
		{
			if (IsWarnEnabled)
				logger.Warn(SanitizeMessageWithArgs(format, arg0));
		}

		public void WarnFormat(String format, Object arg0, Object arg1)
		{
			if (IsWarnEnabled)
				logger.Warn(SanitizeMessageWithArgs(format, arg0, arg1));
		}

		public void WarnFormat(String format, Object arg0, Object arg1, Object arg2)
		{
			if (IsWarnEnabled)
				logger.Warn(SanitizeMessageWithArgs(format, arg0, arg1, arg2));
		}

		public void WarnFormat(IFormatProvider provider, String format, params Object[] args)
		{
			if (IsWarnEnabled)
				logger.Warn(SanitizeMessageWithArgs(provider, format, args));
		}

		/// <summary>
		/// Passes this class's type as the stack boundary, so log4net's location information points
		/// at the caller of Trace rather than at this wrapper.
		/// </summary>
		public void Trace(Object message)
		{
			if (IsTraceEnabled)
				((ILoggerWrapper)logger).Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, log4net.Core.Level.Trace, SanitizeMessage(message), null);
		}

		/// <summary>
		/// Same as above, with the exception attached to the logging event.
		/// </summary>
		public void Trace(Object message, System.Exception exception)
		{
			if (IsTraceEnabled)
				((ILoggerWrapper)logger).Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, log4net.Core.Level.Trace, SanitizeMessage(message), exception);
		}
		#endregion

		#region Utility Private Methods
		
		/// <summary>
		/// Defaults to invariant culture, so "{0:N1}" with 1234.5 gives "1,234.5" whatever the
		/// thread culture.
		/// </summary>
		private static string SanitizeMessageWithArgs(string format, params object[] args)
		{
			if (format == null || args == null)
			{
				return null;
			}

			return SanitizeMessageWithArgs(CultureInfo.InvariantCulture, format, args);
		}

		/// <summary>
		/// Formatting happens before sanitizing, so line breaks are removed alike from the
		/// arguments and the format string.
		/// </summary>
		private static string SanitizeMessageWithArgs(IFormatProvider provider, string format, params object[] args)
		{
			if (provider == null || format == null || args == null)
			{
				return null;
			}

			return SanitizeMessage(new log4net.Util.SystemStringFormat(provider, format, args).ToString());
		}

		/// <summary>
		/// Null stays null. Anything else is converted with ToString and loses each '\n' and '\r',
		/// so "a\r\nb" becomes "ab".
		/// </summary>
		[CRLFCleanserAttribute(UserComment="Remove CLRF custom function")]
		private static string SanitizeMessage(object message)
		{
			if (message == null)
			{
				return null;
			}

			return ReplaceChars(message.ToString(), "\n\r", string.Empty);
		}

		/// <summary>
		/// Maps each character found in searchChars to the character at the same position in
		/// replaceChars, or deletes it when replaceChars is shorter. With search "\n\r" and replace
		/// "_", "a\n\rb" gives "a_b": '\n' has index 0 and becomes '_', while '\r' has index 1,
		/// past the replacement length, so it is dropped.
		/// </summary>
		[CRLFCleanserAttribute(UserComment="Remove CLRF custom function")]
		private static string ReplaceChars(string str, string searchChars, string replaceChars)
		{
			// When there is nothing to scan or nothing to look for, the input is returned as is,
			// including null.
			if (String.IsNullOrEmpty(str) || String.IsNullOrEmpty(searchChars))
			{
				return str;
			}

			// A null replacement set is treated as empty, which deletes every match.
			if (replaceChars == null)
			{
				replaceChars = String.Empty;
			}

			bool modified = false;
			int replaceCharsLength = replaceChars.Length;
			int strLength = str.Length;
			// The buffer is sized to the input length, which is the largest the result can be
			// because each match maps to at most one character.
			var buffer = new StringBuilder(strLength);

			for (int i = 0; i < strLength; i++)
			{
				char ch = str[i];

				int index = searchChars.IndexOf(ch);

				if (index >= 0)
				{
					// we got a hit!
					modified = true;

					// record the replacement character (if any)
					if (index < replaceCharsLength)
					{
						buffer.Append(replaceChars[index]);
					}
				}
				else
				{
					// no hit, add the character without replacement
					buffer.Append(ch);
				}
			}

			// When no character matched, the original string instance is returned instead of a
			// copy from the buffer.
			return modified ? buffer.ToString() : str;
		}
		#endregion
	}
}
