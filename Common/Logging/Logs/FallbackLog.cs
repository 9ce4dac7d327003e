/*
 * Provides a process-wide log that callers reach through static methods. Each method fetches the
 * single, lazily created instance and hands it to the matching LoggingHelper routine. The instance
 * is built with one formatter taken from the logging definitions, so output goes wherever that
 * formatter sends it. Conditional overloads either pass their test value on to LoggingHelper or,
 * in the bar methods, check it here first. Other logging code, such as the TCP log writer, reports
 * its own write failures here.
 */
using System;

using Common.BaseClasses;
using Common.Definitions;
using Common.Util;

namespace Common.Logging.Logs
{
	public class FallbackLog : LogBase
	{
		#region Data members

		/// <summary>
		/// Name() returns this field. Because the field is public and not read-only, assigning it
		/// changes the name that the singleton reports.
		/// </summary>
		public static String				NAME = "FallbackLog";

		#endregion

		#region Constructor

		/// <summary>
		/// The constructor is private, so GetInstance is the only way to get an instance. The
		/// fallback formatter is added here so the log has an output from its first message.
		/// </summary>
		private FallbackLog() : base()
		{
			Add(LoggingDefinitions.FALLBACK_LOG_FORMATTER);
		}

		#endregion

		#region Singleton methodology

		/// <summary>
		/// Set on the first GetInstance call, and then returned by every later call.
		/// </summary>
		private static FallbackLog				m_instance = null;

		public static FallbackLog GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new FallbackLog();
			}

			return m_instance;
		}

		#endregion

		#region Properties

		public override String Name()
		{
			return NAME;
		}

		#endregion

		#region Useless methods

		/// <summary>
		/// ClearFormatters acts on the shared instance, so every later static call logs with no
		/// formatters until some are added. The constructor does not run again to restore the
		/// fallback formatter.
		/// </summary>
		public static void RemoveAllFormatters()
		{
			GetInstance().ClearFormatters();
		}

		#endregion

		#region Most basic functions

		/// <summary>
		/// These overloads only forward their arguments, with the singleton in front, to the
		/// LoggingHelper overload of the same shape. Any handling of severity or test values is
		/// left to LoggingHelper.
		/// </summary>
		public static void Log(String msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), msg, severity);
		}

		public static void Log(String msg)
		{
			LoggingHelper.Log(GetInstance(), msg);
		}

		public static void Log(bool testCondition, String msg)
		{
			LoggingHelper.Log(GetInstance(), testCondition, msg);
		}

		public static void Log(bool testCondition, String msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), testCondition, msg, severity);
		}

		public static void Log(object obj, String msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), obj, msg, severity);
		}

		#endregion

		#region LogDump methods

		/// <summary>
		/// Each LogDump overload forwards the object to dump, and any test value or caller details,
		/// to LoggingHelper.LogDump unchanged.
		/// </summary>
		public static void LogDump(object obj)
		{
			LoggingHelper.LogDump(GetInstance(), obj);
		}

		public static void LogDump(bool testCondition, object obj)
		{
			LoggingHelper.LogDump(GetInstance(), testCondition, obj);
		}

		public static void LogDump(bool testCondition, object callingObject, string callingMethod, object objectToDump)
		{
			LoggingHelper.LogDump(GetInstance(), testCondition, callingObject, callingMethod, objectToDump);
		}

		public static void LogDump(object testObject, object callingObject, string callingMethod, object objectToDump)
		{
			LoggingHelper.LogDump(GetInstance(), testObject, callingObject, callingMethod, objectToDump);
		}

		public static void LogDump(object callingObject, string callingMethod, object objectToDump)
		{
			LoggingHelper.LogDump(GetInstance(), callingObject, callingMethod, objectToDump);
		}

		#endregion

		#region More complex messages

		/// <summary>
		/// These forms add the calling object and method name to the message. The testObj variants
		/// pass that value through as their first argument.
		/// </summary>
		public static void Log(Object callingObj, String methodName, String msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), callingObj,methodName,msg, severity);
		}

		public static void Log(Object callingObj, String methodName, String msg)
		{
			LoggingHelper.Log(GetInstance(), callingObj, methodName,msg);
		}

		public static void Log(Object testObj, Object callingObj, String methodName, String msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), testObj, callingObj, methodName, msg, severity);
		}

		public static void Log(Object testObj, Object callingObj, String methodName,  String msg)
		{
			LoggingHelper.Log(GetInstance(), testObj, callingObj, methodName, msg);
		}

		#endregion

		#region Basic Indentation methods

		/// <summary>
		/// Each method returns the IndentationIndex that LoggingHelper produces for the shared
		/// instance. The conditional forms leave the test value to LoggingHelper.
		/// </summary>
		public static IndentationIndex Indent()
		{
			return LoggingHelper.Indent(GetInstance());
		}

		public static IndentationIndex UnIndent()
		{
			return LoggingHelper.UnIndent(GetInstance());
		}

		public static IndentationIndex Indent(bool testCondition)
		{
			return LoggingHelper.Indent(GetInstance(), testCondition);
		}

		public static IndentationIndex UnIndent(bool testCondition)
		{
			return LoggingHelper.UnIndent(GetInstance(), testCondition);
		}

		public static IndentationIndex Indent(object testObject)
		{
			return LoggingHelper.Indent(GetInstance(), testObject);
		}

		public static IndentationIndex UnIndent(object testObject)
		{
			return LoggingHelper.UnIndent(GetInstance(), testObject);
		}

		#endregion

		#region More complex indentation methods

		/// <summary>
		/// Unlike the other Log overloads, this one catches and discards any exception thrown while
		/// logging, so a failure here never reaches the caller.
		/// </summary>
		public static void Log(object testObject, string callingObjName, string callingMethod, string msg)
		{
			try
			{
				LoggingHelper.Log(GetInstance(), testObject, callingObjName, callingMethod, msg);
			}
			catch (Exception)
			{
			}
		}

		/** Special method; should be used only in very early-running methods to initialize the object */
		public static void ResetOutputs()
		{
			LoggingHelper.ResetOutputs((LogBase)GetInstance());
		}

		public static void ResetOutputs(bool testCondition)
		{
			LoggingHelper.ResetOutputs((LogBase)GetInstance(), testCondition);
		}

		#endregion

		#region Comment-type logging

		/// <summary>
		/// The parenthesized string and the multiline comment go to LoggingHelper in one call,
		/// together with the caller details and the message.
		/// </summary>
		public static void Log(Object callingObj, String methodName, String msg, String parenthesizedString, String multilineComment)
		{
			LoggingHelper.Log((LogBase)GetInstance(), callingObj, methodName, msg, parenthesizedString, multilineComment);
		}

		/// <summary>
		/// Logs the caller details and message as one entry. Then, only when multilineComment is
		/// not null, it logs the comment as a second, separate entry with the same severity.
		/// </summary>
		public static void Log(Object callingObj, String methodName, String msg, String multilineComment, Severity severity)
		{
			LoggingHelper.Log((LogBase)GetInstance(), callingObj, methodName, msg, severity);
			if (multilineComment != null)
			{
				LoggingHelper.Log((LogBase)GetInstance(), multilineComment, severity);
			}
		}

		#endregion

		#region Empty Lines

		/// <summary>
		/// Writes an empty line through the shared instance. One form uses a default severity and
		/// the other uses a given one.
		/// </summary>
		public static void LogNL()
		{
			LoggingHelper.LogNL(GetInstance());
		}

		public static void LogNL(Severity severity)
		{
			LoggingHelper.LogNL(GetInstance(), severity);
		}

		#endregion

		#region Stopwatch - test how long something takes...

		/// <summary>
		/// Starts a named timer. The LogAccumulatedTime methods later report against the same key,
		/// and each passes removeKey through unchanged.
		/// </summary>
		public static void StartTiming(String timingKey)
		{
			LoggingHelper.StartTiming((LogBase)GetInstance(), timingKey);
		}

		public static void LogAccumulatedTime(Object callingObject, String methodName, String timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), callingObject, methodName, timingKey, removeKey);
		}

		public static void LogAccumulatedTime(bool testCondition, Object callingObject, String methodName, String timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), testCondition, callingObject, methodName, timingKey, removeKey);
		}

		public static void LogAccumulatedTime(Object testObject, Object callingObject, String methodName, String timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), callingObject, methodName, timingKey, removeKey);
		}

		#endregion

		#region Exception logging

		/// <summary>
		/// The exception methods take the caller as an object or a name. The AndRethrow forms
		/// forward to LoggingHelper's methods of the same name.
		/// </summary>
		public static void LogExceptionError(System.Exception e)
		{
			LoggingHelper.LogExceptionError((LogBase)GetInstance(), e);
		}

		public static void LogExceptionErrorAndRethrow(System.Exception e)
		{
			LoggingHelper.LogExceptionErrorAndRethrow((LogBase)GetInstance(), e);
		}

		public static void LogExceptionErrorAndRethrow(object callingObj, string functionName, System.Exception e)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), callingObj, functionName, e);
		}

		public static void LogExceptionErrorAndRetrow(string callingObjName, string functionName, System.Exception e)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), callingObjName, functionName, e);
		}

		public static void LogExceptionError(object callingObj, string functionName, System.Exception e)
		{
			LoggingHelper.LogExceptionError(GetInstance(), callingObj, functionName, e);
		}

		public static void LogExceptionError(string callingObjName, string functionName, System.Exception e)
		{
			LoggingHelper.LogExceptionError(GetInstance(), callingObjName, functionName, e);
		}

		public static void LogExceptionErrorAndRethrow(object callingObj, string functionName, string msg, System.Exception e)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), callingObj, functionName, msg, e);
		}

		#endregion

		#region Check class types methodology

		/// <summary>
		/// Returns LoggingHelper's verdict on objectToTest, passing the required type and the
		/// logging flag through. The result is the only value the caller gets to decide whether to
		/// continue.
		/// </summary>
		public static bool VerifiedClassTypeAndNonNull(Object callingObject,
			String methodName,
			Type typeItMustBe,
			Object objectToTest,
			bool logMsgIfNull)
		{
			return LoggingHelper.VerifiedClassTypeAndNonNull(
				GetInstance(),
				callingObject,
				methodName,
				typeItMustBe,
				objectToTest,
				logMsgIfNull
				);
		}

		public static bool VerifiedClassTypeAndNotEmpty(
			Object callingObject,
			String methodName,
			Type typeItMustBe,
			Object objectToTest,
			bool logMsgIfEmpty)
		{
			return LoggingHelper.VerifiedClassTypeAndNotEmpty(
				GetInstance(),
				callingObject,
				methodName,
				typeItMustBe,
				objectToTest,
				logMsgIfEmpty
				);
		}

		#endregion

		#region Basic Not Implemented method

		/// <summary>
		/// LogNotImplemented takes the caller as an object or as a name, with an optional comment.
		/// Each form forwards to LoggingHelper.
		/// </summary>
		public static void LogNotImplemented(object callingObj, string functionName)
		{
			LoggingHelper.LogNotImplemented((LogBase)GetInstance(), callingObj, functionName);
		}

		public static void LogNotImplemented(string callingObj, string functionName)
		{
			LoggingHelper.LogNotImplemented((LogBase)GetInstance(), callingObj, functionName);
		}

		public static void LogNotImplemented(object callingObj, string functionName, string comment)
		{
			LoggingHelper.LogNotImplemented((LogBase)GetInstance(), callingObj, functionName, comment);
		}

		public static void LogNotImplemented(string callingObj, string functionName, string comment)
		{
			LoggingHelper.LogNotImplemented((LogBase)GetInstance(), callingObj, functionName, comment);
		}

		#endregion

		#region Bar methodology

		public static void WriteBar(TextBar bar)
		{
			LoggingHelper.WriteBarIntoLog(GetInstance(), bar);
		}

		public static void WriteBar(String title)
		{
			LoggingHelper.WriteBarIntoLog(GetInstance(),title);			
		}

		/// <summary>
		/// This bar method checks the condition here rather than in LoggingHelper. Nothing is
		/// written when the condition is false.
		/// </summary>
		public static void WriteBar(bool testCondition, TextBar bar)
		{
			if (testCondition)
			{
				WriteBar(bar);
			}
		}

		public static void WriteBar(bool testCondition, String title)
		{
			if (testCondition)
			{
				WriteBar(title);
			}
		}

		/// <summary>
		/// Writes a bar with no title or TextBar, using whatever LoggingHelper.WriteBarIntoLog does
		/// for the shared instance alone.
		/// </summary>
		public static void WriteBar()
		{
			LoggingHelper.WriteBarIntoLog(GetInstance());
		}

		public static void WriteBar(bool testCondition)
		{
			if (testCondition)
			{
				WriteBar();
			}
		}


		#endregion
		#region Stopwatch - test how long something takes...

		/// <summary>
		/// These stopwatch forms omit the calling object and method name and pass only the timing
		/// key and removeKey.
		/// </summary>
		public static void LogAccumulatedTime(string timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), timingKey, removeKey);
		}
		public static void LogAccumulatedTime(bool testCondition, string timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), testCondition, timingKey, removeKey);
		}

		public static void LogAccumulatedTime(Object testObject, string timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), timingKey, removeKey);
		}
	
		#endregion
	}
}
