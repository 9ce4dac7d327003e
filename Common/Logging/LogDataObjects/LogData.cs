using System;
using System.Data;

using Common.BaseClasses;
using Common.Collections;
using Common.Logging.Logs;
using Common.Util;

namespace Common.Logging.LogDataObjects
{
	/// <summary>
	/// Log event data held as named attributes. The typed properties read and write fixed names;
	/// extra names can be added through AddAttribute.
	/// </summary>
	public class LogData : StackTraceSavedBaseClass
	{
		private NameValuePairCollection m_attributes;

		#region Attribute names
		private const string LOG = "Log";
		private const string CALLING_OBJECT = "CallingObject";
		private const string CALLING_METHOD_NAME = "CallingMethod";
		private const string DATETIME_CALLED = "DateTime";
		private const string ORIGINAL_MESSAGE = "OriginalMessage";
		private const string ASSOCIATED_EXCEPTION = "Exception";
		private const string CONSOLIDATED_MESSAGE_FROM_FORMATTER = "ConsolidatedMessage";
		private const string SEVERITY = "Severity";
		private const string DATABASE_CONNECTION = "DatabaseConnection";
		private const string DATABASE_TABLE_NAME = "DatabaseTableName";
		private const string DATABASE_FIELDS = "DatabaseFields";
		private const string DATABASE_TRANSACTION = "DatabaseTransaction";
		private const string ASSOCIATED_OBJECT = "AssociatedObject";
		#endregion
		/// <summary>
		/// This is an instance field, so each LogData gets its own array and pairs, and
		/// DateTime.Now here is read when the object is constructed. That makes construction time
		/// the default DateTimeCalled. These thirteen names are the only ones the typed properties
		/// can set, because SetAttributeValue never adds a name.
		/// </summary>
		private NameValuePair[] DEFAULT_ATTRIBUTES = { new NameValuePair(LOG, null),
														 new NameValuePair(CALLING_OBJECT, null),
														 new NameValuePair(CALLING_METHOD_NAME, null),
														 new NameValuePair(DATETIME_CALLED, DateTime.Now),
														 new NameValuePair(ORIGINAL_MESSAGE, null),
														 new NameValuePair(ASSOCIATED_EXCEPTION, null),
														 new NameValuePair(CONSOLIDATED_MESSAGE_FROM_FORMATTER, null),
														 new NameValuePair(SEVERITY, Severity.NORMAL),
														 new NameValuePair(DATABASE_CONNECTION, null),
														 new NameValuePair(DATABASE_TABLE_NAME, null),
														 new NameValuePair(DATABASE_FIELDS, null),
														 new NameValuePair(DATABASE_TRANSACTION, null),
														 new NameValuePair(ASSOCIATED_OBJECT, null)
													 };

		public LogData(object callingObject, string callingMethodName, DateTime dateTimeCalled, Exception associatedException, Severity severity)
		{
			// Every constructor must build m_attributes before touching any property, because each
			// setter looks up its pair here and would find nothing otherwise.
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			CallingObject = callingObject;
			CallingMethodName = callingMethodName;
			DateTimeCalled = dateTimeCalled;
			AssociatedException = associatedException;
			AssociatedSeverity = severity;
			// This must run after the exception is assigned. The message is derived from the
			// exception and not passed in, so a caller cannot override it in this overload.
			OriginalMessage = ExceptionHelper.GetUsefulDescription(associatedException);
		}

		/// <summary>
		/// Overloads that take no severity or time keep the defaults: NORMAL, and the time of
		/// construction.
		/// </summary>
		public LogData(LogBase log, Exception associatedException)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			Log = log;
			AssociatedException = associatedException;
			OriginalMessage = ExceptionHelper.GetUsefulDescription(associatedException);
		}

		public LogData(LogBase log, object callingObject, string callingMethod, Exception associatedException)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			Log = log;
			CallingObject = callingObject;
			CallingMethodName = callingMethod;
			AssociatedException = associatedException;
			OriginalMessage = ExceptionHelper.GetUsefulDescription(associatedException);
		}

		public LogData(object callingObject, string callingMethodName, DateTime dateTimeCalled, string message, Severity severity)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			CallingObject = callingObject;
			CallingMethodName = callingMethodName;
			DateTimeCalled = dateTimeCalled;
			OriginalMessage = message;
			AssociatedSeverity = severity;
		}

		public LogData(LogBase log, string message)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			Log = log;
			OriginalMessage = message;
		}

		public LogData(LogBase log, string message, Severity severity)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			Log = log;
			OriginalMessage = message;
			AssociatedSeverity = severity;
		}

		public LogData(LogBase log, object callingObject, string callingMethod, string msg)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			Log = log;
			CallingObject = callingObject;
			CallingMethodName = callingMethod;
			OriginalMessage = msg;
		}

		public LogData(LogBase log, object callingObject, string callingMethod, string msg, Severity severity)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			Log = log;
			CallingObject = callingObject;
			CallingMethodName = callingMethod;
			OriginalMessage = msg;
			AssociatedSeverity = severity;
		}

		public LogData(object callingObject, string callingMethodName, DateTime dateTimeCalled, string message)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			CallingObject = callingObject;
			CallingMethodName = callingMethodName;
			DateTimeCalled = dateTimeCalled;
			OriginalMessage = message;
		}

		public LogData(LogBase log, object callingObject, string callingMethodName, DateTime dateTimeCalled, string message)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			Log = log;
			CallingObject = callingObject;
			CallingMethodName = callingMethodName;
			DateTimeCalled = dateTimeCalled;
			OriginalMessage = message;
		}

		public LogData(LogBase log, DateTime dateTimeCalled, string message)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			Log = log;
			DateTimeCalled = dateTimeCalled;
			OriginalMessage = message;
		}

		public LogData(DateTime dateTimeCalled, string message)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			DateTimeCalled = dateTimeCalled;
			OriginalMessage = message;
		}

		public LogData(string message)
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);

			OriginalMessage = message;
		}

		public LogData()
		{
			m_attributes = new NameValuePairCollection(DEFAULT_ATTRIBUTES);
		}

		/// <summary>
		/// Log through which this data was passed
		/// </summary>
		public LogBase Log
		{
			get
			{
				// A value that is not a LogBase reads as null, and LogName then becomes null as
				// well.
				return GetAttributeValueLogBase(LOG);
			}
			set
			{
				SetAttributeValue(LOG, value);
			}
		}

		public string LogName
		{
			get
			{
				string text = null;
				LogBase log = this.Log;
				if (log != null)
				{
					text = log.Name();
				}
				return text;
			}
		}

		/// <summary>
		/// Object calling log method
		/// </summary>
		public object CallingObject
		{
			get
			{
				return GetAttributeValue(CALLING_OBJECT);
			}
			set
			{
				SetAttributeValue(CALLING_OBJECT, value);
			}
		}

		public string CallingObjectClassName
		{
			get
			{
				return HelperClassBase.ClassName(CallingObject);
			}
		}

		/// <summary>
		/// Short class name of object calling log method
		/// </summary>
		public string CallingObjectShortClassName
		{
			get
			{
				string shortClassName = null;

				if (CallingObject != null)
				{
					// A string caller is taken as the name itself, so passing "Parser" yields
					// "Parser" and not the class name of System.String.
					if (CallingObject is string)
					{
						shortClassName = CallingObject.ToString();
					}
					else
					{
						shortClassName = HelperClassBase.ShortClassName(CallingObject);
					}
				}
				else
				{
					// The placeholder is only used when CallingObject is null.
					// GetCallingMethodDescription checks for null first and uses its own "<Unknown
					// Class>" text.
					shortClassName = "[Unknown]";
				}

				return shortClassName;
			}
		}

		/// <summary>
		/// Name of method that called log method
		/// </summary>
		public string CallingMethodName
		{
			get
			{
				return GetAttributeValueString(CALLING_METHOD_NAME);
			}
			set
			{
				SetAttributeValue(CALLING_METHOD_NAME, value);
			}
		}

		/// <summary>
		/// Description, e.g. <class>.<method>, of method that called log method
		/// </summary>
		public string CallingMethodDescription
		{
			get
			{
				return GetCallingMethodDescription();
			}
		}

		/// <summary>
		/// DateTime at which log event occurred
		/// </summary>
		public DateTime DateTimeCalled
		{
			get
			{
				return GetAttributeValueDateTime(DATETIME_CALLED);
			}
			set
			{
				SetAttributeValue(DATETIME_CALLED, value);
			}
		}

		/// <summary>
		/// Log message passed by calling method
		/// </summary>
		public string OriginalMessage
		{
			get
			{
				return GetAttributeValueString(ORIGINAL_MESSAGE);
			}
			set
			{
				// Null is stored as is. A message like "Done \r\n" is stored as "Done", so
				// OriginalMessage never ends in whitespace.
				if (value != null)
				{
                    // Removes all trailing whitespace.
					value = value.TrimEnd();
				}

				SetAttributeValue(ORIGINAL_MESSAGE, value);
			}
		}

		/// <summary>
		/// Exception associated with log event
		/// </summary>
		public Exception AssociatedException
		{
			get
			{
				return GetAttributeValueException(ASSOCIATED_EXCEPTION);
			}
			set
			{
				SetAttributeValue(ASSOCIATED_EXCEPTION, value);
			}
		}

		/// <summary>
		/// Log message consolidated (at least combined with date, time, calling object
		///  name) for passing to a transport
		/// </summary>
		public string MessageFromFormatter
		{
			get
			{
				string msg = GetAttributeValueString(CONSOLIDATED_MESSAGE_FROM_FORMATTER);
				// This falls back to OriginalMessage until a formatter stores a consolidated
				// message. Setting it back to null restores the fallback.
				if (msg == null)
				{
					msg = OriginalMessage;
				}
				return msg;
			}
			set
			{
				SetAttributeValue(CONSOLIDATED_MESSAGE_FROM_FORMATTER, value);
			}
		}

		/// <summary>
		/// Severity associated with event passed to log
		/// </summary>
		public Severity AssociatedSeverity
		{
			get
			{
				return GetAttributeValueSeverity(SEVERITY);
			}
			set
			{
				SetAttributeValue(SEVERITY, value);
			}
		}

		/// <summary>
		/// Connection associated with event passed to log, used by
		///   DatabaseLogWriter to write to the database
		/// </summary>
		public IDbConnection DatabaseConnection
		{
			get
			{
				return GetAttributeValueIDbConnection(DATABASE_CONNECTION);
			}
			set
			{
				SetAttributeValue(DATABASE_CONNECTION, value);
			}
		}

		/// <summary>
		/// Database table name associated with event passed to log, used by 
		///   DatabaseLogWriter to write to the database
		/// </summary>
		public string DatabaseTableName
		{
			get
			{
				return GetAttributeValueString(DATABASE_TABLE_NAME);
			}
			set
			{
				SetAttributeValue(DATABASE_TABLE_NAME, value);
			}
		}

		/// <summary>
		/// Database fields to be written to associated DatabaseLogWriter's DatabaseTableName
		/// </summary>
		public NameValuePair[] DatabaseFields
		{
			get
			{
				return GetAttributeValueNameValuePairArray(DATABASE_FIELDS);
			}
			set
			{
				SetAttributeValue(DATABASE_FIELDS, value);
			}
		}

		/// <summary>
		/// Database transaction associated with event passed to log, used by 
		///   DatabaseLogWriter to write to the database
		/// </summary>
		public IDbTransaction DatabaseTransaction
		{
			get
			{
				return GetAttributeValueIDbTransaction(DATABASE_TRANSACTION);
			}
			set
			{
				SetAttributeValue(DATABASE_TRANSACTION, value);
			}
		}

		/// <summary>
		/// Text line in stack trace that contains method that called log
		/// </summary>
		public StackTraceLine CallingMethodStackTraceLine
		{
			get
			{
				StackTraceLine line = null;

				Dbg.Log(StackTraceWhenConstructed, this, "CallingMethodStackTraceLine", "No stack trace available");
				// This returns null unless both the stack trace captured at construction and
				// CallingMethodName are present.
				if (StackTraceWhenConstructed != null)
				{
					Dbg.Log(CallingMethodName, this, "CallingMethodStackTraceLine", "No calling method name available");
					if (CallingMethodName != null)
					{
						line = StackTraceHelper.GetStackTraceLineFromStackTraceNamed(StackTraceWhenConstructed, CallingMethodName);
					}
				}

				return line;
			}
		}

		/// <summary>
		/// Text line in stack trace immediately precending line that contains method that called log
		/// </summary>
		public StackTraceLine StackTraceLineJustBeforeCallingMethod
		{
			get
			{
				StackTraceLine line = null;

				Dbg.Log(StackTraceWhenConstructed, this, "StackTraceLineJustBeforeCallingMethod", "No stack trace available");
				// This needs the same two inputs as CallingMethodStackTraceLine, and also returns
				// null when either is missing.
				if (StackTraceWhenConstructed != null)
				{
					Dbg.Log(CallingMethodName, this, "StackTraceLineJustBeforeCallingMethod", "No calling method name available");
					if (CallingMethodName != null)
					{
						line = StackTraceHelper.GetStackTraceLineFromStackTraceBeforeMethodNamed(StackTraceWhenConstructed, CallingMethodName);
					}
				}

				return line;
			}
		}

		/// <summary>
		/// Object containing diagnostic data at time log data is created
		/// </summary>
		public object AssociatedObject
		{
			get
			{
				return GetAttributeValue(ASSOCIATED_OBJECT);
			}
			set
			{
				SetAttributeValue(ASSOCIATED_OBJECT, value);
			}
		}

		#region Attribute methods
		/// <summary>
		/// Add attribute consisting of name and value
		/// </summary>
		/// <param name="attributeName">Identification of attribute to be added</param>
		/// <param name="val">Value of attribute</param>
		public void AddAttribute(string attributeName, object val)
		{
			// Names rejected by EmptyObject are dropped without error.
			if (!EmptyObject(attributeName))
			{
				m_attributes.Add(attributeName, val);
			}
		}

		/// <summary>
		/// Get value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>Value of attribute</returns>
		public object GetAttributeValue(string attributeName)
		{
			return m_attributes.GetValue(attributeName);
		}

		/// <summary>
		/// Set value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to set value for</param>
		/// <param name="val">Value of attribute</param>
		public void SetAttributeValue(string attributeName, object val)
		{
			// A name that is not already in the collection is ignored without error, so a new
			// attribute must go through AddAttribute before its value can be set.
			NameValuePair nvp = (NameValuePair) m_attributes[attributeName];
			
			if (nvp != null)
			{
				nvp.Val = val;
			}
		}

		/// <summary>
		/// Get string value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>String value of attribute or null if value is not a string</returns>
		public string GetAttributeValueString(string attributeName)
		{
			string theString = null;

			object o = GetAttributeValue(attributeName);
			// A value of any other type reads as null; it is not converted with ToString.
			if ( (o != null) && (o is string) )
			{
				theString = NewString( (string) o );
			}

			return theString;
		}

		/// <summary>
		/// Get int value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>Int value of attribute or -1 if value is not an int</returns>
		public int GetAttributeValueInt(string attributeName)
		{
			// -1 is also returned when the value is missing or of another type, so a stored -1
			// cannot be told apart from an absent one.
			int theInt = -1;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is int) )
			{
				theInt = (int) o;
			}

			return theInt;
		}

		/// <summary>
		/// Get System.DateTime value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>System.DateTime value of attribute or the current time if value is not a System.DateTime</returns>
		public DateTime GetAttributeValueDateTime(string attributeName)
		{
			// A missing or non-DateTime value yields the current time, so repeated reads of such
			// an attribute return different values.
			DateTime date = DateTime.Now;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is DateTime) )
			{
				date = (DateTime) o;
			}

			return date;
		}

		/// <summary>
		/// Get System.Exception value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>System.Exception value of attribute or null if value is not an Exception</returns>
		public Exception GetAttributeValueException(string attributeName)
		{
			Exception e = null;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is Exception) )
			{
				e = (Exception) o;
			}

			return e;
		}

		/// <summary>
		/// Get Severity value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>Severity value of attribute or Severity.NORMAL if value is not a Severity</returns>
		public Severity GetAttributeValueSeverity(string attributeName)
		{
			// An unset or mistyped value reads as NORMAL, the same as an explicit NORMAL.
			Severity severity = Severity.NORMAL;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is Severity) )
			{
				severity = (Severity) o;
			}

			return severity;
		}

		/// <summary>
		/// Get IDbConnection value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>IDbConnection value of attribute or null if value is not an IDbConnection</returns>
		public IDbConnection GetAttributeValueIDbConnection(string attributeName)
		{
			IDbConnection connection = null;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is IDbConnection) )
			{
				connection = (IDbConnection) o;
			}

			return connection;
		}

		/// <summary>
		/// Get NameValuePairCollection value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>NameValuePairCollection value of attribute or null if value is not a NameValuePairCollection</returns>
		public NameValuePairCollection GetAttributeValueNameValuePairCollection(string attributeName)
		{
			NameValuePairCollection collection = null;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is NameValuePairCollection) )
			{
				collection = (NameValuePairCollection) o;
			}

			return collection;
		}

		/// <summary>
		/// Get NameValuePair[] value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>NameValuePair[] value of attribute or null if value is not a NameValuePair[]</returns>
		public NameValuePair[] GetAttributeValueNameValuePairArray(string attributeName)
		{
			NameValuePair[] array = null;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is NameValuePair[]) )
			{
				array = (NameValuePair[]) o;
			}

			return array;
		}

		/// <summary>
		/// Get NameValuePair value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>NameValuePair value of attribute or null if value is not a NameValuePair</returns>
		public NameValuePair GetAttributeValueNameValuePair(string attributeName)
		{
			NameValuePair nvp = null;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is NameValuePair) )
			{
				nvp = (NameValuePair) o;
			}

			return nvp;
		}

		/// <summary>
		/// Get IDbTransaction value of attribute named
		/// </summary>
		/// <param name="attributeName">Name of attribute to get value for</param>
		/// <returns>IDbTransaction value of attribute or null if value is not an IDbTransaction</returns>
		public IDbTransaction GetAttributeValueIDbTransaction(string attributeName)
		{
			IDbTransaction trans = null;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is IDbTransaction) )
			{
				trans = (IDbTransaction) o;
			}

			return trans;
		}

		public LogBase GetAttributeValueLogBase(string attributeName)
		{
			LogBase log = null;

			object o = GetAttributeValue(attributeName);
			if ( (o != null) && (o is LogBase) )
			{
				log = (LogBase) o;
			}

			return log;
		}
		#endregion

		#region Utility methods
		protected string GetCallingMethodDescription()
		{
			string d = "";

			// This returns an empty string when both caller fields are null, so formatters can
			// prepend it unconditionally. Object Parser with method Run gives "Parser.Run: ". A
			// method with no object gives "<Unknown Class>.Run: ".
			if ( (CallingObject != null) || (CallingMethodName != null) )
			{
				if (CallingObject != null)
				{
					d += CallingObjectShortClassName;
				}
				else
				{
					d += "<Unknown Class>";
				}

				d += ".";

				if (CallingMethodName != null)
				{
					d += (CallingMethodName);
				}
				else
				{
					d += "<Unknown Method>";
				}

				d += ": ";
			}

			return d;
		}
		#endregion

		#region Dumpable Implementation
		public override string Dump(Indentation indenter, string prefix)
		{
			// Indent and UnIndent are paired so the attributes dump one level deeper than the base
			// dump, and the caller's indenter is left as it was found.
			string result = base.Dump(indenter, prefix);
			indenter.Indent();
			result += LoggingHelper.Dump(indenter, m_attributes, "Attributes");
			indenter.UnIndent();
			return result;
		}
		#endregion

	}
}
