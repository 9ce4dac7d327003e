/*
 * Gives the program one shared error log reached through static methods. Every static call fetches
 * the single Err instance from GetInstance, creating it on first use. It then hands the instance
 * to LoggingHelper, or to the instance's own formatter list for the formatter methods, so
 * formatters added once apply to every later call from anywhere. The overloads differ only in what
 * they pass along: a condition, a test object, a calling object or its name, a severity, or extra
 * text.
 */
using Common.Util;

namespace Common.Logging.Logs
{
	
	///***************************************************************************
    /// <summary>
    /// This class is to be used to report errors encountered in the program.
    /// Always make sure that the logs have been instantiated with the appropriate
    /// log formatters and outputs.
    ///</summary>
    ///*************************************************************************
	public class Err : LogBase
	{
		/// <summary>
		/// Private, so GetInstance is the only way an instance is made.
		/// </summary>
		private Err() : base()
		{}

		// instance variable used to force singleton pattern
		private static Err m_instance = null;		    

		/// <summary>
		/// Creates the instance on the first call and returns that same object on every later call.
		/// </summary>
		public static Err GetInstance()
		{
			if (m_instance == null)
				m_instance = new Err();
			return m_instance;
		}

		/// <summary>
		/// Returns the current NAME. NAME is a public static field that is not readonly, so
		/// assigning it changes what this instance reports.
		/// </summary>
		public override string Name()
		{ return NAME; }

		public static string NAME = "Error";

		//***************************************************************************
        /// <summary>
        /// Error messages that indicate that the program has encountered an 
        /// exceptional state that should not have been reached.
        /// </summary>
		public static void Log(string msg, Severity severity)
		{
			LoggingHelper.Log(GetInstance(),msg,severity);
		}
		

		/// <summary>
		/// This form passes the calling object itself and the next form passes only its name; both
		/// go to LogAbbreviatedExceptionError.
		/// </summary>
		public static void LogExceptionError(object callingObj, string functionName, System.Exception e)
		{
			LoggingHelper.LogAbbreviatedExceptionError( GetInstance(), callingObj, functionName, e );
		}
		public static void LogExceptionError(string callingObjName, string functionName, System.Exception e)
		{
			LoggingHelper.LogAbbreviatedExceptionError( GetInstance(), callingObjName, functionName, e );
		}
		/// <summary>
		/// A call with three string arguments binds here rather than to the object-typed overload
		/// further down, since string is the closer match for the first parameter.
		/// </summary>
		public static void Log(string callingObjName, string functionName, string message)
		{
			LoggingHelper.Log( GetInstance(), callingObjName, functionName, message );
		}

		/// <summary>
		/// Formatters live on the shared instance, so adding or removing one affects every Err call
		/// made afterwards.
		/// </summary>
		public static void AddFormatter(Common.Logging.LogFormatters.ILogFormatter lf)
		{
			GetInstance().Add( lf );
		}

		public static void RemoveFormatter(Common.Logging.LogFormatters.ILogFormatter lf)
		{
			GetInstance().Remove( lf );
		}

		public static void Log(string msg)
		{
			LoggingHelper.Log( GetInstance(), msg );
		}
		
		/// <summary>
		/// The condition is passed on to LoggingHelper rather than tested here.
		/// </summary>
		public static void Log( bool testCondition, string msg )
		{
			LoggingHelper.Log( GetInstance(), testCondition, msg );
		}
		
		public static void Log( bool testCondition, string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), testCondition, msg, severity );
		}
		
		public static void Log( object obj, string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), obj, msg, severity );
		}
		
		public static void Log( object obj, string msg )
		{
			LoggingHelper.Log( GetInstance(), obj, msg );
		}
		
		/// <summary>
		/// The plain form dumps obj. The other dump forms add a condition, a test object, or the
		/// calling object and method, and LoggingHelper decides what to do with them.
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

		public static void LogDump(object testObject, object callingObject, string callingMethod, object objectToDump)
		{
			LoggingHelper.LogDump( GetInstance(), testObject, callingObject, callingMethod, objectToDump );
		}		

		public static void LogDump( object callingObject, string callingMethod, object objectToDump )
		{
			LoggingHelper.LogDump( GetInstance(), callingObject, callingMethod, objectToDump );
		}
	
		/// <summary>
		/// Same shape as the dump overloads, but forwarded to LogDumpObjectStructure.
		/// </summary>
		public static void LogDumpObjectStructure( object callingObject, string callingMethod, object obj )
		{
			LoggingHelper.LogDumpObjectStructure( GetInstance(), callingObject, callingMethod, obj );
		}
		public static void LogDumpObjectStructure(object obj)
		{
			LoggingHelper.LogDumpObjectStructure( GetInstance(), obj );
		}
		
		public static void LogDumpObjectStructure(bool testCondition, object obj)
		{
			LoggingHelper.LogDumpObjectStructure( GetInstance(), testCondition, obj );
		}

		/// <summary>
		/// Overloads that take the caller: the testObj forms pass the test object first, and the
		/// severity forms add a severity.
		/// </summary>
		public static void Log( object callingObj, string methodName, string msg, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), callingObj, methodName, msg, severity );
		}
		
		public static void Log( object callingObj, string methodName, string msg )
		{
			LoggingHelper.Log( GetInstance(), callingObj, methodName, msg );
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
		/// Each Indent and UnIndent form returns the IndentationIndex that LoggingHelper gives for
		/// the shared instance. The bool and object forms pass their test on.
		/// </summary>
		public static Common.BaseClasses.IndentationIndex Indent()
		{
			return LoggingHelper.Indent( GetInstance() );
		}
		
		public static Common.BaseClasses.IndentationIndex UnIndent()
		{
			return LoggingHelper.UnIndent( GetInstance() );
		}
		
		public static Common.BaseClasses.IndentationIndex Indent( bool testCondition )
		{
			return LoggingHelper.Indent( GetInstance(), testCondition );
		}
		
		public static Common.BaseClasses.IndentationIndex UnIndent( bool testCondition )
		{
			return LoggingHelper.UnIndent( GetInstance(), testCondition );
		}
		
		public static Common.BaseClasses.IndentationIndex Indent( object testObject )
		{
			return LoggingHelper.Indent( GetInstance(), testObject );
		}
		
		public static Common.BaseClasses.IndentationIndex UnIndent( object testObject )
		{
			return LoggingHelper.UnIndent( GetInstance(), testObject );
		}

		/// <summary>
		/// Carries both a condition and a test object through to LoggingHelper.
		/// </summary>
		public static void Log(
			bool testCondition, object testObject, object callingObj, string callingMethod, string msg, Severity severity)
		{
			LoggingHelper.Log( GetInstance(), testCondition, testObject, callingObj, callingMethod, msg, severity );
		}
		
		public static void Log(
			bool testCondition, object testObject, object callingObj, string callingMethod, string msg)
		{
			LoggingHelper.Log( GetInstance(), testCondition, testObject, callingObj, callingMethod, msg );
		}

		/// <summary>
		/// The caller's name is cast to object so the call picks the LoggingHelper overload that
		/// takes a test object and a calling object, with the name in the calling object's place.
		/// </summary>
		public static void Log(object testObject, 
			string callingObjName, string callingMethod, string msg)
		{
			LoggingHelper.Log( GetInstance(), testObject, (object)callingObjName, callingMethod, msg );
		}

		/// <summary>
		/// A bool first argument binds here instead of to the testObj overload above. For example,
		/// Log(x == null, this, "M", "text") comes here, while Log(x, this, "M", "text") with x an
		/// object goes there.
		/// </summary>
		public static void Log(bool testValue, object callingObj, string methodName, string msg)
		{
			Common.Util.LoggingHelper.Log( GetInstance(), testValue, callingObj, methodName, msg );
		}

		/// <summary>
		/// Only the exception is passed, with no caller or method name.
		/// </summary>
		public static void LogExceptionError( System.Exception e)
		{
			LoggingHelper.LogAbbreviatedExceptionError( GetInstance(), e );
		}
		
		/// <summary>
		/// Resets the outputs of the shared instance; the bool form passes its condition on to
		/// LoggingHelper.
		/// </summary>
		public static void ResetOutputs()
		{
			LoggingHelper.ResetOutputs( GetInstance() );
		}

		public static void ResetOutputs(bool testCondition)
		{
			LoggingHelper.ResetOutputs( GetInstance(), testCondition );
		}

		/// <summary>
		/// Passes both the parenthesized string and the multiline comment in one call.
		/// </summary>
		public static void Log( 
			object callingObj, string methodName, string msg, 
			string parenthesizedString, string multilineComment )
		{
			LoggingHelper.Log( GetInstance(), callingObj, methodName, msg, parenthesizedString, multilineComment );
		}
		
		/// <summary>
		/// Writes the message first and then, only when multilineComment is not null, a second
		/// entry with the same severity. An empty string still produces that second entry.
		/// </summary>
		public static void Log( 
			object callingObj, string methodName, string msg,
			string multilineComment, Severity severity )
		{
			LoggingHelper.Log( GetInstance(), callingObj, methodName, msg, severity );
			if ( multilineComment != null )
			{
				LoggingHelper.Log( GetInstance(), multilineComment, severity );
			}
		}

		/// <summary>
		/// Both forms forward to LogAbbreviatedExceptionErrorAndRethrow; this form also passes
		/// parenthesizedString.
		/// </summary>
		public static void LogExceptionErrorAndRethrow( 
			object callingObj, string functionName, string parenthesizedString, string multilineComment, System.Exception e )
		{
			LoggingHelper.LogAbbreviatedExceptionErrorAndRethrow( GetInstance(), callingObj, functionName, parenthesizedString, multilineComment, e );
		}
		public static void LogExceptionErrorAndRethrow( 
			object callingObj, string functionName, string multilineComment, System.Exception e )
		{
			LoggingHelper.LogAbbreviatedExceptionErrorAndRethrow( GetInstance(), callingObj, functionName, multilineComment, e );
		}

		/// <summary>
		/// Forwards to LoggingHelper.LogNL for the shared instance, with or without a severity.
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
		/// Clears every formatter on the shared instance, including those added through
		/// AddFormatter.
		/// </summary>
		public static void RemoveAllFormatters()
		{
			GetInstance().ClearFormatters();
		}

		/// <summary>
		/// Unlike the other methods, this one works on the log it is given, not on the Err
		/// instance.
		/// </summary>
		public static void LogDumpTextFile(LogBase log, string filePath)
		{
			LoggingHelper.LogDumpTextFile(log, filePath);
		}

		/// <summary>
		/// The plain forms write a message or an XmlDocument to filePath; the bool forms pass the
		/// condition on to LoggingHelper.
		/// </summary>
		public static void LogWriteFile(string filePath, string msg, Severity severity)
		{
			LoggingHelper.LogWriteFile(GetInstance(), filePath, msg, severity);
		}

		public static void LogWriteFile(bool testCondition, string filePath, string msg, Severity severity)
		{
			LoggingHelper.LogWriteFile(GetInstance(), testCondition, filePath, msg, severity);
		}

		
		public static void LogWriteFile(string filePath, System.Xml.XmlDocument doc, Severity severity)
		{
			LoggingHelper.LogWriteFile(GetInstance(), filePath, doc, severity);
		}

		public static void LogWriteFile(bool testCondition, string filePath, System.Xml.XmlDocument doc, Severity severity)
		{
			LoggingHelper.LogWriteFile(GetInstance(), testCondition, filePath, doc, severity);
		}

		/// <summary>
		/// Same as the file writers above, but they go to LogWriteUniqueFile with a path and a
		/// suffix.
		/// </summary>
		public static void LogWriteUniqueFile(string path, string suffix, string msg, Severity severity)
		{
			LoggingHelper.LogWriteUniqueFile(GetInstance(), path, suffix, msg,severity);
		}

		public static void LogWriteUniqueFile(bool testCondition, string path, string suffix, string msg, Severity severity)
		{
			LoggingHelper.LogWriteUniqueFile(GetInstance(), testCondition, path, suffix, msg, severity);
		}

		
		public static void LogWriteUniqueFile(string path, string suffix, System.Xml.XmlDocument doc, Severity severity)
		{
			LoggingHelper.LogWriteUniqueFile(GetInstance(), path, suffix, doc, severity);
		}

		public static void LogWriteUniqueFile(bool testCondition, string path, string suffix, System.Xml.XmlDocument doc, Severity severity)
		{
			LoggingHelper.LogWriteUniqueFile(GetInstance(), testCondition, path, suffix, doc, severity);
		}

		/// <summary>
		/// Logs a heading with an array of name/value pairs. The forms differ in whether a
		/// condition or a test object is passed and whether the caller is given.
		/// </summary>
		public static void Log( 
			bool onCondition, object callingObject, string methodName, string heading, Common.Collections.StringValueNameValuePair[] values )
		{
			Common.Util.LoggingHelper.Log( GetInstance(), onCondition, callingObject, methodName, heading, values );
		}

		public static void Log( 
			object testObject, object callingObject, string methodName, string heading, Common.Collections.StringValueNameValuePair[] values )
		{
			Common.Util.LoggingHelper.Log( GetInstance(), testObject, callingObject, methodName, heading, values );
		}

		public static void Log( 
			bool onCondition, string heading, Common.Collections.StringValueNameValuePair[] values )
		{
			Common.Util.LoggingHelper.Log( GetInstance(), onCondition, heading, values );
		}

		public static void Log( 
			object testObject, string heading, Common.Collections.StringValueNameValuePair[] values )
		{
			Common.Util.LoggingHelper.Log( GetInstance(), testObject, heading, values );
		}
		
		/// <summary>
		/// Returns LoggingHelper's result for objectToTest against typeItMustBe; logMsgIfNull is
		/// passed through.
		/// </summary>
		public static bool VerifiedClassTypeAndNonNull(
			object callingObject, string methodName, System.Type typeItMustBe, object objectToTest, bool logMsgIfNull )
		{
			return Common.Util.LoggingHelper.VerifiedClassTypeAndNonNull( 
				GetInstance(), callingObject, methodName, typeItMustBe, objectToTest, logMsgIfNull );
		}

		/// <summary>
		/// Same as the method above but for emptiness, with logMsgIfEmpty passed through.
		/// </summary>
		public static bool VerifiedClassTypeAndNotEmpty(
			object callingObject, string methodName, System.Type typeItMustBe, object objectToTest, bool logMsgIfEmpty )
		{
			return Common.Util.LoggingHelper.VerifiedClassTypeAndNotEmpty( 
				GetInstance(), callingObject, methodName, typeItMustBe, objectToTest, logMsgIfEmpty );
		}
	
		/// <summary>
		/// Takes NameValuePair entries, a different type from the StringValueNameValuePair arrays
		/// taken by the Log overloads above.
		/// </summary>
		public static void LogDump(
			object callingObject, string callingMethod, string heading, Common.Collections.NameValuePair[] values)
		{
			LoggingHelper.LogDump( GetInstance(), callingObject, callingMethod, heading, values );
		}
		
		/// <summary>
		/// Draws a bar from a TextBar, from a title, or with no argument.
		/// </summary>
		public static void WriteBar ( Common.BaseClasses.TextBar bar )
		{
			LoggingHelper.WriteBarIntoLog( GetInstance(), bar );
		}
		
		public static void WriteBar ( string title )
		{
			LoggingHelper.WriteBarIntoLog( GetInstance(), title );
		}

		/// <summary>
		/// Unlike most conditional overloads, the WriteBar forms test the condition here and call
		/// the unconditional form only when it is true.
		/// </summary>
		public static void WriteBar ( bool testCondition, Common.BaseClasses.TextBar bar )
		{
			if (testCondition)
				WriteBar(bar);
		}

		public static void WriteBar ( bool testCondition, string title )
		{
			if (testCondition)
				WriteBar(title);
		}

		public static void WriteBar ()
		{
			LoggingHelper.WriteBarIntoLog( GetInstance() );
		}

		public static void WriteBar ( bool testCondition )
		{
			if (testCondition)
				WriteBar();
		}

	}
}
