/*
 * Gives the program one shared Results log and a static front over it. All static methods but
 * LogDumpTextFile reach the instance through GetInstance, directly or through another overload,
 * and forward their arguments to the matching LoggingHelper call or to the instance's formatter
 * methods. The constructor is private, so callers never create or hold the instance, and
 * formatters added through AddFormatter stay attached for every later static call. The only logic
 * of its own is a few condition checks, the optional second entry in the multiline-comment
 * overload and a cast that picks an overload for a caller given by name.
 */
using Common.Logging.LogFormatters;
using Common.Util;
using Common.Collections;
using Common.BaseClasses;
using Common.Logging.LogWriters;

using System.Xml;

namespace Common.Logging.Logs
{
	public class Results : LogBase
	{
		/// <summary>
		/// Returned by Name(); being a static field that is neither const nor readonly, it can be
		/// reassigned, which changes what Name() reports from then on.
		/// </summary>
		public static string NAME = "Results";

		/// <summary>
		/// Holds the single instance; it stays null until the first GetInstance call.
		/// </summary>
		static private Results m_instance = null;
			private Results() {}

		/// <summary>
		/// Creates the instance on the first call and returns that same object on every later call,
		/// so all wrappers below share one set of formatters.
		/// </summary>
		static public Results GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new Results();
			}

			return m_instance;
		}

		/// <summary>
		/// The one instance member here; it returns NAME as it stands at the time of the call.
		/// </summary>
		public override string Name()
		{
			return NAME;
		}

		public static void Log(string msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(), msg, severity);
		}

		/// <summary>
		/// A formatter added here stays on the shared instance until RemoveFormatter or
		/// RemoveAllFormatters takes it off again.
		/// </summary>
		public static void AddFormatter(ILogFormatter lf)
		{
			GetInstance().Add(lf);
		}

		public static void RemoveFormatter(ILogFormatter lf)
		{
			GetInstance().Remove(lf);
		}

		public static void Log(string msg)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), msg);
		}

		public static void Log(bool testCondition, string msg)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), testCondition, msg);
		}

		public static void Log(bool testCondition, string msg, Severity severity)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), testCondition, msg, severity);
		}

		public static void Log(object obj, string msg, Severity severity)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), obj, msg, severity);
		}


		

		public static void LogDump(object obj)
		{
			Common.Util.LoggingHelper.LogDump(GetInstance(), obj);
		}

		public static void LogDump(bool testCondition, object obj)
		{
			Common.Util.LoggingHelper.LogDump(GetInstance(), testCondition, obj);
		}

		public static void LogDump(bool testCondition, object callingObject, string callingMethod, object objectToDump)
		{
			Common.Util.LoggingHelper.LogDump(GetInstance(), testCondition, callingObject, callingMethod, objectToDump);
		}

		public static void LogDump(object testObject, object callingObject, string callingMethod, object objectToDump)
		{
			Common.Util.LoggingHelper.LogDump(GetInstance(), testObject, callingObject, callingMethod, objectToDump);
		}


		public static void LogDump(object callingObject, string callingMethod, object objectToDump)
		{
			Common.Util.LoggingHelper.LogDump(GetInstance(), callingObject, callingMethod, objectToDump);
		}

		public static void Log(object callingObj, string methodName, string msg, Severity severity)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), callingObj, methodName, msg, severity);
		}

		public static void Log(object callingObj, string methodName, string msg)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), callingObj, methodName, msg);
		}

		public static void Log(object testObj, object callingObj, string methodName, string msg, Severity severity)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), testObj, callingObj, methodName, msg, severity);
		}

		public static void Log(object testObj, object callingObj, string methodName, string msg)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), testObj, callingObj, methodName, msg);
		}

		/// <summary>
		/// Indent and UnIndent, in all their forms, return whatever IndentationIndex LoggingHelper
		/// gives back for the shared instance.
		/// </summary>
		public static IndentationIndex Indent()
		{
			return Common.Util.LoggingHelper.Indent(GetInstance());
		}

		public static IndentationIndex UnIndent()
		{
			return Common.Util.LoggingHelper.UnIndent(GetInstance());
		}

		public static IndentationIndex Indent(bool testCondition)
		{
			return Common.Util.LoggingHelper.Indent(GetInstance(), testCondition);
		}

		public static IndentationIndex UnIndent(bool testCondition)
		{
			return Common.Util.LoggingHelper.UnIndent(GetInstance(), testCondition);
		}

		public static IndentationIndex Indent(object testObject)
		{
			return Common.Util.LoggingHelper.Indent(GetInstance(), testObject);
		}

		public static IndentationIndex UnIndent(object testObject)
		{
			return Common.Util.LoggingHelper.UnIndent(GetInstance(), testObject);
		}

		public static void Log(object testObject, string callingObjName, string callingMethod, string msg)
		{
			// The cast to object makes the compiler choose LoggingHelper's overload that takes a
			// calling object, so the name string is passed in that position instead of matching a
			// string-typed overload.
			Common.Util.LoggingHelper.Log(GetInstance(), testObject, (object)callingObjName, callingMethod, msg);
		}
		
		public static void ResetOutputs()
		{
			Common.Util.LoggingHelper.ResetOutputs(GetInstance());
		}

		public static void ResetOutputs(bool testCondition)
		{
			Common.Util.LoggingHelper.ResetOutputs(GetInstance(), testCondition);
		}

		public static void Log(object callingObj, string methodName, string msg, string parenthesizedString, string multilineComment)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), callingObj, methodName, msg, parenthesizedString, multilineComment);
		}

		/// <summary>
		/// Unlike the overload above, this logs the method heading first and then, only when
		/// multilineComment is non-null, logs that comment as a second entry at the same severity.
		/// </summary>
		public static void Log(object callingObj, string methodName, string msg, string multilineComment, Severity severity)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), callingObj, methodName, msg, severity);
			if (multilineComment != null)
			{
				Common.Util.LoggingHelper.Log(GetInstance(), multilineComment, severity);
			}
		}

		public static void LogNL()
		{
			Common.Util.LoggingHelper.LogNL(GetInstance());
		}

		public static void LogNL(Severity severity)
		{
			Common.Util.LoggingHelper.LogNL(GetInstance(), severity);
		}

				
		public static void StartTiming(string timingKey)
		{
			Common.Util.LoggingHelper.StartTiming(GetInstance(), timingKey);
		}

		/// <summary>
		/// The condition is tested here before the call, yet the same value, which can only be true
		/// at that point, is still passed to LoggingHelper's conditional overload.
		/// </summary>
		public static void StartTiming(bool testCondition, string timingKey)
		{
			if (testCondition)
			{
				Common.Util.LoggingHelper.StartTiming(GetInstance(), testCondition, timingKey);
			}
		}

		public static void LogAccumulatedTime(object callingObject, string methodName, string timingKey, bool removeKey)
		{
			Common.Util.LoggingHelper.LogAccumulatedTime(GetInstance(), callingObject, methodName, timingKey, removeKey);
		}

		public static void LogAccumulatedTime(bool testCondition, object callingObject, string methodName, string timingKey, bool removeKey)
		{
			Common.Util.LoggingHelper.LogAccumulatedTime(GetInstance(), testCondition, callingObject, methodName, timingKey, removeKey);
		}

		public static void LogAccumulatedTime(object testObject, object callingObject, string methodName, string timingKey, bool removeKey)
		{
			Common.Util.LoggingHelper.LogAccumulatedTime(GetInstance(), callingObject, methodName, timingKey, removeKey);
		}

		/// <summary>
		/// Clears every formatter from the shared instance, so later Log calls through this class
		/// find no formatter until one is added again.
		/// </summary>
		public static void RemoveAllFormatters()
		{
			GetInstance().ClearFormatters();
		}

		/// <summary>
		/// Unlike its neighbours, this passes the caller's log rather than the Results instance, so
		/// the Results instance takes no part in the call.
		/// </summary>
		public static void LogDumpTextFile(LogBase log, string filePath)
		{
			Common.Util.LoggingHelper.LogDumpTextFile(log, filePath);
		}

		public static void LogWriteFile(string filePath, string msg, Severity severity)
		{
			Common.Util.LoggingHelper.LogWriteFile(GetInstance(), filePath, msg, severity);
		}

		public static void LogWriteFile(bool testCondition, string filePath, string msg, Severity severity)
		{
			Common.Util.LoggingHelper.LogWriteFile(GetInstance(), testCondition, filePath, msg, severity);
		}

		public static void LogWriteFile(string filePath, XmlDocument doc, Severity severity)
		{
			Common.Util.LoggingHelper.LogWriteFile(GetInstance(), filePath, doc, severity);
		}

		public static void LogWriteFile(bool testCondition, string filePath, XmlDocument doc, Severity severity)
		{
			Common.Util.LoggingHelper.LogWriteFile(GetInstance(), testCondition, filePath, doc, severity);
		}


		

		


		/// <summary>
		/// Takes a path and a suffix rather than a full file path; the XmlDocument overloads below
		/// take the same arguments with a document in place of the message.
		/// </summary>
		public static void LogWriteUniqueFile(string path, string suffix, string msg, Severity severity)
		{
			Common.Util.LoggingHelper.LogWriteUniqueFile(GetInstance(), path, suffix, msg, severity);
		}

		public static void LogWriteUniqueFile(bool testCondition, string path, string suffix, string msg, Severity severity)
		{
			Common.Util.LoggingHelper.LogWriteUniqueFile(GetInstance(), testCondition, path, suffix, msg, severity);
		}

		public static void LogWriteUniqueFile(string path, string suffix, XmlDocument doc, Severity severity)
		{
			Common.Util.LoggingHelper.LogWriteUniqueFile(GetInstance(), path, suffix, doc, severity);
		}

		public static void LogWriteUniqueFile(bool testCondition, string path, string suffix, XmlDocument doc, Severity severity)
		{
			Common.Util.LoggingHelper.LogWriteUniqueFile(GetInstance(), testCondition, path, suffix, doc, severity);
		}

		public static void Log(bool onCondition, object callingObject, string methodName, string heading, StringValueNameValuePair[] values)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), onCondition, callingObject, methodName, heading, values);
		}

		public static void Log(object testObject, object callingObject, string methodName, string heading, StringValueNameValuePair[] values)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), testObject, callingObject, methodName, heading, values);
		}

		public static void Log(bool onCondition, string heading, StringValueNameValuePair[] values)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), onCondition, heading, values);
		}

		public static void Log(object testObject, string heading, StringValueNameValuePair[] values)
		{
			Common.Util.LoggingHelper.Log(GetInstance(), testObject, heading, values);
		}

		public static void LogDump(object callingObject, string callingMethod, string heading, NameValuePair[] values)
		{
			Common.Util.LoggingHelper.LogDump(GetInstance(), callingObject, callingMethod, heading, values);
		}

		public static void WriteBar(TextBar bar)
		{
			Common.Util.LoggingHelper.WriteBarIntoLog(GetInstance(), bar);
		}

		public static void WriteBar(string title)
		{
			Common.Util.LoggingHelper.WriteBarIntoLog(GetInstance(), title);
		}

		/// <summary>
		/// Checks the condition itself and then calls the unconditional overload, so when it is
		/// false nothing reaches LoggingHelper; the two conditional overloads below work the same
		/// way.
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
			Common.Util.LoggingHelper.WriteBarIntoLog(GetInstance());
		}

		public static void WriteBar(bool testCondition)
		{
			if (testCondition)
			{
				WriteBar();
			}
		}

		/// <summary>
		/// Forms without a calling object or method name, forwarding only the timing key and the
		/// removeKey flag.
		/// </summary>
		public static void LogAccumulatedTime(string timingKey, bool removeKey)
		{
			Common.Util.LoggingHelper.LogAccumulatedTime(GetInstance(), timingKey, removeKey);
		}

		public static void LogAccumulatedTime(bool testCondition, string timingKey, bool removeKey)
		{
			Common.Util.LoggingHelper.LogAccumulatedTime(GetInstance(), testCondition, timingKey, removeKey);
		}

		public static void LogAccumulatedTime(object testObject, string timingKey, bool removeKey)
		{
			Common.Util.LoggingHelper.LogAccumulatedTime(GetInstance(), timingKey, removeKey);
		}

	}
}
