/*
 * Exposes the shared "Debug" log as static methods, so callers can log, dump objects, time
 * sections, write files and manage indentation without holding a log reference. A single Dbg
 * instance is created on the first GetInstance call. Nearly every static method passes that
 * instance as the first argument to the matching LoggingHelper method, which does the work. Output
 * goes to whatever ILogFormatter objects were added through AddFormatter.
 */
using System;
using System.Xml;

using Common.BaseClasses;
using Common.Collections;
using Common.Logging.LogFormatters;
using Common.Util;

namespace Common.Logging.Logs
{
	public class Dbg : LogBase
	{
		/// <summary>
		/// Public and not readonly, so assigning to it changes what Name() reports for the shared
		/// instance.
		/// </summary>
		public static string NAME = "Debug";
		private static Dbg m_instance = null;

		/// <summary>
		/// Private, so GetInstance is the only way to obtain an instance.
		/// </summary>
		private Dbg()
		{}

		/// <summary>
		/// Creates the instance lazily on first use, with no locking. After that, every call
		/// returns the same object.
		/// </summary>
		public static Dbg GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new Dbg();
			}
			return m_instance;
		}

		public override string Name()
		{
			return NAME;
		}

		/// <summary>
		/// Formatters added here, removed by RemoveFormatter or cleared by RemoveAllFormatters
		/// belong to the shared instance. The change therefore affects every later Dbg call in the
		/// process.
		/// </summary>
		public static void AddFormatter(ILogFormatter lf)
		{
			GetInstance().Add(lf);
		}

		public static void RemoveFormatter(ILogFormatter lf)
		{
			GetInstance().Remove(lf);
		}

		public static void RemoveAllFormatters()
		{
			GetInstance().ClearFormatters();
		}

		/// <summary>
		/// Plain message overloads. The ones without a Severity leave the severity to
		/// LoggingHelper.
		/// </summary>
		public static void Log(string msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), msg, severity);
		}

		public static void Log(string msg)
		{
			LoggingHelper.Log(GetInstance(), msg);
		}

		/// <summary>
		/// testCondition goes to LoggingHelper with the message, and the decision whether to write
		/// is made there.
		/// </summary>
		public static void Log(bool testCondition, string msg)
		{
			LoggingHelper.Log(GetInstance(), testCondition, msg);
		}

		public static void Log(bool testCondition, string msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), testCondition, msg, severity);
		}

		public static void Log(object obj, string msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), obj, msg, severity);
		}

		public static void Log(object obj, string msg)
		{
			LoggingHelper.Log(GetInstance(), obj, msg);
		}

		/// <summary>
		/// Dump overloads put an object's contents into the log. The variants with a calling object
		/// and method name add that context, and a bool or object first argument is passed through
		/// as a test value.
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

		/// <summary>
		/// Structure dumps use a separate LoggingHelper method from LogDump, with the same argument
		/// patterns as LogDump.
		/// </summary>
		public static void LogDumpObjectStructure(object callingObject, string callingMethod, object obj)
		{
			LoggingHelper.LogDumpObjectStructure(GetInstance(), callingObject, callingMethod, obj);
		}

		public static void LogDumpObjectStructure(object obj)
		{
			LoggingHelper.LogDumpObjectStructure(GetInstance(), obj);
		}

		public static void LogDumpObjectStructure(bool testCondition, object obj)
		{
			LoggingHelper.LogDumpObjectStructure(GetInstance(), testCondition, obj);
		}

		public static void Log(object callingObj, string methodName, string msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), callingObj, methodName, msg, severity);
		}

		public static void Log(object callingObj, string methodName, string msg)
		{
			LoggingHelper.Log(GetInstance(), callingObj, methodName, msg);
		}

		public static void Log(object testObj, object callingObj, string methodName, string msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), testObj, callingObj, methodName, msg, severity);
		}

		/// <summary>
		/// The factories and initializers here call this overload as Dbg.Log(value, this, "Method",
		/// "message"), with the checked value first. A bool first argument selects the bool
		/// overload further down instead, because its identity conversion beats boxing to object.
		/// </summary>
		public static void Log(object testObj, object callingObj, string methodName, string msg)
		{
			LoggingHelper.Log(GetInstance(), testObj, callingObj, methodName, msg);
		}

		/// <summary>
		/// Indent and UnIndent return the IndentationIndex that LoggingHelper produces. The bool
		/// and object overloads pass their first argument through as a test value.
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

		/// <summary>
		/// Takes a bool condition and a test object in one call, and forwards both unchanged.
		/// </summary>
		public static void Log(bool testCondition, object testObject, object callingObj, string callingMethod, string msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), testCondition, testObject, callingObj, callingMethod, msg, severity);
		}

		public static void Log(bool testCondition, object testObject, object callingObj, string callingMethod, string msg)
		{
			LoggingHelper.Log(GetInstance(), testCondition, testObject, callingObj, callingMethod, msg);
		}

		/// <summary>
		/// LogExceptionError forms call LoggingHelper.LogExceptionError, and the ...AndRethrow
		/// forms call LoggingHelper.LogExceptionErrorAndRethrow. The exception is passed unchanged.
		/// </summary>
		public static void LogExceptionError(Exception e)
		{
			LoggingHelper.LogExceptionError(GetInstance(), e);
		}

		public static void LogExceptionErrorAndRethrow(Exception e)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), e);
		}

		public static void LogExceptionErrorAndRethrow(object callingObj, string functionName, Exception e)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), callingObj, functionName, e);
		}

		/// <summary>
		/// The cast to object makes the compiler bind the object-typed callingObj parameter, the
		/// same LoggingHelper overload the (object, string, Exception) form above uses.
		/// </summary>
		public static void LogExceptionErrorAndRetrow(string callingObjName, string functionName, Exception e)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), (object)callingObjName, functionName, e);
		}

		public static void LogExceptionError(object callingObj, string functionName, Exception e)
		{
			LoggingHelper.LogExceptionError(GetInstance(), callingObj, functionName, e);
		}

		public static void LogExceptionError(string callingObjName, string functionName, Exception e)
		{
			LoggingHelper.LogExceptionError(GetInstance(), callingObjName, functionName, e);
		}

		/// <summary>
		/// With a string first argument this overload wins over Log(object, string, string). A
		/// caller name given as a string therefore ends up here and goes to the string-typed
		/// LoggingHelper.Log.
		/// </summary>
		public static void Log(string callingObjName, string functionName, string message)
		{
			LoggingHelper.Log(GetInstance(), callingObjName, functionName, message);
		}

		/// <summary>
		/// LogNotImplemented and LogNeedSomethingBetter each come in object and string caller
		/// forms, with an optional comment. SetConfigAdapterInitializerBase uses LogNotImplemented
		/// in its default adapter method.
		/// </summary>
		public static void LogNotImplemented(object callingObj, string functionName)
		{
			LoggingHelper.LogNotImplemented(GetInstance(), callingObj, functionName);
		}

		public static void LogNotImplemented(string callingObj, string functionName)
		{
			LoggingHelper.LogNotImplemented(GetInstance(), callingObj, functionName);
		}

		public static void LogNotImplemented(object callingObj, string functionName, string comment)
		{
			LoggingHelper.LogNotImplemented(GetInstance(), callingObj, functionName, comment);
		}

		public static void LogNotImplemented(string callingObj, string functionName, string comment)
		{
			LoggingHelper.LogNotImplemented(GetInstance(), callingObj, functionName, comment);
		}

		public static void LogNeedSomethingBetter(object callingObj, string functionName)
		{
			LoggingHelper.LogNeedSomethingBetter(GetInstance(), callingObj, functionName);
		}

		public static void LogNeedSomethingBetter(string callingObj, string functionName)
		{
			LoggingHelper.LogNeedSomethingBetter(GetInstance(), callingObj, functionName);
		}

		public static void LogNeedSomethingBetter(object callingObj, string functionName, string comment)
		{
			LoggingHelper.LogNeedSomethingBetter(GetInstance(), callingObj, functionName, comment);
		}

		public static void LogNeedSomethingBetter(string callingObj, string functionName, string comment)
		{
			LoggingHelper.LogNeedSomethingBetter(GetInstance(), callingObj, functionName, comment);
		}

		/// <summary>
		/// This overload is chosen when the first argument is a bool, such as a debug flag, ahead
		/// of the object test-value form.
		/// </summary>
		public static void Log(bool testValue, object callingObj, string methodName, string msg)
		{
			LoggingHelper.Log(GetInstance(), testValue, callingObj, methodName, msg);
		}

		/// <summary>
		/// ResetOutputs acts on the shared instance, and the bool form passes its condition
		/// through.
		/// </summary>
		public static void ResetOutputs()
		{
			LoggingHelper.ResetOutputs(GetInstance());
		}

		public static void ResetOutputs(bool testCondition)
		{
			LoggingHelper.ResetOutputs(GetInstance(), testCondition);
		}

		public static void Log(object callingObj, string methodName, string msg, string parenthesizedString, string multilineComment)
		{
			LoggingHelper.Log(GetInstance(), callingObj, methodName, msg, parenthesizedString, multilineComment);
		}

		/// <summary>
		/// Writes the message with its caller context first. Only when multilineComment is not null
		/// does it write that text as a second entry at the same severity.
		/// </summary>
		public static void Log(object callingObj, string methodName, string msg, string multilineComment, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), callingObj, methodName, msg, severity);
			if (multilineComment != null)
			{
				LoggingHelper.Log(GetInstance(), multilineComment, severity);
			}
		}

		public static void LogNL()
		{
			LoggingHelper.LogNL(GetInstance());
		}

		public static void LogNL(Severity severity)
		{
			LoggingHelper.LogNL(GetInstance(), severity);
		}

		/// <summary>
		/// A timing key links StartTiming with later LogAccumulatedTime calls that use the same key
		/// string. removeKey is passed through unchanged.
		/// </summary>
		public static void StartTiming(string timingKey)
		{
			LoggingHelper.StartTiming(GetInstance(), timingKey);
		}

		/// <summary>
		/// The condition is checked here and also forwarded, so LoggingHelper only ever receives
		/// true from this overload.
		/// </summary>
		public static void StartTiming(bool testCondition, string timingKey)
		{
			if (testCondition)
			{
				LoggingHelper.StartTiming(GetInstance(), testCondition, timingKey);
			}
		}

		public static void LogAccumulatedTime(object callingObject, string methodName, string timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), callingObject, methodName, timingKey, removeKey);
		}

		public static void LogAccumulatedTime(bool testCondition, object callingObject, string methodName, string timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), testCondition, callingObject, methodName, timingKey, removeKey);
		}

		public static void LogAccumulatedTime(object testObject, object callingObject, string methodName, string timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), callingObject, methodName, timingKey, removeKey);
		}

		/// <summary>
		/// These exception overloads also take an object and a name for it, and forward both along
		/// with the exception.
		/// </summary>
		public static void LogExceptionError(Exception e, object objectToDump, string nameOfObjectToDump)
		{
			LoggingHelper.LogExceptionError(GetInstance(), e, objectToDump, nameOfObjectToDump);
		}

		public static void LogExceptionErrorAndRethrow(Exception e, object objectToDump, string nameOfObjectToDump)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), e, objectToDump, nameOfObjectToDump);
		}

		public static void LogExceptionErrorAndRethrow(object callingObj, string functionName, string parenthesizedString, string multilineComment, Exception e, object objectToDump, string nameOfObjectToDump)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), callingObj, functionName, parenthesizedString, multilineComment, e, objectToDump, nameOfObjectToDump);
		}

		public static void LogExceptionErrorAndRethrow(object callingObj, string functionName, Exception e, object objectToDump, string nameOfObjectToDump)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), callingObj, functionName, e, objectToDump, nameOfObjectToDump);
		}

		public static void LogExceptionErrorAndRetrow(string callingObjName, string functionName, Exception e, object objectToDump, string nameOfObjectToDump)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), callingObjName, functionName, e, objectToDump, nameOfObjectToDump);
		}

		public static void LogExceptionError(object callingObj, string functionName, Exception e, object objectToDump, string nameOfObjectToDump)
		{
			LoggingHelper.LogExceptionError(GetInstance(), callingObj, functionName, e, objectToDump, nameOfObjectToDump);
		}

		public static void LogExceptionError(string callingObjName, string functionName, Exception e, object objectToDump, string nameOfObjectToDump)
		{
			LoggingHelper.LogExceptionError(GetInstance(), callingObjName, functionName, e, objectToDump, nameOfObjectToDump);
		}

		/// <summary>
		/// Unlike the other methods, this writes to the log passed in, not to the Dbg instance.
		/// </summary>
		public static void LogDumpTextFile(LogBase log, string filePath)
		{
			LoggingHelper.LogDumpTextFile(log, filePath);
		}

		/// <summary>
		/// File writers take either a message string or an XmlDocument. The Unique forms take a
		/// path and a suffix instead of a full file path, and the bool forms forward their
		/// condition.
		/// </summary>
		public static void LogWriteFile(string filePath, string msg, Severity severity)
		{
			LoggingHelper.LogWriteFile(GetInstance(), filePath, msg, severity);
		}

		public static void LogWriteFile(bool testCondition, string filePath, string msg, Severity severity)
		{
			LoggingHelper.LogWriteFile(GetInstance(), testCondition, filePath, msg, severity);
		}

		public static void LogWriteFile(string filePath, XmlDocument doc, Severity severity)
		{
			LoggingHelper.LogWriteFile(GetInstance(), filePath, doc, severity);
		}

		public static void LogWriteFile(bool testCondition, string filePath, XmlDocument doc, Severity severity)
		{
			LoggingHelper.LogWriteFile(GetInstance(), testCondition, filePath, doc, severity);
		}

		public static void LogWriteUniqueFile(string path, string suffix, string msg, Severity severity)
		{
			LoggingHelper.LogWriteUniqueFile(GetInstance(), path, suffix, msg, severity);
		}

		public static void LogWriteUniqueFile(bool testCondition, string path, string suffix, string msg, Severity severity)
		{
			LoggingHelper.LogWriteUniqueFile(GetInstance(), testCondition, path, suffix, msg, severity);
		}

		public static void LogWriteUniqueFile(string path, string suffix, XmlDocument doc, Severity severity)
		{
			LoggingHelper.LogWriteUniqueFile(GetInstance(), path, suffix, doc, severity);
		}

		public static void LogWriteUniqueFile(bool testCondition, string path, string suffix, XmlDocument doc, Severity severity)
		{
			LoggingHelper.LogWriteUniqueFile(GetInstance(), testCondition, path, suffix, doc, severity);
		}

		public static void LogExceptionErrorAndRethrow(object callingObj, string functionName, string msg, Exception e)
		{
			LoggingHelper.LogExceptionErrorAndRethrow(GetInstance(), callingObj, functionName, msg, e);
		}

		/// <summary>
		/// Heading-and-values overloads forward an array of StringValueNameValuePair entries. A
		/// bool or object first argument is forwarded as the test value.
		/// </summary>
		public static void Log(bool onCondition, object callingObject, string methodName, string heading, StringValueNameValuePair[] values)
		{
			LoggingHelper.Log(GetInstance(), onCondition, callingObject, methodName, heading, values);
		}

		public static void Log(object testObject, object callingObject, string methodName, string heading, StringValueNameValuePair[] values)
		{
			LoggingHelper.Log(GetInstance(), testObject, callingObject, methodName, heading, values);
		}

		public static void Log(bool onCondition, string heading, StringValueNameValuePair[] values)
		{
			LoggingHelper.Log(GetInstance(), onCondition, heading, values);
		}

		public static void Log(object testObject, string heading, StringValueNameValuePair[] values)
		{
			LoggingHelper.Log(GetInstance(), testObject, heading, values);
		}

		/// <summary>
		/// Returns the bool that LoggingHelper computes from the object, the expected type and the
		/// logging flag, so callers can branch on the result.
		/// </summary>
		public static bool VerifiedClassTypeAndNonNull(object callingObject, string methodName, Type typeItMustBe, object objectToTest, bool logMsgIfNull)
		{
			return LoggingHelper.VerifiedClassTypeAndNonNull(GetInstance(), callingObject, methodName, typeItMustBe, objectToTest, logMsgIfNull);
		}

		public static bool VerifiedClassTypeAndNotEmpty(object callingObject, string methodName, Type typeItMustBe, object objectToTest, bool logMsgIfEmpty)
		{
			return LoggingHelper.VerifiedClassTypeAndNotEmpty(GetInstance(), callingObject, methodName, typeItMustBe, objectToTest, logMsgIfEmpty);
		}

		/// <summary>
		/// Takes NameValuePair entries, a different element type from the StringValueNameValuePair
		/// arrays used by the Log overloads above.
		/// </summary>
		public static void LogDump(object callingObject, string callingMethod, string heading, NameValuePair[] values)
		{
			LoggingHelper.LogDump(GetInstance(), callingObject, callingMethod, heading, values);
		}

		public static void WriteBar(TextBar bar)
		{
			LoggingHelper.WriteBarIntoLog(GetInstance(), bar);
		}

		public static void WriteBar(string title)
		{
			LoggingHelper.WriteBarIntoLog(GetInstance(), title);
		}

		/// <summary>
		/// The bool WriteBar forms test the condition here and then call the unconditional
		/// overload, so nothing reaches LoggingHelper when it is false.
		/// </summary>
		public static void WriteBar(bool testCondition, TextBar bar)
		{
			if (testCondition)
			{
				WriteBar(bar);
			}
		}

		public static void WriteBar(bool testCondition, string title)
		{
			if (testCondition)
			{
				WriteBar(title);
			}
		}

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

		/// <summary>
		/// Timing report for a key on the shared instance. The bool form forwards its condition.
		/// </summary>
		public static void LogAccumulatedTime(string timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), timingKey, removeKey);
		}

		public static void LogAccumulatedTime(bool testCondition, string timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), testCondition, timingKey, removeKey);
		}

		public static void LogAccumulatedTime(object testObject, string timingKey, bool removeKey)
		{
			LoggingHelper.LogAccumulatedTime(GetInstance(), timingKey, removeKey);
		}
	}
}
