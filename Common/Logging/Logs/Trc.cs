/*
 * Gives the program one shared trace log that any code reaches through static calls. GetInstance
 * creates the single Trc on first use. Every static method except LogDumpTextFile works on that
 * instance, either handing it with the caller's arguments to LoggingHelper or changing its
 * formatters, so a formatter added here affects all later trace output. The boolean overloads
 * carry a test condition with the message, and a few of them (the StartTiming, five-argument
 * LogDump and WriteBar ones) check it here and make no call when it is false.
 */
using System;
using System.Xml;
using Common.Logging.LogFormatters;
using Common.BaseClasses;
using Common.Util;
using Common.Collections;

namespace Common.Logging.Logs
{
	/// <summary>
	///	Provides the trace Log: a single instance with static methods that forward
	///	to LoggingHelper for writing to any number of formatters in combination.
	/// </summary>
	public class Trc : LogBase
	{
		/// <summary>
		/// Public and static, so any code can reassign it; Name returns whatever it holds when
		/// called.
		/// </summary>
		public static string NAME = "Trace";
		/// <summary>
		/// Null until the first GetInstance call creates the single Trc; nothing in this class sets
		/// it back.
		/// </summary>
		private static Trc m_instance = null;

		/// <summary>
		/// Private, so GetInstance is the only source of a Trc and all callers share one object.
		/// </summary>
		private Trc()
		{
		}

		#region | Retrieval Methods									|

		/// <summary>
		/// Creates the instance on the first call and returns that same object on each later one,
		/// so formatters set through it persist across calls.
		/// </summary>
		public static Trc GetInstance()
		{
			if ( m_instance == null )
			{
				m_instance = new Trc();
			}

			return m_instance;
		}

		public override string Name()
		{
			return NAME;
		}

		#endregion

		#region | Object Construction Methods							|

		/// <summary>
		/// Passes an explicit severity, while the Log(msg) overload below leaves severity out of
		/// the call.
		/// </summary>
		public static void Log( string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), msg, severity );
		}

		#region | Format Selection Methods								|

		/// <summary>
		/// The formatter is added to the shared instance, so it takes part in every later Trc call
		/// anywhere in the program until removed.
		/// </summary>
		public static void AddFormatter( ILogFormatter lf )
		{
			GetInstance().Add( lf );
		}

		/// <summary>
		/// Takes one formatter out of the shared instance; RemoveAllFormatters clears them all.
		/// </summary>
		public static void RemoveFormatter( ILogFormatter lf )
		{
			GetInstance().Remove( lf );
		}

		#endregion


		public static void Log( string msg )
		{
			LoggingHelper.Log( GetInstance(), msg );
		}

		/// <summary>
		/// The test condition is not checked here but passed to LoggingHelper with the message.
		/// </summary>
		public static void Log( bool testCondition, string msg )
		{
			LoggingHelper.Log( GetInstance(), testCondition, msg );
		}

		public static void Log( bool testCondition, string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), testCondition, msg, severity );
		}

		public static void Log( bool testCondition, object testObject, string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), testCondition, testObject, msg, severity );
		}

		/// <summary>
		/// Callers pass themselves and their method name along with the message; the overloads
		/// below combine these with conditions, test objects and severities.
		/// </summary>
		public static void Log( bool testCondition, object testObject, object callingObj, string callingMethod, string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), testCondition, testObject, callingObj, callingMethod, msg, severity );
		}

		public static void Log( bool testCondition, object testObject, object callingObj, string callingMethod, string msg )
		{
			LoggingHelper.Log( GetInstance(), testCondition, testObject, callingObj, callingMethod, msg );
		}

		public static void Log( bool testCondition, object testObject, string msg )
		{
			LoggingHelper.Log( GetInstance(), testCondition, testObject, msg );
		}

		public static void Log( object obj, string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), obj, msg, severity );
		}

		/// <summary>
		/// The LogDump overloads pass an object to LoggingHelper.LogDump instead of a message text.
		/// </summary>
		public static void LogDump( object obj )
		{
			LoggingHelper.LogDump( GetInstance(), obj );
		}

		public static void LogDump( bool testCondition, object obj )
		{
			LoggingHelper.LogDump( GetInstance(), testCondition, obj );
		}

		public static void LogDump( bool testCondition, object callingObject, string callingMethod, object objectToDump )
		{
			LoggingHelper.LogDump( GetInstance(), testCondition, callingObject, callingMethod, objectToDump );
		}

		public static void LogDump( object testObject, object callingObject, string callingMethod, object objectToDump )
		{
			LoggingHelper.LogDump( GetInstance(), testObject, callingObject, callingMethod, objectToDump );
		}

		public static void LogDump( object callingObject, string callingMethod, object objectToDump )
		{
			LoggingHelper.LogDump( GetInstance(), callingObject, callingMethod, objectToDump );
		}

		public static void Log( object callingObj, string methodName, string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), callingObj, methodName, msg, severity );
		}

		public static void Log( object callingObj, string methodName, string msg )
		{
			LoggingHelper.Log( GetInstance(), callingObj, methodName, msg );
		}

		public static void Log( bool testValue, object callingObj, string methodName, string msg )
		{
			LoggingHelper.Log( GetInstance(), testValue, callingObj, methodName, msg );
		}

		public static void Log( object testObj, object callingObj, string methodName, string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), testObj, callingObj, methodName, msg, severity );
		}

		public static void Log( object testObj, object callingObj, string methodName, string msg )
		{
			LoggingHelper.Log( GetInstance(), testObj, callingObj, methodName, msg );
		}

		/// <summary>
		/// Indent and UnIndent return whatever IndentationIndex LoggingHelper gives back for the
		/// shared instance; the bool and object overloads pass their test value along.
		/// </summary>
		public static IndentationIndex Indent()
		{
			return LoggingHelper.Indent( GetInstance() );
		}

		public static IndentationIndex UnIndent()
		{
			return LoggingHelper.UnIndent( GetInstance() );
		}

		public static IndentationIndex Indent( bool testCondition )
		{
			return LoggingHelper.Indent( GetInstance(), testCondition );
		}

		public static IndentationIndex UnIndent( bool testCondition )
		{
			return LoggingHelper.UnIndent( GetInstance(), testCondition );
		}

		public static IndentationIndex Indent( object testObject )
		{
			return LoggingHelper.Indent( GetInstance(), testObject );
		}

		public static IndentationIndex UnIndent( object testObject )
		{
			return LoggingHelper.UnIndent( GetInstance(), testObject );
		}

		/// <summary>
		/// Same as the overload taking callingObj, but the caller is named by a string instead of
		/// passed as an object.
		/// </summary>
		public static void Log( bool testCondition, object testObject, string callingObjName, string callingMethod, string msg )
		{
			LoggingHelper.Log( GetInstance(), testCondition, testObject, callingObjName, callingMethod, msg );
		}

		/// <summary>
		/// Resets the outputs through the shared instance; the bool overload passes its condition
		/// to LoggingHelper.
		/// </summary>
		public static void ResetOutputs()
		{
			LoggingHelper.ResetOutputs( GetInstance() );
		}

		public static void ResetOutputs( bool testCondition )
		{
			LoggingHelper.ResetOutputs( GetInstance(), testCondition );
		}

		/// <summary>
		/// The LogNL overloads forward only the instance and, optionally, a severity, with no
		/// message text.
		/// </summary>
		public static void LogNL()
		{
			LoggingHelper.LogNL( GetInstance() );
		}

		public static void LogNL( Severity severity )
		{
			LoggingHelper.LogNL( GetInstance(), severity );
		}

		/// <summary>
		/// StartTiming and LogAccumulatedTime both hand a timingKey to LoggingHelper, so a caller
		/// pairs them by using the same string.
		/// </summary>
		public static void StartTiming( string timingKey )
		{
			LoggingHelper.StartTiming( GetInstance(), timingKey );
		}

		/// <summary>
		/// The condition is checked here first, so LoggingHelper.StartTiming runs only when it is
		/// true and then receives true as its condition.
		/// </summary>
		public static void StartTiming( bool testCondition, string timingKey )
		{
			if ( testCondition )
			{
				LoggingHelper.StartTiming( GetInstance(), testCondition, timingKey );
			}
		}

		public static void LogAccumulatedTime( object callingObject, string methodName, string timingKey, bool removeKey )
		{
			LoggingHelper.LogAccumulatedTime( GetInstance(), callingObject, methodName, timingKey, removeKey );
		}

		public static void LogAccumulatedTime( bool testCondition, object callingObject, string methodName, string timingKey, bool removeKey )
		{
			LoggingHelper.LogAccumulatedTime( GetInstance(), testCondition, callingObject, methodName, timingKey, removeKey );
		}

		public static void LogAccumulatedTime( object testObject, object callingObject, string methodName, string timingKey, bool removeKey )
		{
			LoggingHelper.LogAccumulatedTime( GetInstance(), callingObject, methodName, timingKey, removeKey );
		}

		/// <summary>
		/// Works on the shared instance, so the cleared set applies to every later Trc call until
		/// AddFormatter is used again.
		/// </summary>
		public static void RemoveAllFormatters()
		{
			GetInstance().ClearFormatters();
		}

		/// <summary>
		/// The only forwarding method here that acts for the log the caller passes rather than the
		/// shared instance.
		/// </summary>
		public static void LogDumpTextFile( LogBase log, string filePath )
		{
			LoggingHelper.LogDumpTextFile( log, filePath );
		}

		/// <summary>
		/// The LogWriteFile overloads take one file path and either message text or an XmlDocument.
		/// </summary>
		public static void LogWriteFile( string filePath, string msg, Severity severity )
		{
			LoggingHelper.LogWriteFile( GetInstance(), filePath, msg, severity );
		}

		public static void LogWriteFile( bool testCondition, string filePath, string msg, Severity severity )
		{
			LoggingHelper.LogWriteFile( GetInstance(), testCondition, filePath, msg, severity );
		}

		public static void LogWriteFile( string filePath, XmlDocument doc, Severity severity )
		{
			LoggingHelper.LogWriteFile( GetInstance(), filePath, doc, severity );
		}

		public static void LogWriteFile( bool testCondition, string filePath, XmlDocument doc, Severity severity )
		{
			LoggingHelper.LogWriteFile( GetInstance(), testCondition, filePath, doc, severity );
		}

		/// <summary>
		/// The LogWriteUniqueFile overloads take a path and a suffix instead of a single file path.
		/// </summary>
		public static void LogWriteUniqueFile( string path, string suffix, string msg, Severity severity )
		{
			LoggingHelper.LogWriteUniqueFile( GetInstance(), path, suffix, msg, severity );
		}

		public static void LogWriteUniqueFile( bool testCondition, string path, string suffix, string msg, Severity severity )
		{
			LoggingHelper.LogWriteUniqueFile( GetInstance(), testCondition, path, suffix, msg, severity );
		}

		public static void LogWriteUniqueFile( string path, string suffix, XmlDocument doc, Severity severity )
		{
			LoggingHelper.LogWriteUniqueFile( GetInstance(), path, suffix, doc, severity );
		}

		public static void LogWriteUniqueFile( bool testCondition, string path, string suffix, XmlDocument doc, Severity severity )
		{
			LoggingHelper.LogWriteUniqueFile( GetInstance(), testCondition, path, suffix, doc, severity );
		}

		/// <summary>
		/// params lets callers list the name/value pairs inline after the heading; the overloads
		/// below take a ready-made array.
		/// </summary>
		public static void Log( bool onCondition, object callingObject, string methodName, string heading, params StringValueNameValuePair[] values )
		{
			LoggingHelper.Log( GetInstance(), onCondition, callingObject, methodName, heading, values );
		}

		public static void Log( object testObject, object callingObject, string methodName, string heading, StringValueNameValuePair[] values )
		{
			LoggingHelper.Log( GetInstance(), testObject, callingObject, methodName, heading, values );
		}

		public static void Log( bool onCondition, string heading, StringValueNameValuePair[] values )
		{
			LoggingHelper.Log( GetInstance(), onCondition, heading, values );
		}

		public static void Log( object testObject, string heading, StringValueNameValuePair[] values )
		{
			LoggingHelper.Log( GetInstance(), testObject, heading, values );
		}

		public static void LogDump( object callingObject, string callingMethod, string heading, NameValuePair[] values )
		{
			LoggingHelper.LogDump( GetInstance(), callingObject, callingMethod, heading, values );
		}

		/// <summary>
		/// The condition is checked here and the four-value overload above is called, so
		/// LoggingHelper never sees the flag.
		/// </summary>
		public static void LogDump( bool testCondition, object callingObject, string callingMethod, string heading, NameValuePair[] values )
		{
			if ( testCondition )
			{
				LogDump( callingObject, callingMethod, heading, values );
			}
		}

		/// <summary>
		/// The WriteBar overloads forward a TextBar, a title or nothing to
		/// LoggingHelper.WriteBarIntoLog.
		/// </summary>
		public static void WriteBar( TextBar bar )
		{
			LoggingHelper.WriteBarIntoLog( GetInstance(), bar );
		}

		public static void WriteBar( string title )
		{
			LoggingHelper.WriteBarIntoLog( GetInstance(), title );
		}

		/// <summary>
		/// Checked here: when the condition is false nothing is forwarded at all.
		/// </summary>
		public static void WriteBar( bool testCondition, TextBar bar )
		{
			if ( testCondition )
			{
				WriteBar( bar );
			}
		}

		public static void WriteBar( bool testCondition, string title )
		{
			if ( testCondition )
			{
				WriteBar( title );
			}
		}

		public static void WriteBar()
		{
			LoggingHelper.WriteBarIntoLog( GetInstance() );
		}

		public static void WriteBar( bool testCondition )
		{
			if ( testCondition )
			{
				WriteBar();
			}
		}

		/// <summary>
		/// Overloads without a calling object and method name; removeKey is passed through as
		/// given.
		/// </summary>
		public static void LogAccumulatedTime( string timingKey, bool removeKey )
		{
			LoggingHelper.LogAccumulatedTime( GetInstance(), timingKey, removeKey );
		}

		public static void LogAccumulatedTime( bool testCondition, string timingKey, bool removeKey )
		{
			LoggingHelper.LogAccumulatedTime( GetInstance(), testCondition, timingKey, removeKey );
		}

		public static void LogAccumulatedTime( object testObject, string timingKey, bool removeKey )
		{
			LoggingHelper.LogAccumulatedTime( GetInstance(), timingKey, removeKey );
		}

		#endregion
	}
}
