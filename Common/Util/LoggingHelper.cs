using System;
using System.Collections;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Xml;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;
using Common.Logging.LogDataObjects;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;

namespace Common.Util {
	/// <summary>
	/// <para>This is a class with static logging methods on it.</para>
	/// <para>It doesn't implement all of the methods provided in the Util classes.  It 
	/// does contain many useful methods.</para>
	/// </summary>
	public class LoggingHelper : HelperClassBase {
		
		#region ***** Local Constants / Default values ************************
		/// <summary>
		/// The default width of the text separation bar.
		/// </summary>
		private const int DEFAULT_TEXTBAR_WIDTH = 80;
		
		/// <summary>
		/// The characters used for indentation - this string is prepended
		/// to new lines when indentation is set.
		/// </summary>
		private static string INDENT_STRING = Common.BaseClasses.Indentation.INDENT_STRING;
		
		/// <summary>
		/// Last generated unique file name was generated in this Date/Time Step
		/// </summary>
		private static string m_lastUniqueFileNameDtm = DateTime.Now.ToString("MM-dd-yy__hh_mm_ss");
		/// <summary>
		/// The next unique file name we generate will have this index appended to the date/time step
		/// </summary>
		private static int m_nextUniqueFileNameIndex = 1;
		/// <summary>
		/// Have we ever generated a unique file name
		/// </summary>
		private static bool m_firstUniqueFileName = true;
		#endregion ***** Local Constants / Default values ************************

		#region ***** Class Variables ******************************
		/// <summary>class which stores data about which object type has which
		/// dumping method. This table is used to find the dumping method for
		/// certain types of objects due to polymorphism.</summary>
		protected static Dumper[] m_table = new Dumper[] {
			  new Dumper(
				typeof(Common.BaseClasses.BaseClass),
				new ObjectDumper(DumpBaseClass)
				)
			, new Dumper(
				typeof(Common.BaseClasses.BaseCollectionBase),
				new ObjectDumper(DumpBaseCollectionBase)
				)
			, new Dumper(
				typeof(Common.Logging.IDumpInterface),
				new ObjectDumper(DumpIDumpInterface)
				)
			, new Dumper(
				typeof(DateTime),
				new ObjectDumper(DumpDateTime)
				)
			, new Dumper(
				typeof(TimeSpan),
				new ObjectDumper(DumpTimeSpan)
				)
			, new Dumper(
				typeof(XmlDocument),
				new ObjectDumper(DumpXmlDocument)
				)
			, new Dumper(
				typeof(XmlElement),
				new ObjectDumper(DumpXmlElement)
				)
			, new Dumper(
				typeof(Cookie),
				new ObjectDumper(DumpCookie)
				)
			, new Dumper(
				typeof(CookieCollection),
				new ObjectDumper(DumpCookieCollection)
				)
			, new Dumper(
				typeof(System.Web.UI.StateBag),
				new ObjectDumper(DumpStateBag)
				)
			, new Dumper(
				typeof(System.Web.HttpRequest),
				new ObjectDumper(DumpHttpRequest)
				)
			, new Dumper(
				typeof(System.Web.HttpResponse),
				new ObjectDumper(DumpHttpResponse)
				)
			, new Dumper(
				typeof(System.Web.HttpCookie),
				new ObjectDumper(DumpHttpCookie)
				)
			, new Dumper(
				typeof(System.Web.HttpCookieCollection),
				new ObjectDumper(DumpHttpCookieCollection)
				)
			, new Dumper(
				typeof(HttpSessionState),
				new ObjectDumper(DumpHttpSessionState)
				)
			, new Dumper(
				typeof(HttpApplicationState),
				new ObjectDumper(DumpHttpApplicationState)
				)
			, new Dumper(
				typeof(Cache),
				new ObjectDumper(DumpCache)
				)
			, new Dumper(
				typeof(Guid),
				new ObjectDumper(DumpGuid)
				)
			, new Dumper(
				typeof(Hashtable),
				new ObjectDumper(DumpHashtable)
				)
			, new Dumper(
				typeof(MethodInfo),
				new ObjectDumper(DumpMethodInfo)
				)
			, new Dumper(
				typeof(MethodBase),
				new ObjectDumper(DumpMethodBase)
				)
			, new Dumper(
				typeof(ParameterInfo),
				new ObjectDumper(DumpParameterInfo)
				)
			, new Dumper(
				typeof(StackFrame),
				new ObjectDumper(DumpStackFrame)
				)
			, new Dumper(
				typeof(System.Reflection.PropertyInfo),
				new ObjectDumper(DumpPropertyInfo)
				)
			, new Dumper(
				typeof(System.Drawing.Rectangle),
				new ObjectDumper(DumpRectangle)
				)
			, new Dumper(
				typeof(System.Drawing.Size),
				new ObjectDumper(DumpSize)
				)
			, new Dumper(
				typeof(System.Drawing.Point),
				new ObjectDumper(DumpPoint)
				)
			, new Dumper(
				typeof(System.Windows.Forms.DataGridViewColumn),
				new ObjectDumper(DumpDataGridViewColumn)
				)
			, new Dumper(
				typeof(System.Windows.Forms.ToolStrip),
				new ObjectDumper(DumpToolStrip)
				)
			, new Dumper(
				typeof(System.Windows.Forms.ToolStripContainer),
				new ObjectDumper(DumpToolStripContainer)
				)
			, new Dumper(
				typeof(System.Windows.Forms.ToolStripContentPanel),
				new ObjectDumper(DumpToolStripContentPanel)
				)
			, new Dumper(
				typeof(System.Windows.Forms.ToolStripMenuItem),
				new ObjectDumper(DumpToolStripMenuItem)
				)
			, new Dumper(
				typeof(System.Windows.Forms.ToolStripButton),
				new ObjectDumper(DumpToolStripButton)
				)
			, new Dumper(
				typeof(System.Windows.Forms.Control),
				new ObjectDumper(DumpWindowsControl)
				)
			, new Dumper(
				typeof(System.Windows.Forms.Control.ControlCollection),
				new ObjectDumper(DumpWindowsControlCollection)
				)
			, new Dumper(
				typeof(System.Web.UI.WebControls.WebControl),
				new ObjectDumper(DumpWebControl)
				)
			, new Dumper(
				typeof(ControlCollection),
				new ObjectDumper(DumpWebControlCollection)
				)
			, new Dumper(
				typeof(DataSet),
				new ObjectDumper(DumpDataSet)
				)
			, new Dumper(
				typeof(DataTable),
				new ObjectDumper(DumpDataTable)
				)
			, new Dumper(
				typeof(OdbcDataAdapter),
				new ObjectDumper(DumpOdbcDataAdapter)
				)
			, new Dumper(
				typeof(OleDbDataAdapter),
				new ObjectDumper(DumpOleDbDataAdapter)
				)
			, new Dumper(
				typeof(OracleDataAdapter),
				new ObjectDumper(DumpOracleDataAdapter)
				)
			, new Dumper(
				typeof(SqlDataAdapter),
				new ObjectDumper(DumpSqlDataAdapter)
				)
			, new Dumper(
				typeof(DataAdapter),
				new ObjectDumper(DumpDataAdapter)
				)
			, new Dumper(
				typeof(DataRow),
				new ObjectDumper(DumpDataRow)
				)
			, new Dumper(
				typeof(DataColumn),
				new ObjectDumper(DumpDataColumn)
				)
			, new Dumper(
				typeof(OracleParameter),
				new ObjectDumper(DumpOracleParameter)
				)
			, new Dumper(
				typeof(IDbCommand),
				new ObjectDumper(DumpIDbCommand)
				)
			, new Dumper(
				typeof(IDataParameter),
				new ObjectDumper(DumpIDataParameter)
				)
			, new Dumper(
				typeof(SqlParameterCollection),
				new ObjectDumper(DumpSqlParameterCollection)
				)
			, new Dumper(
				typeof(OracleRowUpdatingEventArgs),
				new ObjectDumper(DumpOracleRowUpdatingEventArgs)
				)
			, new Dumper(
				typeof(OracleRowUpdatedEventArgs),
				new ObjectDumper(DumpOracleRowUpdatedEventArgs)
				)
			, new Dumper(
				typeof(DataRowChangeEventArgs),
				new ObjectDumper(DumpDataRowChangeEventArgs)
				)
			, new Dumper(
				typeof(StateChangeEventArgs),
				new ObjectDumper(DumpStateChangeEventArgs)
				)
			, new Dumper(
				typeof(System.String),
				new ObjectDumper(DumpString)
				)			
			, new Dumper(
				typeof(System.String[]),
				new ObjectDumper(DumpStringArray)
				)  
			, new Dumper(
				typeof(System.Collections.IEnumerable),
				new ObjectDumper(DumpIEnumerable)
				)
			, new Dumper(
				typeof(System.Type),
				new ObjectDumper(DumpType)
				)
			, new Dumper(
				typeof(System.Array),
				new ObjectDumper(DumpArray)
				)
			, new Dumper(
				typeof(System.Drawing.Color),
				new ObjectDumper(DumpColor)
				)
			, new Dumper(
				typeof(int),
				new ObjectDumper(DumpInt)
				)
			, new Dumper(
				typeof(decimal),
				new ObjectDumper(DumpDecimal)
				)
			, new Dumper(
				typeof(Boolean),
				new ObjectDumper(DumpBool)
				)
			, new Dumper(
				typeof(object[]),
				new ObjectDumper(DumpObjectArray)
				)
			, new Dumper(
				typeof(System.Object),
				new ObjectDumper(DumpObject)
				)
		};
		
		/// <summary>new class which encapsulates an object dumping method</summary>
		protected class Dumper : BaseClass {
			/// <summary>dumping method, a.k.a. delegate</summary>
			private ObjectDumper m_dumper;
			/// <summary>Type of the dumping method</summary>
			private Type m_type;
			/// <summary>constructor</summary>
			public Dumper(Type typeOfObject, ObjectDumper dumper) {
				// The message concerns a type that was not given, but construction continues
				// either way and a null type is stored.
				Dbg.Log(
					typeOfObject,
					this,
					"Constructor",
					"No Type specified"
					);
				m_type = typeOfObject;
				// A null delegate is likewise stored as given.
				Dbg.Log(
					dumper,
					this,
					"Constructor",
					"No Dump() method specified"
					);
				m_dumper = dumper;
			}
			/// <summary>1. makes a type comparison</summary>
			public bool Is(System.Type typeToCompare) {
				return TypeHelper.IsTypeOf(typeToCompare,m_type);
			}
			/// <summary>2. 'return' getter method</summary>
			public ObjectDumper GetDumper() {
			  return m_dumper;
			}
			/// <summary>
			/// Shows the registered type's name, falling back to the base text when no type was
			/// given.
			/// </summary>
			public override string ToString () {
				string ret = base.ToString();
				if (m_type != null) {
					ret = m_type.ToString();  
				}
				return ret;
			}
		}
		
		/// <summary>delegate which points to a dumping method</summary>
		protected delegate string ObjectDumper(
			Indentation indenter,
			object objectToDump,
			string prefix);
		#endregion ***** Class Variables ******************************
		
		#region ***** Log Dumping *********************************
		/// <summary>static method which returns a corresponding dumping method given a specified class</summary>
		protected static Dumper GetDumper(object obj) {
			// Returns the first entry in m_table whose Is() accepts the object's runtime type, or
			// null for a null object or no match. Because the first match wins, the table lists
			// narrower types before the types they derive from: MethodInfo before MethodBase, the
			// ODBC, OLE DB, Oracle and SQL adapters before DataAdapter, and System.String before
			// IEnumerable. It ends with System.Object. A new entry placed after a broader one that
			// also accepts its type is never reached.
			Dumper ret = null; // assume no success
			if (obj != null) {
				// Get the type of the object
				System.Type objType = obj.GetType();
				// Loop through the 'table'
				int nTableLength = m_table.Length;
				for (int i=0; i<nTableLength; i++) {
					// grab the Dumper at i
					Dumper dumper = m_table[i];
					// sanity and type check 
					if (dumper != null) {
						if (dumper.Is(objType)) {
							ret = dumper;
							break;
						}
					}
					else {
						// A null slot is logged with its index and skipped; the search goes on.
						Dbg.Log("LoggingHelper", "GetDumper", "No dumper at " + i);
					}
				}
			}
			return ret;
		}
		#endregion ***** Log Dumping *********************************
		
		#region ***** Logging With LogBase *****************************
		#region ***** Basic Logging *****************************
		/// <remarks>Log a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testCondition">function logs the message provided when testCondition is true</param>
		/// <param name="msg">message to log</param>
		public static void Log(
			LogBase log,
			bool testCondition,
			string msg
			) {
			// When the condition is false, nothing is built or written.
			if (testCondition) {
				Log(new LogData(log,msg));
			}
		}
		
		/// <remarks>Log a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="msg">message to log</param>
		public static void Log(
			LogBase log,
			string msg
			) {
			// Severity defaults to NORMAL.
			Log(new LogData(log,msg, Severity.NORMAL));
		}
		
		/// <summary>writes a text bar into a log - used for visual separation of output.</summary>
		/// <param name="log">log in which the passed in text bar will be placed</param>
		/// <param name="bar">text bar which will be placed into the passed in log</param>
		public static void WriteBarIntoLog(
			LogBase log,
			TextBar bar
			) {
			// bar must not be null. Its text is written as one NORMAL entry.
			Log(log,bar.ToString());
		}
		/// <summary>overloaded writes a text bar into the supplied log</summary>
		/// <param name="log">log to write bar into</param>
		/// <param name="title">title of text bar</param>
		public static void WriteBarIntoLog(
			LogBase log,
			string title
			) {
			// An 80-character bar of '=' around the title.
			TextBar bar = new TextBar(DEFAULT_TEXTBAR_WIDTH,'=',title);
			WriteBarIntoLog(log,bar);
		}
		/// <summary>overloaded writes a text bar into the supplied log</summary>
		/// <param name="log">log to write bar into</param>
		public static void WriteBarIntoLog(
			LogBase log
			) {
			TextBar bar = new TextBar(DEFAULT_TEXTBAR_WIDTH,'=',null);
			WriteBarIntoLog(log,bar);
		}
		
		/// <summary>logs a message</summary>
		/// <param name="data">LogData object which contains information about what and where to log.</param>
		public static void Log(
			LogData data
			) {
			// Every Log overload funnels into this one. A null data object, or one without a log,
			// writes nothing. Any exception from Write is discarded, so a logging call cannot
			// interrupt the caller.
			if (data != null) {
				LogBase log = data.Log;
				if (log != null) {
					try{ log.Write(data); }catch{}
				}
			}
		}
		
		/// <remarks>Logs a message with a severity</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="msg">message to log</param>
		/// <param name="severity">the severity of the log data (normal, important, etc.)</param>
		public static void Log(
			LogBase log,
			string msg,
			Severity severity
			) {
			Log(new LogData(log,msg,severity));
		}
		
		/// <summary>
		/// flushes outgoing output streams associated with the specified log.
		/// </summary>
		/// <param name="log">log whose output streams are to be flushed.</param>
		public static void Flush(
			LogBase log
			) {
			if (log!=null) {
				// A null log is ignored here, unlike LogNL, Indent, UnIndent and ResetOutputs,
				// which dereference it.
				log.FlushFormatters();
			}
		}
		
		/// <summary>tells a log to carriage return line feed.</summary>
		/// <param name="log">log to CrLf</param>
		/// <returns>true on success, false if there is a problem</returns>
		public static bool LogNL(
			LogBase log
			) {
			// log must not be null.
			return log.WriteNL();
		}
		
		/// <summary>tells a log to carriage return line feed.  The ability to specify a severity is only supported for certain types of logs.</summary>
		/// <param name="log">log to CrLf</param>
		/// <param name="severity">level and type of output widget used (if output widget is supported)</param>
		/// <returns>true on success, false if there is a problem</returns>
		public static bool LogNL(
			LogBase log,
			Severity severity
			) {
			return log.WriteNL(severity);
		}

		/// <remarks>Log a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testCondition">function logs the message provided when testCondition is true</param>
		/// <param name="msg">message to log</param>
		/// <param name="severity">the severity of the log data (normal, important, etc.)</param>
		public static void Log(
			LogBase log,
			bool testCondition,
			string msg,
			Severity severity
			) {
			if (testCondition) {
				Log(new LogData(log,msg,severity));
			}
		}

		/// <remarks>Logs a message if the test object is empty</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="obj">function logs the message provided when testCondition is true</param>
		/// <param name="msg">message to log</param>
		/// <param name="severity">the severity of the log data (normal, important, etc.)</param>
		public static void Log(
			LogBase log,
			object obj,
			string msg,
			Severity severity
			) {
			// obj is only a test. The message is written when obj is empty under EmptyObject, and
			// obj's value is never printed. A bool second argument binds to the testCondition
			// overload instead, because the exact match wins over object.
			Log(log,EmptyObject(obj),msg,severity);
		}

		/// <remarks>Logs a message if the test object is empty</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="obj">function logs the message provided when testCondition is true</param>
		/// <param name="msg">message to log</param>
		public static void Log(
			LogBase log,
			object obj,
			string msg
			) {
			// Same emptiness test at NORMAL severity.
			Log(log,EmptyObject(obj),msg,Severity.NORMAL);
		}
		#endregion ***** Basic Logging *****************************

		#region ***** Dump a dumpable object *****************************
		/// <remarks>Calls dump on the object</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="obj">function logs the message provided by the dump method</param>
		public static void LogDump(
			LogBase log,
			object obj
			) {
			if (obj!=null) {
				// A null obj writes nothing.
				Log(new LogData(log,Dump(obj), Severity.NORMAL));
			}
		}
		
		/// <remarks>Calls dump on the object and logs it with a prefix</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="obj">function logs the message provided by the dump method</param>
		public static void LogDump(
			LogBase log,
			object obj,
			string prefix
			) {
			if (obj!=null) {
				string dump = Dump(obj);
				// A multi-line dump puts the prefix on its own line, with the dump as a separate
				// entry. Otherwise both share one line as "prefix: dump".
				if (StringHelper.IsMultiLineString(dump)) {
					Log(log,prefix+":");
					Log(log,dump);
				}
				else {
					Log(log,prefix+": "+dump);
				}
			}
		}

		/// <remarks>Calls dump on the object and logs it with a prefix</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testCondition">dump is logged when it is true</param>
		/// <param name="obj">function logs the message provided by the dump method</param>
		public static void LogDump(
			LogBase log,
			bool testCondition,
			object obj
			) {
			if (testCondition) {
				// Unlike the two-argument form, a null obj is still dumped when the condition
				// holds, giving ": [null]".
				Log(new LogData(log,Dump(obj), Severity.NORMAL));
			}
		}
		
		/// <summary>
		/// Logs the contents of a text file.
		/// </summary>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="filePath">A fully qualified path to a text file.</param>
		public static void LogDumpTextFile(
			LogBase log,
			String filePath
			) {
			// Logs the file's text, or the placeholder from DumpTextFile when the file can't be
			// read.
			String fileContent = DumpTextFile(filePath);
			Log(new LogData(log,fileContent, Severity.NORMAL));
		}
		
		/// <summary>creates the string to print a text file</summary>
		/// <param name="filePath">The file to print</param>
		/// <returns>Puts together the string to print the file.</returns>
		private static string DumpTextFile(string filePath) {
			// The failure text is replaced only by non-empty content. An empty file or an
			// exception appends the reason to it. A file that doesn't exist leaves it unchanged
			// and is noted through Dbg.Log.
			string ret = "<Couldn't dump text file: '" + filePath + "'>";
			if (!EmptyString(filePath)) {
				try{
					// check existence
					if (System.IO.File.Exists(filePath)) {
						// create file reader
						Readers.ReadTextFileFileReader fileReader = new Readers.ReadTextFileFileReader(filePath);
						// read the file
						string contents = fileReader.ReadFile();
						if (!EmptyString(contents)) {
							ret = contents;
						}
						else {
							ret += ", text file existed - but was empty";
						}
					}
					else {
						Dbg.Log("LoggingHelper","DumpTextFile","File/Path doesn't exist");
					}
				}
				catch(Exception e) {
					ret += ", Exception Error: " + e.Message;
				}
			}
			else {
				Dbg.Log("LoggingHelper","DumpTextFile","No file/path provided");
			}
			return ret;
		}
		
		/// <remarks>Calls dump on the object and logs it with a prefix</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testCondition">dump is logged when it is true</param>
		/// <param name="obj">function logs the message provided by the dump method</param>
		/// <param name="prefix">function logs the message provided by the dump method with this prefix</param>
		public static void LogDump(
			LogBase log,
			bool testCondition,
			object obj,
			string prefix
			) {
			if (testCondition) {
				LogDump(log,obj,prefix);
			}
		}

		/// <remarks>Calls dump on the object and logs a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObject"><see cref="Common.Logging.Logs.LogBase">Log</see> method which is classifying the log entry</param>
		/// <param name="callingMethod">Method where the log entry occurs</param>
		/// <param name="testCondition">dump is logged when it is true</param>
		/// <param name="objectToDump">function logs the message provided by the dump method</param>
		public static void LogDump(
			LogBase log,
			bool testCondition,
			object callingObject,
			string callingMethod,
			object objectToDump
			) {
			// Dumps with calling-object context only when testCondition holds.
			if (testCondition) {
				LogDump(log,callingObject,callingMethod,objectToDump);
			}
		}

		/// <remarks>Calls dump on the object and logs a message if the test object is empty</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testObject">dump is logged when this object is null or empty</param>
		/// <param name="callingObject"><see cref="Common.Logging.Logs.LogBase">Log</see> method which is classifying the log entry</param>
		/// <param name="callingMethod">Method where the log entry occurs</param>
		/// <param name="objectToDump">function logs the message provided by the dump method</param>
		public static void LogDump(
			LogBase log,
			object testObject,
			object callingObject,
			string callingMethod,
			object objectToDump
			) {
			// Dumps only when testObject is empty.
			LogDump(log,EmptyObject(testObject),callingObject,callingMethod,objectToDump);
		}

		/// <remarks>Calls dump on the object and logs a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObject">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the log entry occurs</param>
		/// <param name="heading">A description of the collection of NameValuePair objects</param>
		/// <param name="values">A collection of NameValuePair objects; objects which are to be dumped, and each of which have a name associated with them</param>
		/// <remarks>This method will wrap it's output in a section and apply indentation to the output</remarks>
		public static void LogDump(
			LogBase log,
			object callingObject,
			string callingMethod,
			string heading,
			NameValuePair[] values
			) {
			// write a heading
			Log(log,callingObject,callingMethod,heading);
			// indent
			Indent(log);
			// check for null
			if (values != null) {
				// loop through the values array
				int nValsLength = values.Length;
				// The heading sits at the log's current level, each name one level in and each
				// value two levels in. Every Indent has its UnIndent on all paths, so the log ends
				// at its starting level.
				for (int i=0; i<nValsLength; i++) {
					// grab name value pair at i
					NameValuePair namValPair = values[i];
					// A null entry is reported by its index and the loop carries on.
					if (namValPair != null) {
						// pull out the name and the value
						string tmpName = namValPair.Name;
						object tmpVal = namValPair.Val;
						// log the name
						Log(log,callingObject,callingMethod,tmpName+":");
						// indent the value
						Indent(log);
						// log the val
						LogDump(log,callingObject,callingMethod,tmpVal);
						// unindent the value
						UnIndent(log);
					}
					else {
						Log(log,callingObject,callingMethod,"Value "+i+" is null");
					}
				}
			}
			else {
				Log(log,callingObject,callingMethod,"No values provided to dump");
			}
			// unindent
			UnIndent(log);
		}
		
		/// <remarks>Calls dump on the object and logs a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObject"><see cref="Common.Logging.Logs.LogBase">Log</see> method which is classifying the log entry</param>
		/// <param name="callingMethod">Method where the log entry occurs</param>
		/// <param name="objectToDump">function logs the message provided by the dump method</param>
		public static void LogDump(
			LogBase log,
			object callingObject,
			string callingMethod,
			object objectToDump
			) {
			// Always writes an entry; a null object appears as ": [null]".
			string dump = Dump(objectToDump);
			Log(new LogData(log,callingObject,callingMethod,dump));
		}

		/// <summary>Dumps the structure of an object.</summary>
		/// <param name="log">log</param>
		/// <param name="obj">obj</param>
		public static void LogDumpObjectStructure(
			LogBase log,
			object obj
			) {
			// No calling-object context is attached.
			LogDumpObjectStructure(log,null,null,obj);
		}

		/// <summary>Indents the :valString: for debug and log output.</summary>
		/// <param name="indentationString">indentationString</param>
		private static void Indent(ref string indentationString) {
			indentationString += INDENT_STRING;
		}

		/// <summary>UnIndents the :valString: for debug and log output.</summary>
		/// <param name="indentationString">indentationString</param>
		private static void UnIndent(ref string indentationString) {
			// Cuts INDENT_STRING.Length characters from the end without checking what they are. A
			// null string, or one shorter than one unit, is left as it is.
			if (indentationString != null) {
				int tmpValLen = indentationString.Length;
				int indentStringLength = INDENT_STRING.Length;
				if (tmpValLen>=indentStringLength) {
					indentationString = indentationString.Substring(0,tmpValLen-indentStringLength);
				}
			}
		}

		/// <summary>Dumps the structure of an object.</summary>
		/// <param name="log">log</param>
		/// <param name="callingObject">callingObject</param>
		/// <param name="callingMethod">callingMethod</param>
		/// <param name="obj">obj</param>
		public static void LogDumpObjectStructure(
			LogBase log,
			object callingObject,
			string callingMethod,
			object obj
			) {
			// The whole report is built in one string and written as a single entry.
			string tmpStr = "";
			string indentationString = "";
			if (obj!=null) {
				tmpStr = tmpStr + indentationString + "Dump of " + obj.ToString() + NL;
				// Indentation when object not null
				Indent(ref indentationString);

				System.Type objType = obj.GetType();
				string[] inheritanceTree = TypeHelper.GetInheritanceTree(objType);
				if (inheritanceTree != null) {
					tmpStr = tmpStr + indentationString + "Inheritance Tree:" + NL;
					Indent(ref indentationString);
					int numInheritanceElems = inheritanceTree.Length;
					// The inheritance tree is printed from the last array element back to the
					// first.
					for (int k=numInheritanceElems-1; k>=0; k--) {
						string tmpElem = inheritanceTree[k];
						tmpStr = tmpStr +indentationString+tmpElem + NL;
					}
					UnIndent(ref indentationString);
				}
				else {
					tmpStr = tmpStr + indentationString + "No inheritance tree available" + NL;
				}

				// GetProperties() and GetMethods() without binding flags list public members only,
				// inherited ones included. Property accessors also appear in the method list as
				// get_X and set_X.
				PropertyInfo[] properties = objType.GetProperties();
				int numProperties = properties.Length;
				if (numProperties>0) {
					tmpStr = tmpStr + indentationString + "Properties:" + NL;
					Indent(ref indentationString);
					for (int i=0; i<numProperties; i++) {
						PropertyInfo currProp = properties[i];
						if (currProp != null) {
							string currPropStr = "";
							// This tests the visibility of the property's type, not of the
							// property. A nested type is neither IsPublic nor IsNotPublic, so it
							// gets no word. A typical line reads "public [get/set] Int32 Count".
							if (currProp.PropertyType.IsPublic) {
								currPropStr+="public ";
							}
							else if (currProp.PropertyType.IsNotPublic) {
								currPropStr+="nonpublic ";
							}
							currPropStr+="[";
							bool anAccessor = false;
							if (currProp.CanRead) {
								currPropStr+="get";
								anAccessor = true;
							}
							if (currProp.CanWrite) {
								if (anAccessor)
									currPropStr+="/";
								currPropStr+="set";
							}
							currPropStr+="] ";
							// Type names are cut at the last dot, so "System.String" becomes
							// "String".
							currPropStr = currPropStr +
								StringHelper.SubStringAfterLastInstanceOf(currProp.PropertyType.ToString(),".") +
								" " + currProp.Name;
							tmpStr = tmpStr + indentationString +  currPropStr + NL;
						}
						else {
							tmpStr = tmpStr + indentationString + "No property at " + i +	 NL;
						}
					}
				}
				else {
					tmpStr = tmpStr + indentationString + "No Properties" + NL;
				}
				UnIndent(ref indentationString);

				MethodInfo[] methods = objType.GetMethods();
				int numMethods = methods.Length;
				if (numMethods>0) {
					tmpStr = tmpStr + indentationString + "Methods:" + NL;
					Indent(ref indentationString);
					for (int i=0; i<numMethods; i++) {
						MethodInfo currMethod = methods[i];
						if (currMethod != null) {
							string currMethodStr = "";
							if (currMethod.IsPrivate) {
								currMethodStr += "private ";
							}
							else if (currMethod.IsPublic) {
								currMethodStr += "public ";
							}
							// A typical line reads "public Boolean Equals(Object obj)".
							currMethodStr = currMethodStr+
								StringHelper.SubStringAfterLastInstanceOf(currMethod.ReturnType.ToString(),".")+" ";
							currMethodStr = currMethodStr + currMethod.Name + "(";
							ParameterInfo[] currMethodParams = currMethod.GetParameters();
							if (currMethodParams != null) {
								int currNumMethodParams = currMethodParams.Length;
								for (int j=0; j<currNumMethodParams; j++) {
									if (j>0) currMethodStr += ", ";
									ParameterInfo currMethodParam = currMethodParams[j];
									if (currMethodParam != null) {
										currMethodStr = currMethodStr +
											StringHelper.SubStringAfterLastInstanceOf(currMethodParam.ParameterType.ToString(),".")+" ";
										currMethodStr += currMethodParam.Name;
									}
									else {
										currMethodStr += "<unknown>";
									}
								}
							}
							currMethodStr += ")";
							tmpStr = tmpStr + indentationString + currMethodStr +	 NL;
						}
						else {
							tmpStr = tmpStr + indentationString + "No method at " + i + NL;
						}
					}
				}
				else {
					tmpStr = tmpStr + indentationString + "No Methods" + NL;
				}
				UnIndent(ref indentationString);

				UnIndent(ref indentationString);
			}
			else {
				tmpStr = tmpStr + indentationString + "Dumped Object is [null]" + NL;
			}
			// A null object still produces one entry, "Dumped Object is [null]".
			Log(new LogData(log,callingObject,callingMethod,tmpStr));
		}

		/// <summary>
		/// Dumps the structure of an object if a test condition is true.
		/// </summary>
		/// <param name="log">log</param>
		/// <param name="testCondition">testCondition</param>
		/// <param name="obj">obj</param>
		public static void LogDumpObjectStructure(
			LogBase log,
			bool testCondition,
			object obj
			) {
			if (testCondition) {
				LogDumpObjectStructure(log,obj);
			}
		}
		#endregion Dump a dumpable object 
		#region ***** Method name logging *****************************

		/// <remarks>Log a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="methodName">Method where the log entry occurs</param>
		/// <param name="msg">message to log</param>
		/// <param name="severity">the severity of the log data (normal, important, etc.)</param>
		public static void Log(
			LogBase log,
			object callingObj,
			string methodName,
			string msg,
			Severity severity
			) {
			Log(new LogData(log,callingObj,methodName,msg,severity));
		}
		
		/// <remarks>Logs the data associated with an Exception.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="methodName">Method where the log entry occurs</param>
		/// <param name="msg">The exception message</param>
		/// <param name="parenthesizedString">A comment which is appended to the message in parentheses</param>
		/// <param name="multilineComment">A comment which can further explain the exception</param>
		public static void Log(
			LogBase log,
			object callingObj,
			string methodName,
			string msg,
			string parenthesizedString,
			string multilineComment
			) {
			// msg "Load failed" with "retry 2" gives "Load failed (retry 2)". The multi-line
			// comment is written as a separate entry, without calling-object context.
			if (parenthesizedString!=null) {
				msg = msg+" ("+parenthesizedString+")";
			}
			Log(new LogData(log,callingObj,methodName,msg,Severity.NORMAL));
			if (multilineComment!=null) {
				Log(log,multilineComment);
			}
		}

		/// <remarks>Log a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="methodName">Method where the log entry occurs</param>
		/// <param name="msg">message to log</param>
		public static void Log(
			LogBase log,
			object callingObj,
			string methodName,
			string msg
			) {
			// Called with an object as callingObj. A string caller name binds to the
			// callingObjName overload instead.
			Log(new LogData(log,callingObj,methodName,msg,Severity.NORMAL));
		}

		/// <remarks>Log a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <remarks>This method will log a message if the testObj is an empty object</remarks>
		/// <param name="testObj">message is logged when this object is empty</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="methodName">Method where the log entry occurs</param>
		/// <param name="msg">message to log</param>
		/// <param name="severity">the severity of the log data (normal, important, etc.)</param>
		public static void Log(
			LogBase log,
			object testObj,
			object callingObj,
			string methodName,
			string msg,
			Severity severity
			) {
			// The message is written only when testObj is empty.
			if (EmptyObject(testObj)) {
				Log(new LogData(log,callingObj,methodName,msg,severity));
			}
		}

		/// <remarks>Log a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <remarks>This method will log a message if the testObj is an empty object</remarks>
		/// <param name="testObj">message is logged when this object is empty</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="methodName">Method where the log entry occurs</param>
		/// <param name="msg">message to log</param>
		public static void Log(
			LogBase log,
			object testObj,
			object callingObj,
			string methodName,
			string msg
			) {
			if (EmptyObject(testObj)) {
				// Unlike the sibling overload, no severity is passed to LogData here.
				Log(new LogData(log,callingObj,methodName,msg));
			}
		}

		/// <remarks>Log a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testCondition">message is logged when testCondition is true</param>
		/// <param name="testObject">message is logged when this object is empty</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the log entry occurs</param>
		/// <param name="msg">message to log</param>
		/// <param name="severity">the severity of the log data (normal, important, etc.)</param>
		public static void Log(
			LogBase log,
			bool testCondition,
			object testObject,
			object callingObj,
			string callingMethod,
			string msg,
			Severity severity
			) {
			// Both must hold: the condition is true and testObject is empty.
			if (testCondition && EmptyObject(testObject)) {
				Log(new LogData(log,callingObj,callingMethod,msg,severity));
			}
		}

		/// <remarks>Log a message</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testCondition">message is logged when testCondition is true</param>
		/// <param name="testObject">message is logged when this object is empty</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the log entry occurs</param>
		/// <param name="msg">message to log</param>
		public static void Log(
			LogBase log,
			bool testCondition,
			object testObject,
			object callingObj,
			string callingMethod,
			string msg
			) {
			if (testCondition && EmptyObject(testObject)) {
				Log(new LogData(log,callingObj,callingMethod,msg,Severity.NORMAL));
			}
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogExceptionError(
			LogBase log,
			Exception e
			) {
			// log a clean list of exceptions
			Log(log,ExceptionHelper.GetUsefulDescription(e));

			// log the original exception message
			Log(new LogData(log,e));
		}
		
		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs the exception and re-throws it</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogExceptionErrorAndRethrow(
			LogBase log,
			Exception e
			) {
			// log the original exception message
			Log(new LogData(log,e));

			// re-throw the exception
			throw e;
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions and re-throws the exception</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogExceptionErrorAndRethrow(
			LogBase log,
			object callingObj,
			string functionName,
			Exception e
			) {
			// Logs through LogExceptionError, then throws the same exception object again.
			LogExceptionError(log,callingObj,functionName,e);

			// re-throw the exception
			throw e;
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogExceptionError(
			LogBase log,
			object callingObj,
			string functionName,
			Exception e
			) {
			// log a clean list of exceptions
			Log(log,callingObj,functionName,ExceptionHelper.GetUsefulDescription(e));
		}
		
		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObjName">The name of the object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogExceptionError(
			LogBase log,
			string callingObjName,
			string functionName,
			Exception e
			) {
			// log a clean list of exceptions
			Log(log,callingObjName,functionName,ExceptionHelper.GetUsefulDescription(e));
		}
		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs an abbreviated list of exceptions.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogAbbreviatedExceptionError(
			LogBase log,
			Exception e
			) {
			// log an abbreviated list of exceptions
			Log(log,ExceptionHelper.GetUsefulAbbreviatedDescription(e));
		}
		
		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs an abbreviated list of exceptions and re-throws the exception</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogAbbreviatedExceptionErrorAndRethrow(
			LogBase log,
			Exception e
			) {
			// log an abbreviated list of exceptions
			Log(log,ExceptionHelper.GetUsefulAbbreviatedDescription(e));

			// re-throw the exception
			throw e;
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs an abbreviated list of exceptions and re-throws the exception</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="multilineComment">A comment which can further explain the exception</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogAbbreviatedExceptionErrorAndRethrow(
			LogBase log,
			object callingObj,
			string functionName,
			string multilineComment,
			Exception e
			) {
			// No parenthesized text is added.
			LogAbbreviatedExceptionErrorAndRethrow(log,callingObj,functionName,null,multilineComment,e);
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs an abbreviated list of exceptions and re-throws the exception</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="parenthesizedString">A comment which can further explain the exception - in parentheses as opposed to a delimited field</param>
		/// <param name="multilineComment">A comment which can further explain the exception - in a multiline form</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogAbbreviatedExceptionErrorAndRethrow(
			LogBase log,
			object callingObj,
			string functionName,
			string parenthesizedString,
			string multilineComment,
			Exception e
			) {
			// Layout: the heading, then one level in the optional comment followed by a blank
			// line, then the abbreviated exception description.
			string msg = "An exception occurred";
			if (parenthesizedString!=null) {
				msg = msg+" ("+parenthesizedString+")";
			}
			Log(log,callingObj,functionName,msg);
			// log must be non-null here, since Indent dereferences it.
			Indent(log);
			if (multilineComment!=null) {
				Log(log,multilineComment);
				LogNL(log);
			}
			Log(log,ExceptionHelper.GetUsefulAbbreviatedDescription(e));
			// The indent is undone before the throw, so the log is back at its starting level when
			// the exception leaves.
			UnIndent(log);

			// re-throw the exception
			throw e;
		}
		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs an abbreviated list of exceptions and re-throws the exception</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogAbbreviatedExceptionErrorAndRethrow(
			LogBase log,
			object callingObj,
			string functionName,
			Exception e
			) {
			// Neither parenthesized text nor a comment.
			LogAbbreviatedExceptionErrorAndRethrow(log,callingObj,functionName,null,null,e);
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs an abbreviated list of exceptions and re-throws the exception</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObjName">The name of the object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogAbbreviatedExceptionErrorAndRetrow(
			LogBase log,
			string callingObjName,
			string functionName,
			Exception e
			) {
			// Logs the abbreviated description under the caller's name and method, then throws the
			// exception again.
			Log(log,callingObjName,functionName,ExceptionHelper.GetUsefulAbbreviatedDescription(e));
			
			// re-throw the exception
			throw e;
		}
		
		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs an abbreviated list of exceptions.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogAbbreviatedExceptionError(
			LogBase log,
			object callingObj,
			string functionName,
			Exception e
			) {
			// log a clean list of exceptions
			Log(log,callingObj,functionName,ExceptionHelper.GetUsefulAbbreviatedDescription(e));
		}
		
		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs an abbreviated list of exceptions.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObjName">The name of the object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogAbbreviatedExceptionError(
			LogBase log,
			string callingObjName,
			string functionName,
			Exception e
			) {
			// log a clean list of exceptions
			Log(log,callingObjName,functionName,ExceptionHelper.GetUsefulAbbreviatedDescription(e));
		}

		/// <remarks>Log method names and the function name - useful for future debugging.</remarks>
		/// <param name="log">The log which the message will be retained by</param>
		/// <param name="callingObjName">Intended audience of log data</param>
		/// <param name="functionName">Method where the err occurs</param>
		/// <param name="message">The error message</param>
		public static void Log(
			LogBase log,
			string callingObjName,
			string functionName,
			string message
			) {
			// A string caller name binds here rather than to the object overload.
			Log(new LogData(log,callingObjName,functionName,message,Severity.NORMAL));
		}
		
		/// <remarks>Logs that a function isn't yet implemented.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		public static void LogNotImplemented(
			LogBase log,
			object callingObj,
			string functionName
			) {
			Log(log,callingObj,functionName,"Function not yet implemented");
		}
		
		/// <remarks>Logs that a function isn't yet implemented.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		public static void LogNotImplemented(
			LogBase log,
			string callingObj,
			string functionName
			) {
			Log(log,callingObj,functionName,"Function not yet implemented");
		}

		/// <remarks>Logs that a function isn't yet implemented.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		public static void LogNotImplemented(
			LogBase log,
			object callingObj,
			string functionName,
			string comment
			) {
			// A null comment leaves the text ending in ": ".
			Log(log,callingObj,functionName,"Function not yet implemented: "+comment);
		}
		
		/// <remarks>Logs that a function isn't yet implemented.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		public static void LogNotImplemented(
			LogBase log,
			string callingObj,
			string functionName,
			string comment
			) {
			Log(log,callingObj,functionName,"Function not yet implemented: "+comment);
		}

		/// <remarks>Logs that a function isn't yet implemented at the level of quality you would like.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		public static void LogNeedSomethingBetter(
			LogBase log,
			object callingObj,
			string functionName
			) {
			Log(log,callingObj,functionName,"Function not yet implemented in its final state");
		}
		
		/// <remarks>Logs that a function isn't yet implemented at the level of quality you would like.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		public static void LogNeedSomethingBetter(
			LogBase log,
			string callingObj,
			string functionName
			) {
			Log(log,callingObj,functionName,"Function not yet implemented in its final state");
		}

		/// <remarks>Logs that a function isn't yet implemented at the level of quality you would like.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		public static void LogNeedSomethingBetter(
			LogBase log,
			object callingObj,
			string functionName,
			string comment
			) {
			Log(log,callingObj,functionName,"Function not yet implemented in its final state: "+comment);
		}
		/// <remarks>Logs that a function isn't yet implemented at the level of quality you would like.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		public static void LogNeedSomethingBetter(
			LogBase log,
			string callingObj,
			string functionName,
			string comment
			) {
			Log(log,callingObj,functionName,"Function not yet implemented in its final state: "+comment);
		}

		/// <remarks>Logs a message when the test value is true.</remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testValue">The message is logged when this value is true</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="methodName">Method where the log entry occurs</param>
		/// <param name="msg">message to log</param>
		public static void Log(
			LogBase log,
			bool testValue,
			object callingObj,
			string methodName,
			string msg
			) {
			// Writes only when testValue is true; the calling object and method are kept.
			if (testValue) {
				Log(log,callingObj,methodName,msg);
			}
		}
		#endregion Method name logging 
		#region ***** Logging / misc functions ************************
		/// <remarks>log a message if its actually desired to log.</remarks>
		/// <param name="log">The Log object which the data will be written to</param>
		/// <param name="testCondition">bool value which determines whether this error will be logged</param>
		/// <param name="testObject">object to test for null ==> error will show if this object is null</param>
		/// <param name="msg">logged error message</param>
		/// <param name="severity">severity associated with the logged data (normal, important, etc.)</param>
		public static void Log(
			LogBase log,
			bool testCondition,
			object testObject,
			string msg,
			Severity severity
			) {
			// Both the condition and the emptiness of testObject must hold. A call shaped (log,
			// bool, obj, msg) lands here rather than on the method-name overloads, because the
			// exact bool match wins.
			if (testCondition && EmptyObject(testObject)) {
				Log(log,msg,severity);
			}
		}
		
		/// <remarks>log a message if its actually desired to log.</remarks>
		/// <param name="log">The Log object which the data will be written to</param>
		/// <param name="testCondition">bool value which determines whether this error will be logged</param>
		/// <param name="testObject">object to test for null ==> error will show if this object is null</param>
		/// <param name="msg">logged error message</param>
		public static void Log(
			LogBase log,
			bool testCondition,
			object testObject,
			string msg
			) {
			// NORMAL severity.
			Log(log,testCondition,testObject,msg,Severity.NORMAL);
		}
		#endregion Logging / misc functions 
		#region ***** Indentation and UnIndentation methods *****************************

		/// <remarks>Indents the output of all formatters in a Log.</remarks>
		/// <param name="log">log whose output will have an indentation added</param>
		/// <returns>null if no indentation index occurs</returns>
		public static IndentationIndex Indent(
			LogBase log
			) {
			// Applies one indent to every formatter of the log; log must be non-null. Null
			// formatters are skipped. The index returned comes from the last non-null formatter,
			// or is null when there is none.
			IndentationIndex retIndIndex = null;
			int nLogFormatters = log.NumOfFormatters();
			for (int i=0; i<nLogFormatters; i++) {
				ILogFormatter indentedFormatter = log.GetFormatterAt(i);
				if (indentedFormatter!=null) {
					retIndIndex = indentedFormatter.Indent();
				}
			}
			return retIndIndex;
		}

		/// <remarks>Removes an indentation from the output of all formatters in a Log.</remarks>
		/// <param name="log">log whose output will have an indentation removed</param>
		/// <returns>null if no indentation index occurs</returns>
		public static IndentationIndex UnIndent(
			LogBase log
			) {
			// Mirror of Indent: one level is removed from every formatter, with the same return
			// rule.
			IndentationIndex retIndIndex = null;
			int nLogFormatters = log.NumOfFormatters();
			for (int i=0; i<nLogFormatters; i++) {
				ILogFormatter indentedFormatter = log.GetFormatterAt(i);
				if (indentedFormatter!=null) {
					retIndIndex = indentedFormatter.UnIndent();
				}
			}
			return retIndIndex;
		}

		/// <remarks>Indents the output of all formatters in a Log (based on a condition). </remarks>
		/// <param name="log">log whose output will have an indentation added</param>
		/// <param name="testCondition">whether the indentation will occur</param>
		/// <returns>null if no indentation index occurs</returns>
		public static IndentationIndex Indent(
			LogBase log,
			bool testCondition
			) {
			IndentationIndex retIndIndex = null;
			// With a false condition nothing changes and null is returned.
			if (testCondition) {
				retIndIndex = Indent(log);
			}
			return retIndIndex;
		}
		
		/// <remarks>Indents the output of all formatters in a Log (based on a condition). </remarks>
		/// <param name="log">log whose output will have an indentation added, and whose indentation will be removed</param>
		/// <param name="testObject">whether an indentation will occur</param>
		/// <returns>null if no indentation index occurs</returns>
		public static IndentationIndex Indent(
			LogBase log,
			object testObject
			) {
			IndentationIndex retIndIndex = null;
			// Indents only when testObject is empty, matching the emptiness test of the logging
			// overloads.
			if (EmptyObject(testObject)) {
				retIndIndex = Indent(log);
			}
			return retIndIndex;
		}

		/// <remarks>Indents the output of all formatters in a Log (based on a condition). </remarks>
		/// <param name="log">log whose output will have an indentation added, and whose indentation will be removed</param>
		/// <param name="testCondition">whether the indentation will be removed</param>
		/// <returns>null if no indentation index occurs</returns>
		public static IndentationIndex UnIndent(
			LogBase log,
			bool testCondition
			) {
			IndentationIndex retIndIndex = null;
			if (testCondition) {
				retIndIndex = UnIndent(log);
			}
			return retIndIndex;
		}

		/// <remarks>Indents the output of all formatters in a Log (based on a condition). </remarks>
		/// <param name="log">log whose output will have an indentation added, and whose indentation will be removed</param>
		/// <param name="testObject">whether an indentation will be removed</param>
		/// <returns>null if no indentation index occurs</returns>
		public static IndentationIndex UnIndent(
			LogBase log,
			object testObject
			) {
			IndentationIndex retIndIndex = null;
			// Unindents only when testObject is empty, so it pairs with the Indent overload given
			// the same object.
			if (EmptyObject(testObject)) {
				retIndIndex = UnIndent(log);
			}
			return retIndIndex;
		}

		/// <remarks>Resets all variables of the output widgets associated with calling object.  This is useful when the same output widgets are used in many places, but only need to be outfitted with dump format once. </remarks>
		/// <param name="log">log whose output widgets will be reset.  In order for a new format to be applied to the next log entry, the log entries contained in a formatter must be released and new properties are applied to the output.</param>
		public static void ResetOutputs(
			LogBase log
			) {
			// log must not be null.
			log.ResetFormatterOutputs();
		}
		
		/// <remarks>Resets all variables of the output widgets associated with calling object.  This is useful when the same output widgets are used in many places, but only need to be outfitted with dump format once (based on a test condition).</remarks>
		/// <param name="log">log whose output widgets will be reset.  In order for a new format to be applied to the next log entry, the log entries contained in a formatter must be released and new properties are applied to the output.</param>
		/// <param name="testCondition">will output widgets be reset</param>
		public static void ResetOutputs(
			LogBase log,
			bool testCondition
			) {
			if (testCondition) {
				ResetOutputs(log);
			}
		}
		#endregion Indentation and UnIndentation 
		#endregion Logging With LogBase
		#region ***** Log Dumping *********************************
		
		/// <summary>Dumps an object</summary>
		/// <param name="obj">object being dumped</param>
		/// <param name="indent">indenter - class which helps with indenting</param>
		/// <returns>string of the dump.</returns>
		public static string Dump(
			object obj,
			Indentation indent
			) {
			// The object comes first here but the indenter first in the three-argument form. The
			// prefix is empty.
			return Dump(indent,obj,"");
		}
		
		/// <summary>Dumps an object</summary>
		/// <param name="obj">object being dumped</param>
		/// <returns>string of the dump.</returns>
		public static string Dump(
			object obj
			) {
			// A fresh Indentation starts each dump at the base level, independent of earlier
			// dumps.
			return Dump(
				new Indentation(),
				obj,
				""
				);
		}
		
		/// <summary>Dumps an object</summary>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string Dump(
			object obj,
			string prefix
			) {
			return Dump(
				new Indentation(),
				obj,
				prefix
				);
		}
				
		/// <summary>Dumps an object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objectToDump">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string Dump(
			Indentation indenter,
			object objectToDump,
			string prefix
			) {
			// Dispatch point for every dump. It uses the first m_table entry that accepts the
			// object and falls back to DumpObject. Value types arrive boxed, so null here means a
			// null reference. A null prints the prefix and "[null]", e.g. "Row: [null]".
			string ret = null;
			if (objectToDump!=null) {
				// See if the object uses a specific dumping method
				Dumper dump = GetDumper(objectToDump);
				if (dump != null) {
					ret = dump.GetDumper()(indenter,objectToDump,prefix);
				}
				else {
					// if not, then do generic
					ret = DumpObject(indenter,objectToDump,prefix);
				}
			}
			else {
				ret = indenter.IndentString() + prefix + ": [null]" + NL;
			}
			return ret;
		}

		/// <summary>Dumps an object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objectToDump">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpObject(
			Indentation indenter,
			object objectToDump,
			string prefix
			) {
			// Generic form: indentation, "prefix: " when a prefix is given, the full class name,
			// then a line break.
			return BasicDumpWithName(indenter,objectToDump,prefix)+NL;
		}

		/// <summary>Dumps an object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objectToDump">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		protected static string DumpObjectArray(
			Indentation indenter,
			object objectToDump,
			string prefix
			) {
			// The class name and the element count share the first line. Each element follows one
			// level deeper under an "[i]" label and goes through Dump, so it picks its own dumper.
			// Indent and UnIndent are paired, so the indenter leaves at its entry level.
			string ret = BasicDumpWithName(indenter,objectToDump,prefix);
			indenter.Indent();
			if (objectToDump != null) {
				object[] objArray = (object[]) objectToDump;
				int objArrayLength = objArray.Length;
				ret += indenter.IndentString()+objArrayLength+" Object(s): "+NL;
				indenter.Indent();
				for (int i=0; i<objArrayLength; i++) {
					ret += Dump(indenter,objArray[i],"["+i+"]");
				}
				indenter.UnIndent();
			}
			else {
				// Reached only by a direct call; Dump handles null before dispatch.
				ret += "[null]" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps an object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objectToDump">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		protected static string DumpArray(
			Indentation indenter,
			object objectToDump,
			string prefix
			) {
			// GetValue boxes each element, so an int[] is dumped item by item through DumpInt.
			string ret = BasicDumpWithName(indenter,objectToDump,prefix);
			indenter.Indent();
			if (objectToDump != null) {
				System.Array objArray = (System.Array) objectToDump;
				int objArrayLength = objArray.Length;
				ret += ": "+objArrayLength+" Object(s): "+NL;
				indenter.Indent();
				for (int i=0; i<objArrayLength; i++) {
					ret += Dump(indenter,objArray.GetValue(i),"["+i+"]");
				}
				indenter.UnIndent();
			}
			else {
				ret += "[null]" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps an object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objectToDump">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		protected static string DumpStringArray(
			Indentation indenter,
			object objectToDump,
			string prefix
			) {
			// No type name is written, only the prefix. Each element becomes a DumpString line
			// labeled "[i]", and a null element shows as "[i]: [null]".
			string ret = BasicDumpWithoutName(indenter,prefix);
			if (objectToDump != null) {
				ret += NL;
				string[] objArray = (string[]) objectToDump;
				int objArrayLength = objArray.Length;
				indenter.Indent();
				for (int i=0; i<objArrayLength; i++) {
					ret += Dump(indenter,objArray[i],"["+i+"]");
				}
				indenter.UnIndent();
			}
			else {
				ret += "[null]" + NL;
			}
			return ret;
		}
		
		/// <summary>
		/// Dumps string objects.
		/// </summary>
		/// <remarks>If the string is 
		/// multiline, we log the NL's as indented NLs - this makes reading the log @ a later
		/// time easier.</remarks>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpString(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Three shapes: "prefix: text", "prefix: <empty string>", or "prefix: (MultiLine
			// String)" with each line one level deeper. Whitespace-only text counts as non-empty.
			string ret = BasicDumpWithoutName(indenter,prefix);
			if (obj != null) {
				string tmpObjStr = (string) obj;
				if (!EmptyString(tmpObjStr)) {
					if (StringHelper.IsMultiLineString(tmpObjStr)) {
						ret += "(MultiLine String)" + NL;
						indenter.Indent();
						string[] tmpLines = StringHelper.LinesFromString(tmpObjStr);
						int numTmpLines = tmpLines.Length;
						for (int i=0; i<numTmpLines; i++) {
							string tmpStrLine = tmpLines[i];
							ret += indenter.IndentString() + tmpStrLine + NL;
						}
						indenter.UnIndent();
					}
					else {
						ret += tmpObjStr + NL;
					}
				}
				else {
					ret += "<empty string>" + NL;
				}
			}
			else {
				ret += "[null]" + NL;
			}
			return ret;
		}

		/// <summary>
		/// Dumps color objects.
		/// </summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpColor(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			if (obj != null) {
				// Color.ToString gives forms such as "Color [Red]".
				ret += obj.ToString() + NL;
			}
			else {
				ret += "[null]" + NL;
			}
			return ret;
		}
		
		/// <summary>Dump the time span object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpTimeSpan(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			if (obj != null) {
				indenter.Indent();
				// Shows the components, not totals: 90 minutes prints "0 days, 1 hours, 30
				// minutes, 0 seconds, 0 ms".
				TimeSpan time = (TimeSpan) obj;
				ret += indenter.IndentString();
				ret += time.Days + " days, ";
				ret += time.Hours + " hours, ";
				ret += time.Minutes + " minutes, ";
				ret += time.Seconds + " seconds, ";
				ret += time.Milliseconds + " ms";
				ret += NL;
				indenter.UnIndent();
			}
			else {
				// A boxed TimeSpan is never null, so this branch is reached only by a direct call
				// with null.
				ret += "[null] TimeSpan" + NL;
			}
			return ret;
		}
		
		/// <summary>Dump an object which implements the IDumpInterface.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpIDumpInterface(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Formatting is left entirely to the object's own Dump. For null, the prefix is
			// printed only when non-null, so an empty prefix still yields ": [null]".
			string ret = "";
			if (obj != null) {
				IDumpInterface iff = (IDumpInterface) obj;
				ret = ret + iff.Dump(indenter,prefix);
			}
			else {
				if (prefix!=null) {
					ret = ret + indenter.IndentString();
					ret = ret + prefix + ": ";
				}
				ret = ret + "[null]" + NL;
			}
			return ret;
		}
		
		/// <summary>Dump an object which inherits BaseClass.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpBaseClass(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Same contract as DumpIDumpInterface, for BaseClass descendants.
			string ret = "";
			if (obj != null) {
				BaseClass bc = (BaseClass) obj;
				ret = ret + bc.Dump(indenter,prefix);
			}
			else {
				if (prefix!=null) {
					ret = ret + indenter.IndentString();
					ret = ret + prefix + ": ";
				}
				ret = ret + "[null]" + NL;
			}
			return ret;
		}

		/// <summary>Dump an object which inherits BaseCollectionBase.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpBaseCollectionBase(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Same contract as DumpIDumpInterface, for BaseCollectionBase descendants.
			string ret = "";
			if (obj != null) {
				BaseCollectionBase bcb = (BaseCollectionBase) obj;
				ret = ret + bcb.Dump(indenter,prefix);
			}
			else {
				if (prefix!=null) {
					ret = ret + indenter.IndentString();
					ret = ret + prefix + ": ";
				}
				ret = ret + "[null]" + NL;
			}
			return ret;
		}

		/// <summary>Dumps an object with an IEnumerable</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objs">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpIEnumerable(
			Indentation indenter,
			object objs,
			string prefix
			) {
			// Elements are dumped unlabeled, in enumeration order, each through the table. The
			// enumerable is walked exactly once, so a one-shot sequence is consumed. A collection
			// that yields nothing prints "Empty collection".
			string ret = BasicDumpWithName(indenter,objs,prefix) + NL;
			if (objs != null) {
				IEnumerable enumerableObjects = (IEnumerable) objs;
				IEnumerator enumerator = enumerableObjects.GetEnumerator();
				if (enumerator != null) {
					bool atLeastOneDumped = false;
					while (enumerator.MoveNext()) {
						ret = ret + Dump(enumerator.Current,indenter);
						atLeastOneDumped = true;
					}
					if (!atLeastOneDumped) {
						ret = ret + indenter.IndentString() + "Empty collection" + NL;
					}
					indenter.UnIndent();
					indenter.UnIndent();
				}
				else {
					// A null enumerator is reported like a null collection.
					ret = ret + indenter.IndentString() + "[null] collection of objects" + NL;
				}
			}
			else {
				ret = ret + indenter.IndentString() + "[null] collection of objects" + NL;
			}
			return ret;
		}

		/// <summary>Dump an object which is a SqlParameterCollection</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objs">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpSqlParameterCollection(
			Indentation indenter,
			object objs,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,objs,prefix) + NL;
			if (objs != null) {
				IEnumerable enumerableObjects = (IEnumerable) objs;
				// Each parameter goes through Dump and is formatted by the entry its runtime type
				// selects.
				IEnumerator enumerator = enumerableObjects.GetEnumerator();
				if (enumerator != null) {
					indenter.Indent();
					bool atLeastOneDumped = false;
					while (enumerator.MoveNext()) {
						ret = ret + Dump(enumerator.Current,indenter);
						atLeastOneDumped = true;
					}
					if (!atLeastOneDumped) {
						ret = ret + indenter.IndentString() + "Empty collection" + NL;
					}
					indenter.UnIndent();
					indenter.UnIndent();
				}
				else {
					ret = ret + indenter.IndentString() + "[null] collection of objects" + NL;
				}
			}
			else {
				ret = ret + indenter.IndentString() + "[null] collection of objects" + NL;
			}
			return ret;
		}
		
		/// <summary>
		/// Dump an object without a name
		/// </summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		protected static string BasicDumpWithoutName(
			Indentation indenter,
			string prefix
			) {
			// A null or empty prefix leaves just the indentation; otherwise "Name" becomes "Name:
			// ".
			string ret = indenter.IndentString();
			if (prefix != null && prefix !="") {
				ret+=prefix+": ";
			}
			return ret;
		}
		
		/// <summary>
		/// Dump an object with a name
		/// </summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">obj whose class name will be printed</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string BasicDumpWithName(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// No trailing line break is added; each caller adds its own. Example: "Columns:
			// System.Data.DataColumnCollection".
			string ret = BasicDumpWithoutName(indenter,prefix);
			if (obj != null) {
				ret+=ClassName(obj);
			}
			else {
				ret+="[null]";
			}
			return ret;
		}
		
		/// <summary>Dump an int object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpInt(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			// Unboxing needs a boxed int exactly; a boxed long or short throws
			// InvalidCastException.
			int tmpInt = (int) obj;
			ret = ret+tmpInt.ToString()+NL;
			return ret;
		}
		
		/// <summary>Dump a decimal object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpDecimal(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			// Unboxing needs a boxed decimal exactly.
			decimal tmpDecimal = (decimal) obj;
			ret = ret+tmpDecimal.ToString()+NL;
			return ret;
		}
		
		/// <summary>Dump a boolean object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpBool(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			bool tmpBool = (bool) obj;
			// Prints "True" or "False".
			ret = ret+tmpBool.ToString()+NL;
			return ret;
		}

		/// <summary>Dumps a date/time object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpDateTime(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			DateTime tmpDtm = (DateTime) obj;
			// Long date and long time in the current culture. Milliseconds and time zone are not
			// shown.
			ret = ret+tmpDtm.ToLongDateString()+" "+tmpDtm.ToLongTimeString()+NL;
			return ret;
		}

		/// <summary>Dumps a guid object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpGuid(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			Guid tmpGuid = (Guid) obj;
			// Default "D" format: 32 hex digits in hyphen-separated groups.
			ret = ret+tmpGuid.ToString()+NL;
			return ret;
		}
		
		/// <summary>Dump an xmldocument.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="xml">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpXmlDocument(
			Indentation indenter,
			object xml,
			string prefix
			) {
			// Layout: the class name line, then "InnerXml:" one level in, then the cleaned XML
			// text two levels in.
			string ret = BasicDumpWithName(indenter,xml,prefix) + NL;
			if (indenter!=null) {
				if (xml != null) {
					XmlDocument xmlDoc = (XmlDocument) xml;
					XmlDocumentHelper.GetCleanedUpXmlText(xmlDoc);
					indenter.Indent();
					ret = ret + indenter.IndentString() + "InnerXml: " + NL;
					indenter.Indent();
					ret = ret + GetIndentedString(
						XmlDocumentHelper.GetCleanedUpXmlText(xmlDoc)
						,indenter
						)
						+ NL;
					indenter.UnIndent();
					indenter.UnIndent();
				}
				else {
					ret = ret + "[null]" + NL;
				}
			}
			return ret;
		}

		/// <summary>Dump a multiline string with indentation.</summary>
		/// <param name="multiLineString">multiLineString</param>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <returns>string of the dump.</returns>
		protected static string GetIndentedString(
			string multiLineString,
			Indentation indenter
			) {
			// Prefixes each line with the current indentation. Lines are joined with NL, and a
			// final NL is added only when the input itself ended with NL: "a" NL "b" at indent "
			// " gives "  a" NL "  b". Null input, or input with no lines, returns null.
			string retString = null;
			if (multiLineString != null) {
				string[] strArray = StringHelper.LinesFromString(multiLineString);
				int strArrayLength = strArray.Length;
				for (int i=0; i<strArrayLength; i++) {
					retString+=indenter.IndentString();
					retString+=strArray[i];
					if (i<strArrayLength-1 ||
						StringHelper.EndingMatches(multiLineString,NL)
						) {
						retString+=NL;
					}
				}
			}
			return retString;
		}
		
		/// <summary>Dump an xml element.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="element">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpXmlElement(
			Indentation indenter,
			object element,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,element,prefix);
			if (indenter!=null) {
				if (element != null) {
					XmlElement xmlElem = (XmlElement) element;
					indenter.Indent();
					ret = ret + indenter.IndentString() + "InnerXml: " + NL;
					indenter.Indent();
					// The text is the element's OuterXml, so its own start and end tags are
					// included.
					ret = ret + GetIndentedString(
						XmlDocumentHelper.GetCleanedUpXmlText(xmlElem.OuterXml)
						,indenter
						)
						+ NL;
					indenter.UnIndent();
					indenter.UnIndent();
				}
				else {
					ret = ret + "[null]" + NL;
				}
			}
			return ret;
		}

		/// <summary>Dumps a dataset object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpDataSet(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				DataSet dataSet = (DataSet) obj;
				// GetXml gives the data as XML without the schema, so the whole set ends up in one
				// string.
				ret += DumpString(indenter,dataSet.GetXml(),"XML");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataSet" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a datatable object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpDataTable(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Rows are counted, not dumped.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				DataTable dataTable = (DataTable) obj;

				// Each value goes through Dump and is formatted by the dumper its runtime type
				// selects.
				ret += Dump(indenter,dataTable.CaseSensitive,"CaseSensitive");
				ret += Dump(indenter,dataTable.ChildRelations,"ChildRelations");
				ret += Dump(indenter,dataTable.Columns,"Columns");
				ret += Dump(indenter,dataTable.Constraints,"Constraints");
				// Only the short class name is written, so the owning DataSet's content is not
				// pulled into the table dump.
				ret += Dump(indenter,ShortClassName(dataTable.Container),"Container");
				ret += Dump(indenter,ShortClassName(dataTable.DataSet),"DataSet");
				ret += Dump(indenter,dataTable.DefaultView,"DefaultView");
				ret += Dump(indenter,dataTable.DesignMode,"DesignMode");
				ret += Dump(indenter,dataTable.DisplayExpression,"DisplayExpresion");
				ret += Dump(indenter,dataTable.ExtendedProperties,"ExtendedProperties");
				ret += Dump(indenter,dataTable.HasErrors,"HasErrors");
				ret += Dump(indenter,dataTable.Locale,"Locale");
				ret += Dump(indenter,dataTable.MinimumCapacity,"MinimumCapacity");
				ret += Dump(indenter,dataTable.Namespace,"Namespace");
				ret += Dump(indenter,dataTable.ParentRelations,"ParentRelations");
				ret += Dump(indenter,dataTable.Prefix,"Prefix");
				ret += Dump(indenter,dataTable.PrimaryKey,"PrimaryKey");
				if (dataTable.Rows != null) {
					ret += Dump(indenter,dataTable.Rows.Count,"Row Count");
				}
				else {
					// A null Rows collection reports 0.
					ret += Dump(indenter,0,"Row Count");
				}
				ret += Dump(indenter,dataTable.Site,"Site");
				ret += Dump(indenter,dataTable.TableName,"TableName");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataSet" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a DataRowChangeEventArgs object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpDataRowChangeEventArgs(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				DataRowChangeEventArgs eventArgs = (DataRowChangeEventArgs) obj;

				// Enum values are turned into text first, so DumpString shows the member name,
				// e.g. "Add".
				ret += Dump(indenter,eventArgs.Action.ToString(),"Action");
				ret += Dump(indenter,eventArgs.Row,"Row");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataRowChangeEventArgs" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps a OracleRowUpdatingEventArgs object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpOracleRowUpdatingEventArgs(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				OracleRowUpdatingEventArgs eventArgs = (OracleRowUpdatingEventArgs) obj;

				// Each property goes back through Dump and picks its dumper by runtime type.
				ret += Dump(indenter,eventArgs.Command,"Command");
				ret += Dump(indenter,eventArgs.Errors,"Errors");
				ret += Dump(indenter,eventArgs.Row,"Row");
				// StatementType and Status are turned into text first, so their member names
				// appear.
				ret += Dump(indenter,eventArgs.StatementType.ToString(),"StatementType");
				ret += Dump(indenter,eventArgs.Status.ToString(),"Status");
				ret += Dump(indenter,eventArgs.TableMapping,"TableMapping");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataRowChangeEventArgs" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a StateChangeEventArgs object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpStateChangeEventArgs(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				StateChangeEventArgs eventArgs = (StateChangeEventArgs) obj;

				ret += Dump(indenter,eventArgs.OriginalState.ToString(),"OriginalState");
				ret += Dump(indenter,eventArgs.CurrentState.ToString(),"CurrentState");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataRowChangeEventArgs" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps a OracleRowUpdatedEventArgs object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpOracleRowUpdatedEventArgs(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				OracleRowUpdatedEventArgs eventArgs = (OracleRowUpdatedEventArgs) obj;

				ret += Dump(indenter,eventArgs.Command,"Command");
				ret += Dump(indenter,eventArgs.Errors,"Errors");
				ret += Dump(indenter,eventArgs.RecordsAffected,"RecordsAffected");
				ret += Dump(indenter,eventArgs.Row,"Row");
				ret += Dump(indenter,eventArgs.StatementType.ToString(),"StatementType");
				ret += Dump(indenter,eventArgs.Status.ToString(),"Status");
				ret += Dump(indenter,eventArgs.TableMapping,"TableMapping");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataRowChangeEventArgs" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a datarow object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpDataRow(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				DataRow dataRow = (DataRow) obj;

				ret += Dump(indenter,dataRow.HasErrors,"HasErrors");
				// ItemArray holds one value per column, dumped as "[i]" entries.
				ret += Dump(indenter,dataRow.ItemArray,"ItemArray");
				ret += Dump(indenter,dataRow.RowError,"RowError");
				ret += Dump(indenter,dataRow.RowState.ToString(),"RowState");
				// The table dumper prints only the row count, so this does not lead back into the
				// rows.
				ret += Dump(indenter,dataRow.Table,"Table");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataRowChangeEventArgs" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps a MethodBase object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpMethodBase(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Reached by MethodBase values that the MethodInfo entry does not take, such as
			// constructors.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				MethodBase methodBase = (MethodBase) obj;
				ret+=Dump(indenter,methodBase.Attributes,"Attributes");
				ret+=Dump(indenter,methodBase.CallingConvention,"Calling Convention");
				ret+=Dump(indenter,methodBase.DeclaringType,"Declaring Type");
				ret+=Dump(indenter,methodBase.IsAbstract,"Is Abstract");
				ret+=Dump(indenter,methodBase.IsAssembly,"Is Assembly");
				ret+=Dump(indenter,methodBase.IsConstructor,"Is Constructor");
				ret+=Dump(indenter,methodBase.IsFamily,"Is Family");
				ret+=Dump(indenter,methodBase.IsFamilyAndAssembly,"Is Family And Assembly");
				ret+=Dump(indenter,methodBase.IsFinal,"Is Final");
				ret+=Dump(indenter,methodBase.IsHideBySig,"Is Hide By Sig");
				ret+=Dump(indenter,methodBase.IsPrivate,"Is Private");
				ret+=Dump(indenter,methodBase.IsPublic,"Is Public");
				ret+=Dump(indenter,methodBase.IsSpecialName,"Is Special Name");
				ret+=Dump(indenter,methodBase.IsStatic,"Is Static");
				ret+=Dump(indenter,methodBase.IsVirtual,"Is Virtual");
				ret+=Dump(indenter,methodBase.MemberType,"Member Type");
				ret+=Dump(indenter,methodBase.MethodHandle,"Method Handle");
				ret+=Dump(indenter,methodBase.Name,"Name");
				ret+=Dump(indenter,methodBase.ReflectedType,"Reflected Type");
				ret+=Dump(indenter,methodBase.GetParameters(),"Parameters");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] MethodBase" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps a ParameterInfo object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpParameterInfo(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				ParameterInfo methodBase = (ParameterInfo) obj;
				ret+=Dump(indenter,methodBase.Name,"Name");
				ret+=Dump(indenter,methodBase.Member,"Member");
				ret+=Dump(indenter,methodBase.ParameterType,"Parameter Type");
				ret+=Dump(indenter,methodBase.Attributes,"Attributes");
				ret+=Dump(indenter,methodBase.IsIn,"Is In");
				ret+=Dump(indenter,methodBase.IsLcid,"Is LCID");
				ret+=Dump(indenter,methodBase.IsOptional,"Is Optional");
				ret+=Dump(indenter,methodBase.IsOut,"Is Out");
				ret+=Dump(indenter,methodBase.IsRetval,"Is Return Value");
				// DefaultValue is DBNull.Value when the parameter has no default.
				ret+=Dump(indenter,methodBase.DefaultValue,"Default Value");
				// Zero-based; the return parameter has -1.
				ret+=Dump(indenter,methodBase.Position,"Position");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] ParameterInfo" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps an OracleParameter object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpOracleParameter(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				OracleParameter oracleParameter = (OracleParameter) obj;
				// DbType, Direction, OracleType and SourceVersion are enums turned into text.
				// Value is dumped by its runtime type.
				ret+=Dump(indenter,oracleParameter.DbType.ToString(),"DbType");
				ret+=Dump(indenter,oracleParameter.Direction.ToString(),"Direction");
				ret+=Dump(indenter,oracleParameter.Offset,"Offset");
				ret+=Dump(indenter,oracleParameter.OracleType.ToString(),"OracleType");
				ret+=Dump(indenter,oracleParameter.ParameterName,"ParameterName");
				ret+=Dump(indenter,oracleParameter.Size,"Size");
				ret+=Dump(indenter,oracleParameter.SourceColumn,"SourceColumn");
				ret+=Dump(indenter,oracleParameter.SourceVersion.ToString(),"SourceVersion");
				ret+=Dump(indenter,oracleParameter.Value,"Value");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] OracleParameter" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		
		/// <summary>Dumps an OracleParameter object in abbreviated form.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpOracleParameterAbbreviated(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Not registered in m_table, so Dump never selects it; callers invoke it directly. The
			// value is turned into text, so only its ToString form appears.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				OracleParameter oracleParameter = (OracleParameter) obj;
				ret+=Dump(indenter,oracleParameter.ParameterName,"ParameterName");
				ret+=Dump(indenter,oracleParameter.SourceColumn,"SourceColumn");
				ret+=Dump(indenter,oracleParameter.SourceVersion.ToString(),"SourceVersion");
				ret+=Dump(indenter,(oracleParameter.Value!=null ? oracleParameter.Value.ToString() : null),"Value");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] OracleParameter" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps an IDataParameter object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpIDataParameter(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Ignores prefix and writes one line, e.g. "SqlParameter Name: @id, Value: 42". A
			// value that EmptyObject treats as empty, such as null or "", prints "[null]".
			// DBNull.Value is not empty and prints as an empty string.
			string ret = "";
			indenter.Indent();
			if (obj != null) {
				IDataParameter oracleParameter = (IDataParameter) obj;
				string tmpVal = "[null]";
				if (!EmptyObject(oracleParameter.Value)) {
					tmpVal = oracleParameter.Value.ToString();
				}
				ret=ret+indenter.IndentString()+
					ShortClassName(oracleParameter)+
					" Name: "+oracleParameter.ParameterName+
					", Value: "+tmpVal+
					NL;
			}
			else {
				ret = ret + indenter.IndentString() + "[null] IDataParameter" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps a DataColumn object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpDataColumn(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				DataColumn dataCol = (DataColumn) obj;
				ret += Dump(indenter,dataCol.AllowDBNull,"AllowDBNull");
				ret += Dump(indenter,dataCol.AutoIncrement,"AutoIncrement");
				ret += Dump(indenter,dataCol.AutoIncrementSeed,"AutoIncrementSeed");
				ret += Dump(indenter,dataCol.AutoIncrementStep,"AutoIncrementStep");
				ret += Dump(indenter,dataCol.Caption,"Caption");
				ret += Dump(indenter,dataCol.ColumnMapping,"ColumnMapping");
				ret += Dump(indenter,dataCol.ColumnName,"ColumnName");
				ret += Dump(indenter,ShortClassName(dataCol.Container),"Container");
				ret += Dump(indenter,dataCol.DefaultValue,"DefaultValue");
				ret += Dump(indenter,dataCol.DesignMode,"DesignMode");
				ret += Dump(indenter,dataCol.Expression,"Expression");
				ret += Dump(indenter,dataCol.ExtendedProperties,"ExtendedProperties");
				ret += Dump(indenter,dataCol.MaxLength,"MaxLength");
				ret += Dump(indenter,dataCol.Namespace,"Namespace");
				ret += Dump(indenter,dataCol.Ordinal,"Ordinal");
				ret += Dump(indenter,dataCol.Prefix,"Prefix");
				ret += Dump(indenter,dataCol.ReadOnly,"ReadOnly");
				// Site and Table are written as short class names. The table dumper reaches each
				// column through Columns, so dumping the table in full here would lead back to it.
				ret += Dump(indenter,ShortClassName(dataCol.Site),"Site");
				ret += Dump(indenter,ShortClassName(dataCol.Table),"Table");
				ret += Dump(indenter,dataCol.Unique,"Unique");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataRowChangeEventArgs" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps a PropertyInfo object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpPropertyInfo(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				PropertyInfo dataCol = (PropertyInfo) obj;
				ret += Dump(indenter,dataCol.Name,"Name");
				ret += Dump(indenter,ShortClassName(dataCol.PropertyType),"PropertyType");
				ret += Dump(indenter,dataCol.CanRead,"CanRead");
				ret += Dump(indenter,dataCol.CanWrite,"CanWrite");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] PropertyInfo" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps an OdbcDataAdapter object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpOdbcDataAdapter(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				OdbcDataAdapter dataAdapter = (OdbcDataAdapter) obj;
				ret+=Dump(indenter,dataAdapter.AcceptChangesDuringFill,"AcceptChangesDuringFill");
				// Container and Site are written as short class names only.
				ret+=Dump(indenter,ShortClassName(dataAdapter.Container),"Container");
				ret+=Dump(indenter,dataAdapter.ContinueUpdateOnError,"ContinueUpdateOnError");
				ret+=Dump(indenter,dataAdapter.MissingMappingAction.ToString(),"MissingMappingAction");
				ret+=Dump(indenter,dataAdapter.MissingSchemaAction.ToString(),"MissingSchemaAction");
				ret+=Dump(indenter,ShortClassName(dataAdapter.Site),"Site");
				// TableMappings goes through the table like any other value.
				ret+=Dump(indenter,dataAdapter.TableMappings,"TableMappings");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] OdbcDataAdapter" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps an DataAdapter object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpDataAdapter(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Reached only by adapter types not listed earlier in m_table. Only the adapter's
			// ToString is shown.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				DataAdapter dataAdapter = (DataAdapter) obj;
				ret = ret + indenter.IndentString() + dataAdapter.ToString() + NL;
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataAdapter" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps an OleDbDataAdapter object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpOleDbDataAdapter(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				OleDbDataAdapter dataAdapter = (OleDbDataAdapter) obj;
				ret+=Dump(indenter,dataAdapter.AcceptChangesDuringFill,"AcceptChangesDuringFill");
				ret+=Dump(indenter,ShortClassName(dataAdapter.Container),"Container");
				ret+=Dump(indenter,dataAdapter.ContinueUpdateOnError,"ContinueUpdateOnError");
				// Commands go through the table, so a non-null command shows its text and
				// parameters and a null one shows "[null]".
				ret+=Dump(indenter,dataAdapter.DeleteCommand,"DeleteCommand");
				ret+=Dump(indenter,dataAdapter.InsertCommand,"InsertCommand");
				ret+=Dump(indenter,dataAdapter.MissingMappingAction.ToString(),"MissingMappingAction");
				ret+=Dump(indenter,dataAdapter.MissingSchemaAction.ToString(),"MissingSchemaAction");
				ret+=Dump(indenter,dataAdapter.SelectCommand,"SelectCommand");
				ret+=Dump(indenter,ShortClassName(dataAdapter.Site),"Site");
				ret+=Dump(indenter,dataAdapter.TableMappings,"TableMappings");
				ret+=Dump(indenter,dataAdapter.UpdateCommand,"UpdateCommand");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataAdapter" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps an OracleDataAdapter object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpOracleDataAdapter(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				OracleDataAdapter dataAdapter = (OracleDataAdapter) obj;
				ret+=Dump(indenter,dataAdapter.AcceptChangesDuringFill,"AcceptChangesDuringFill");
				ret+=Dump(indenter,ShortClassName(dataAdapter.Container),"Container");
				ret+=Dump(indenter,dataAdapter.ContinueUpdateOnError,"ContinueUpdateOnError");
				ret+=Dump(indenter,dataAdapter.DeleteCommand,"DeleteCommand");
				ret+=Dump(indenter,dataAdapter.InsertCommand,"InsertCommand");
				ret+=Dump(indenter,dataAdapter.MissingMappingAction.ToString(),"MissingMappingAction");
				ret+=Dump(indenter,dataAdapter.MissingSchemaAction.ToString(),"MissingSchemaAction");
				ret+=Dump(indenter,dataAdapter.SelectCommand,"SelectCommand");
				ret+=Dump(indenter,ShortClassName(dataAdapter.Site),"Site");
				ret+=Dump(indenter,dataAdapter.TableMappings,"TableMappings");
				ret+=Dump(indenter,dataAdapter.UpdateCommand,"UpdateCommand");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataAdapter" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps an SqlDataAdapter object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpSqlDataAdapter(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				SqlDataAdapter dataAdapter = (SqlDataAdapter) obj;
				ret+=Dump(indenter,dataAdapter.AcceptChangesDuringFill,"AcceptChangesDuringFill");
				ret+=Dump(indenter,ShortClassName(dataAdapter.Container),"Container");
				ret+=Dump(indenter,dataAdapter.ContinueUpdateOnError,"ContinueUpdateOnError");
				ret+=Dump(indenter,dataAdapter.DeleteCommand,"DeleteCommand");
				ret+=Dump(indenter,dataAdapter.InsertCommand,"InsertCommand");
				ret+=Dump(indenter,dataAdapter.MissingMappingAction.ToString(),"MissingMappingAction");
				ret+=Dump(indenter,dataAdapter.MissingSchemaAction.ToString(),"MissingSchemaAction");
				ret+=Dump(indenter,dataAdapter.SelectCommand,"SelectCommand");
				ret+=Dump(indenter,ShortClassName(dataAdapter.Site),"Site");
				ret+=Dump(indenter,dataAdapter.TableMappings,"TableMappings");
				ret+=Dump(indenter,dataAdapter.UpdateCommand,"UpdateCommand");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] DataAdapter" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps a Cookie object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpCookie(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Every field is written, Value included.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				Cookie cookie = (Cookie) obj;
				ret+=Dump(indenter,cookie.Name,"Name");
				ret+=Dump(indenter,cookie.Value,"Value");
				ret+=Dump(indenter,cookie.Comment,"Comment");
				ret+=Dump(indenter,cookie.CommentUri,"CommentUri");
				ret+=Dump(indenter,cookie.TimeStamp,"TimeStamp");
				ret+=Dump(indenter,cookie.Expires,"Expires");
				ret+=Dump(indenter,cookie.Expired,"Expired");
				ret+=Dump(indenter,cookie.Discard,"Discard");
				ret+=Dump(indenter,cookie.Domain,"Domain");
				ret+=Dump(indenter,cookie.Port,"Port");
				ret+=Dump(indenter,cookie.Path,"Path");
				ret+=Dump(indenter,cookie.GetType().ToString(),"Type");
				ret+=Dump(indenter,cookie.Version,"Version");
				ret+=Dump(indenter,cookie.Secure,"Secure");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] cookie" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps an HttpCookie object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpHttpCookie(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				HttpCookie cookie = (HttpCookie) obj;
				ret+=Dump(indenter,cookie.Name,"Name");
				ret+=Dump(indenter,cookie.Value,"Value");
				// Values is the cookie's sub-key collection, dumped through the table.
				ret+=Dump(indenter,cookie.Values,"Values");
				ret+=Dump(indenter,cookie.Expires,"Expires");
				ret+=Dump(indenter,cookie.Domain,"Domain");
				ret+=Dump(indenter,cookie.Path,"Path");
				ret+=Dump(indenter,cookie.GetType().ToString(),"Type");
				ret+=Dump(indenter,cookie.Secure,"Secure");
				ret+=Dump(indenter,cookie.HasKeys,"HasKeys");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] HttpCookie" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps an StateBag object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="viewState">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpStateBag(
			Indentation indenter,
			object viewState,
			string prefix
			) {
			// Keys and Values are walked in step. This assumes both enumerate in the same order,
			// taking the nth value as the nth key's.
			string ret = BasicDumpWithName(indenter,viewState,prefix);
			indenter.Indent();
			if (viewState != null) {
				StateBag stateBag = (StateBag) viewState;
				IEnumerator keyEnumerator = stateBag.Keys.GetEnumerator();
				if (keyEnumerator != null) {
					IEnumerator valEnumurator = stateBag.Values.GetEnumerator();
					if (valEnumurator != null) {
						ret = ret + indenter.IndentString() + "A ViewState (StateBag) object:" + NL;
						indenter.Indent();
						bool atLeastOneDumped = false;
						while (keyEnumerator.MoveNext()) {
							object key = keyEnumerator.Current;
							if (key!=null) {
								ret = ret + indenter.IndentString() + "Key: " + key.ToString();
							}
							else {
								ret = ret + indenter.IndentString() + "Key: [null]";
							}
							ret += ", Value: ";
							valEnumurator.MoveNext();
							// Values are StateItem wrappers; the stored value is unwrapped before
							// dumping.
							object val = ((StateItem)valEnumurator.Current).Value;
							// Dump(val) starts a new Indentation, so the value text does not
							// follow this level.
							ret += Dump(val);
							atLeastOneDumped = true;
						}
						if (!atLeastOneDumped) {
							ret = ret + indenter.IndentString() + "Empty ViewState (StateBag) object" + NL;
						}
					}
					indenter.UnIndent();
				}
				else {
					ret = ret + indenter.IndentString() + "[null] ViewState (StateBag) object" + NL;
				}
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps an HttpApplicationState object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objs">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpHttpApplicationState(
			Indentation indenter,
			object objs,
			string prefix
			) {
			// The enumerator yields keys, cast here to string. Each value is looked up by its key
			// and labeled "[n] key", with n counting from 0.
			string ret = BasicDumpWithName(indenter,objs,prefix);
			if (objs != null) {
				HttpApplicationState HttpApplicationState = (HttpApplicationState) objs;
				int len = HttpApplicationState.Count;
				ret+=len+" Objects: "+NL;
				indenter.Indent();
				int nObjsDumped = 0;
				IEnumerator tblEnumurator = HttpApplicationState.GetEnumerator();
				while (tblEnumurator.MoveNext()) {
					string key = (string)tblEnumurator.Current;
					object val = HttpApplicationState[key];
					// The label uses the count before incrementing: "[0] Counter", then "[1]
					// Theme".
					ret+=Dump(indenter,val,"["+nObjsDumped+++"] "+key);
				}
				indenter.UnIndent();
			}
			else {
				ret+="[null]" + NL;
			}
			return ret;
		}
		
		
		/// <summary>Dumps an HttpSessionState object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objs">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpHttpSessionState(
			Indentation indenter,
			object objs,
			string prefix
			) {
			// Same walk as DumpHttpApplicationState: keys cast to string and labels counted from
			// 0.
			string ret = BasicDumpWithName(indenter,objs,prefix);
			if (objs != null) {
				HttpSessionState httpSessionState = (HttpSessionState) objs;
				int len = httpSessionState.Count;
				ret+=" "+len+" Objects in an HttpSessionState collection: "+NL;
				indenter.Indent();
				int nObjsDumped = 0;
				IEnumerator tblEnumurator = httpSessionState.GetEnumerator();
				while (tblEnumurator.MoveNext()) {
					string key = (string)tblEnumurator.Current;
					object val = httpSessionState[key];
					ret+=Dump(indenter,val,"["+nObjsDumped+++"] "+key);
				}
				indenter.UnIndent();
			}
			else {
				ret+="[null]" + NL;
			}
			return ret;
		}

		/// <summary>Dumps a cache object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objs">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpCache(
			Indentation indenter,
			object objs,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,objs,prefix);
			if (objs != null) {
				Cache tmpCache = (Cache) objs;
				indenter.Indent();
				int len = tmpCache.Count;
				ret+=len+" Objects: "+NL;
				indenter.Indent();
				int nObjsDumped = 0;
				IEnumerator tblEnumurator = tmpCache.GetEnumerator();
				while (tblEnumurator.MoveNext()) {
					// Cache enumeration yields DictionaryEntry pairs, and keys are labeled by
					// their ToString.
					DictionaryEntry elem = (DictionaryEntry)tblEnumurator.Current;
					object val = elem.Value;
					ret+=Dump(indenter,val,"["+nObjsDumped+++"] "+elem.Key.ToString());
				}
				indenter.UnIndent();
				indenter.UnIndent();
			}
			else {
				ret+="[null]" + NL;
			}
			return ret;
		}
		
		/// <summary>Dumps an HttpRequest object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpHttpRequest(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// Only four request properties are shown.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				HttpRequest request = (HttpRequest) obj;
				ret+=Dump(indenter,request.RequestType,"RequestType");
				ret+=Dump(indenter,request.IsAuthenticated,"IsAuthenticated");
				ret+=Dump(indenter,request.Cookies,"Cookies");
				ret+=Dump(indenter,request.Url,"URL");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] HttpRequest" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps an HttpResponse object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpHttpResponse(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				HttpResponse request = (HttpResponse) obj;
				ret+=Dump(indenter,request.Expires,"Expires");
				ret+=Dump(indenter,request.RedirectLocation,"RedirectLocation");
				ret+=Dump(indenter,request.Cookies,"Cookies");
			}
			else {
				ret = ret + indenter.IndentString() + "[null] HttpRequest" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>	Dumps a Collection Of HTML Controls</summary>.
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objs">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpWebControlCollection(
			Indentation indenter,
			object objs,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,objs,prefix);
			indenter.Indent();
			ret = ret + indenter.IndentString() + "A ControlCollection:" + NL;
			if (objs != null) {
				ControlCollection controlCol = (ControlCollection) objs;
				indenter.Indent();
				int controlColSize = controlCol.Count;
				// An empty collection says so instead of writing nothing.
				if (controlColSize<1) {
					ret = ret + indenter.IndentString() + "An empty collection of controls" + NL;
				}
				else {
					for (int i=0; i<controlColSize; i++) {
						// Each control is labeled by position. A WebControl dump includes its own
						// Controls, so the whole subtree is walked.
						ret+=Dump(indenter,controlCol[i],i.ToString());
					}
				}
				indenter.UnIndent();
			}
			else {
				ret = ret + indenter.IndentString() + "[null] collection of controls" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a Collection Of Windows Controls</summary>.
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objs">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpWindowsControlCollection(
			Indentation indenter,
			object objs,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,objs,prefix);
			indenter.Indent();
			ret = ret + indenter.IndentString() + "A ControlCollection:" + NL;
			if (objs != null) {
				System.Windows.Forms.Control.ControlCollection controlCol = (System.Windows.Forms.Control.ControlCollection) objs;
				indenter.Indent();
				int controlColSize = controlCol.Count;
				if (controlColSize<1) {
					ret = ret + indenter.IndentString() + "An empty collection of controls" + NL;
				}
				else {
					for (int i=0; i<controlColSize; i++) {
						// Child controls are labeled by position. DumpWindowsControl does not list
						// its own children, so this goes one level deep.
						ret+=Dump(indenter,controlCol[i],i.ToString());
					}
				}
				indenter.UnIndent();
			}
			else {
				ret = ret + indenter.IndentString() + "[null] collection of controls" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a CookieCollection object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objs">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpCookieCollection(
			Indentation indenter,
			object objs,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,objs,prefix);
			indenter.Indent();
			ret = ret + indenter.IndentString() + "A CookieCollection:" + NL;
			if (objs != null) {
				CookieCollection cookieCol = (CookieCollection) objs;
				indenter.Indent();
				int cookieColLength = cookieCol.Count;
				for (int i=0; i<cookieColLength; i++) {
					// Each cookie is labeled by position and goes through the table.
					ret+=Dump(indenter,cookieCol[i],i.ToString());
				}
				indenter.UnIndent();
			}
			else {
				ret = ret + indenter.IndentString() + "[null] collection of cookies" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps an HttpCookieCollection object which inherits NameObjectCollectionBase.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="objs">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpHttpCookieCollection(
			Indentation indenter,
			object objs,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,objs,prefix);
			indenter.Indent();
			ret = ret + indenter.IndentString() + "An HttpCookieCollection:" + NL;
			if (objs != null) {
				HttpCookieCollection cookieCol = (HttpCookieCollection) objs;
				indenter.Indent();
				int cookieColLength = cookieCol.Count;
				for (int i=0; i<cookieColLength; i++) {
					// The integer indexer returns the cookie at that position.
					ret+=Dump(indenter,cookieCol[i],i.ToString());
				}
				indenter.UnIndent();
			}
			else {
				ret = ret + indenter.IndentString() + "[null] collection of Http cookies" + NL;
			}
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a Windows Control which inherits Control.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpWindowsControl(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// There is no null check, so obj must be non-null. Dump never passes null here, since
			// it handles null first.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			System.Windows.Forms.Control control = (System.Windows.Forms.Control) obj;
			ret+=Dump(indenter,control.Name,"Name");
			ret+=Dump(indenter,control.Text,"Text");
			ret+=Dump(indenter,control.Tag,"Tag");
			// Parent and TopLevelControl are written as short class names, so the dump does not
			// climb to ancestor controls.
			ret+=Dump(indenter,ShortClassName(control.Parent),"Parent");
			ret+=Dump(indenter,control.Visible,"Visible");
			ret+=Dump(indenter,control.Enabled,"Enabled");
			ret+=Dump(indenter,control.Left,"Left");
			ret+=Dump(indenter,control.Right,"Right");
			ret+=Dump(indenter,control.Top,"Top");
			ret+=Dump(indenter,control.Bottom,"Bottom");
			ret+=Dump(indenter,control.Height,"Height");
			ret+=Dump(indenter,control.Width,"Width");
			// Colors go through DumpColor.
			ret+=Dump(indenter,control.ForeColor,"ForeColor");
			ret+=Dump(indenter,control.BackColor,"BackColor");
			ret+=Dump(indenter,control.TabIndex,"TabIndex");
			ret+=Dump(indenter,ShortClassName(control.TopLevelControl),"TopLevelControl");
			indenter.UnIndent();
			return ret;
		}

		/// <summary>
		/// Dumps an object of type System.Type or one which inherits type.
		/// </summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpType(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// obj must be non-null.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			Type type = (Type) obj;
			ret+=Dump(indenter,type.Assembly.ToString(),"Assembly");
			ret+=Dump(indenter,type.AssemblyQualifiedName,"AssemblyQualifiedName");
			ret+=Dump(indenter,type.Attributes.ToString(),"Attributes");
			// Only the base type's name is written, so the dump does not walk the whole
			// inheritance chain.
			ret+=Dump(indenter,(type.BaseType!=null ? type.BaseType.Name : "[null]"),"BaseType");
			// A nested type's declaring type is dumped in full through DumpType. For a top-level
			// type it is null and prints "[null]".
			ret+=Dump(indenter,type.DeclaringType,"DeclaringType");
			ret+=Dump(indenter,type.FullName,"FullName");
			ret+=Dump(indenter,type.GUID.ToString(),"GUID");
			ret+=Dump(indenter,type.HasElementType,"HasElementType");
			ret+=Dump(indenter,type.IsAbstract,"IsAbstract");
			ret+=Dump(indenter,type.IsAnsiClass,"IsAnsiClass");
			ret+=Dump(indenter,type.IsArray,"IsArray");
			ret+=Dump(indenter,type.IsAutoClass,"IsAutoClass");
			ret+=Dump(indenter,type.IsAutoLayout,"IsAutoLayout");
			ret+=Dump(indenter,type.IsByRef,"IsByRef");
			ret+=Dump(indenter,type.IsClass,"IsClass");
			ret+=Dump(indenter,type.IsCOMObject,"IsCOMObject");
			ret+=Dump(indenter,type.IsContextful,"IsContextful");
			ret+=Dump(indenter,type.IsEnum,"IsEnum");
			ret+=Dump(indenter,type.IsExplicitLayout,"IsExplicitLayout");
			ret+=Dump(indenter,type.IsImport,"IsImport");
			ret+=Dump(indenter,type.IsInterface,"IsInterface");
			ret+=Dump(indenter,type.IsLayoutSequential,"IsLayoutSequential");
			ret+=Dump(indenter,type.IsMarshalByRef,"IsMarshallByRef");
			ret+=Dump(indenter,type.IsNestedAssembly,"IsNestedAssembly");
			ret+=Dump(indenter,type.IsNestedFamANDAssem,"IsNestedFamANDAssem");
			ret+=Dump(indenter,type.IsNestedFamily,"IsNestedFamily");
			ret+=Dump(indenter,type.IsNestedFamORAssem,"IsNestedFamORAssem");
			ret+=Dump(indenter,type.IsNestedPrivate,"IsNestedPrivate");
			ret+=Dump(indenter,type.IsNestedPublic,"IsNestedPublic");
			ret+=Dump(indenter,type.IsNotPublic,"IsNotPublic");
			ret+=Dump(indenter,type.IsPointer,"IsPointer");
			ret+=Dump(indenter,type.IsPrimitive,"IsPrimitive");
			ret+=Dump(indenter,type.IsPublic,"IsPublic");
			ret+=Dump(indenter,type.IsSealed,"IsSealed");
			ret+=Dump(indenter,type.IsSerializable,"IsSerializable");
			ret+=Dump(indenter,type.IsSpecialName,"IsSpecialName");
			ret+=Dump(indenter,type.IsUnicodeClass,"IsUnicodeClass");
			ret+=Dump(indenter,type.IsValueType,"IsValueType");
			ret+=Dump(indenter,type.MemberType.ToString(),"MemberType");
			ret+=Dump(indenter,type.Module.ToString(),"Module");
			ret+=Dump(indenter,type.Name,"Name");
			ret+=Dump(indenter,type.Namespace,"Namespace");
			ret+=Dump(indenter,type.ReflectedType,"ReflectedType");
			ret+=Dump(indenter,type.TypeHandle.Value,"TypeHandle");
			// Null for a type without a static constructor.
			ConstructorInfo typeInitializer = type.TypeInitializer;
			if (typeInitializer!=null) {
				ret+=Dump(indenter,type.TypeInitializer.Name,"TypeInitializer");
			}
			else {
				ret+=Dump(indenter,"[null]","TypeInitializer");
			}
			ret+=Dump(indenter,type.UnderlyingSystemType.FullName,"UnderlyingSystemType");
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps a Web Control which inherits HTML Controls</summary>.
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpWebControl(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			// obj must be non-null.
			System.Web.UI.WebControls.WebControl webControl = (System.Web.UI.WebControls.WebControl) obj;
				ret+=Dump(indenter,webControl.ID,"ID");
				ret+=Dump(indenter,webControl.UniqueID,"UniqueID");
				// Parent and Page are written as short class names only.
				ret+=Dump(indenter,ShortClassName(webControl.Parent),"Parent");
				ret+=Dump(indenter,ShortClassName(webControl.Page),"Page");
				ret+=Dump(indenter,webControl.ClientID,"ClientID");
				ret+=Dump(indenter,webControl.Enabled,"Enabled");
				ret+=Dump(indenter,webControl.Visible,"Visible");
				ret+=Dump(indenter,webControl.EnableViewState,"EnableViewState");
				ret+=Dump(indenter,webControl.ForeColor,"ForeColor");
				ret+=Dump(indenter,webControl.BackColor,"BackColor");
				ret+=Dump(indenter,webControl.BorderColor,"BorderColor");
				ret+=Dump(indenter,webControl.BorderStyle,"BorderStyle");
				ret+=Dump(indenter,webControl.BorderWidth,"BorderWidth");
				ret+=Dump(indenter,webControl.Height,"Height");
				ret+=Dump(indenter,webControl.Width,"Width");
				ret+=Dump(indenter,webControl.Style,"Style");
				ret+=Dump(indenter,webControl.ControlStyle,"ControlStyle");
				ret+=Dump(indenter,webControl.TabIndex,"TabIndex");
				ret+=Dump(indenter,webControl.Attributes,"Attributes");
				// Controls walks the child controls through the control collection dumper.
				ret+=Dump(indenter,webControl.Controls,"Controls");
				ret+=Dump(indenter,webControl.CssClass,"CssClass");
				ret+=Dump(indenter,webControl.Font,"Font");
				ret+=Dump(indenter,webControl.NamingContainer,"NamingContainer");
			indenter.UnIndent();
			return ret;
		}

		/// <summary>
		/// Dumps an object with the IDbCommand interface.
		/// </summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpIDbCommand(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// obj must be non-null. Only the command text and parameters are shown.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			IDbCommand command = (IDbCommand) obj;
			ret+=Dump(indenter,command.CommandText,"CommandText");
			ret+=Dump(indenter,command.Parameters,"Parameters");
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a Hashtable object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpHashtable(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// obj must be non-null. Entries are reached by position through HashtableHelper. Each
			// shows as "i: Key: (Type) key, Value:" with the value one level deeper, e.g. "0: Key:
			// (String) id, Value:".
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			Hashtable ht = (Hashtable) obj;
			int count = ht.Count;
			if (count>0) {
				for (int i=0; i<count; i++) {
					ret+=indenter.IndentString()+i+": Key: ";
					object key = HashtableHelper.GetKeyAt(ht,i);
					if (key != null) {
						ret = ret + "(" + ShortClassName(key) + ") ";
						ret += key.ToString();
					}
					else {
						ret += "[null]";
					}
					ret = ret + ", Value:" + NL;
					indenter.Indent();
					object val = HashtableHelper.GetObjectAt(ht,i);
					if (val != null) {
						ret+=Dump(val,indenter);
					}
					else {
						ret = ret + indenter.IndentString() + "[null]" + NL;
					}
					indenter.UnIndent();
				}
			}
			else {
				ret = ret + indenter.IndentString() + "Empty Hashtable" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		#region ***** Timing functions ***********************
		/// <summary>
		/// Create a timer - sets the timer to the current start time
		/// </summary>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="timingKey">An identifier for a timer/timingKey</param>
		public static void StartTiming(
			LogBase log,
			string timingKey
			) {
			// A null log is ignored.
			if (log!=null) {
				log.BeginTiming(timingKey);
			}
		}
		
		/// <summary>
		/// Create a timer - sets the timer to the current start time if the testCondition is true
		/// </summary>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testCondition">If true, set the timer to the current time.  If false, don't do set a timer to the current time.</param>
		/// <param name="timingKey">An identifier for a timer/timingKey</param>
		public static void StartTiming(
			LogBase log,
			bool testCondition,
			string timingKey
			) {
			if (testCondition) {
				StartTiming(log,timingKey);
			}
		}
		
		/// <summary>
		/// Logs all the timing done since the last setTiming was called.
		/// </summary>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="timingKey">An identifier for a timer/timingKey</param>
		/// <param name="removeKey">If true, remove the accumulated time for this key.  If false, just write the accumulated time for this key without removing the key.</param>
		public static void LogAccumulatedTime(
			LogBase log,
			object callingObject,
			string methodName,
			string timingKey,
			bool removeKey
			) {
			if (log!=null) {
				// A null log is ignored.
				log.WriteAccumulatedTime(callingObject,methodName,timingKey,removeKey);
			}
		}
		
		/// <summary>
		/// Logs all the timing done since the last setTiming was called.
		/// </summary>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testCondition">If true, log accumulated time.  If false, don't log accumulated time</param>
		/// <param name="timingKey">An identifier for a timer/timingKey</param>
		/// <param name="removeKey">If true, remove the accumulated time for this key.  If false, just write the accumulated time for this key without removing the key.</param>
		public static void LogAccumulatedTime(
			LogBase log,
			bool testCondition,
			object callingObject,
			string methodName,
			string timingKey,
			bool removeKey
			) {
			if (log!=null) {
				log.WriteAccumulatedTime(testCondition,callingObject,methodName,timingKey,removeKey);
			}
		}
		
		/// <summary>
		/// Logs all the timing done since the last setTiming was called.  If the testObject is empty, log the accumulated time.  If not - don't log the accumulated time.
		/// </summary>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testObject">If empty, log accumulated time.  If not empty, don't log accumulated time</param>
		/// <param name="timingKey">An identifier for a timer/timingKey</param>
		/// <param name="removeKey">If true, remove the accumulated time for this key.  If false, just write the accumulated time for this key without removing the key.</param>
		public static void LogAccumulatedTime(
			LogBase log,
			object testObject,
			object callingObject,
			string methodName,
			string timingKey,
			bool removeKey
			) {
			if (log!=null) {
				log.WriteAccumulatedTime(testObject,callingObject,methodName,timingKey,removeKey);
			}
		}
		#endregion Timing functions 
		#region ***** Debug / Err Pair Functions ***********************
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		/// <param name="testObject">Tests for an 'empty' object.  If the object is empty then the log messages will be created</param>
		/// <param name="callingObject">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the log entry occurs</param>
		/// <param name="msg">String which will be logged out</param>
		public static void DoublyLogError(
			object testObject,
			object callingObject,
			string callingMethod,
			string msg
			) {
			// Writes to both Dbg and Err only when testObject is empty.
			DoublyLogError(EmptyObject(testObject),callingObject,callingMethod,msg);
		}
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		/// <param name="testCondition">If this condition is true - then log the messages</param>
		/// <param name="callingObject">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the log entry occurs</param>
		/// <param name="msg">String which will be logged out</param>
		public static void DoublyLogError(
			bool testCondition,
			object callingObject,
			string callingMethod,
			string msg
			) {
			if (testCondition) {
				DoublyLogError(callingObject,callingMethod,msg);
			}
		}
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		/// <param name="callingObject">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the log entry occurs</param>
		/// <param name="msg">String which will be logged out</param>
		public static void DoublyLogError(
			object callingObject,
			string callingMethod,
			string msg
			) {
			// Dbg
			if (msg != null) {
				// A null message becomes "An unknown error has occurred" in both logs.
				Dbg.Log(callingObject,callingMethod,msg);
			}
			else {
				Dbg.Log(callingObject,callingMethod,"An unknown error has occurred");
			}
			// Err
			if (msg != null) {
				Err.Log(callingObject,callingMethod,msg);
			}
			else {
				Err.Log(callingObject,callingMethod,"An unknown error has occurred");
			}
		}
		/// <summary>
		/// Create a doubly indent for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		public static void DoublyIndent() {
			// Dbg
			Dbg.Indent();
			// Err
			Err.Indent();
		}
		/// <summary>
		/// Create a doubly unindent for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		public static void DoublyUnIndent() {
			// Dbg
			Dbg.UnIndent();
			// Err
			Err.UnIndent();
		}
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log whose context has no 'callingMethod'.
		/// </summary>
		/// <param name="msg">String which will be logged out</param>
		public static void DoublyLogError(
			string msg
			) {
			// Dbg
			if (msg != null) {
				Dbg.Log(msg);
			}
			else {
				Dbg.Log("An unknown error has occurred");
			}
			// Err
			if (msg != null) {
				Err.Log(msg);
			}
			else {
				Err.Log("An unknown error has occurred");
			}
		}
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		/// <param name="ex">The exception which contains the message to log</param>
		public static void DoublyLogExceptionError(
			System.Exception ex
			) {
			// Dbg
			if (ex != null) {
				// Dbg receives the full exception; Err receives only ex.Message.
				Dbg.LogExceptionError(ex);
			}
			else {
				Dbg.Log("LoggingHelper","DoublyLogExceptionError","An unknown exception error has occurred");
			}
			// Err
			if (ex != null) {
				Err.Log(ex.Message);
			}
			else {
				Err.Log("An unknown exception error has occurred");
			}
		}
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		/// <param name="callingObject">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the err occurs</param>
		/// <param name="ex">The exception which contains the message to log</param>
		public static void DoublyLogExceptionError(
			string callingObject,
			string callingMethod,
			System.Exception ex
			) {
			// Dbg
			if (ex != null) {
				// Dbg gets the full description with the caller's name; Err gets only the message.
				Dbg.LogExceptionError(callingObject,callingMethod,ex);
			}
			else {
				Dbg.Log(callingObject,callingMethod,"An unknown exception error has occurred");
			}
			// Err
			if (ex != null) {
				Err.Log(ex.Message);
			}
			else {
				Err.Log("An unknown exception error has occurred");
			}
		}
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		/// <param name="callingObject">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the err occurs</param>
		/// <param name="ex">The exception which contains the message to log</param>
		public static void DoublyLogExceptionError(
			object callingObject,
			string callingMethod,
			System.Exception ex
			) {
			// Dbg
			if (ex != null) {
				Dbg.LogExceptionError(callingObject,callingMethod,ex);
			}
			else {
				Dbg.Log(callingObject,callingMethod,"An unknown exception error has occurred");
			}
			// Err
			if (ex != null) {
				Err.Log(ex.Message);
			}
			else {
				Err.Log("An unknown exception error has occurred");
			}
		}
		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions and an object structure of interest.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		/// <param name="objectToDump">object to dump</param>
		/// <param name="nameOfObjectToDump">name of object to dump</param>
		public static void LogExceptionError(
			LogBase log,
			Exception e,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// log a clean list of exceptions
			Log(log,"An exception occurred associated with the following:");
			// Writes the object dump, then the exception description, each indented under its own
			// heading. A null object writes nothing under the first heading.
			Indent(log);
			LogDump(log,objectToDump,nameOfObjectToDump);
			UnIndent(log);
			Log(log,"The exception:");
			Indent(log);
			Log(log,ExceptionHelper.GetUsefulDescription(e));
			UnIndent(log);
		}
		
		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions</para>
		/// <para>Logs a clean list of exceptions an object structure of interest.</para>
		/// <para>Re-throws the exception.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		/// <param name="objectToDump">object to dump</param>
		/// <param name="nameOfObjectToDump">name of object to dump</param>
		public static void LogExceptionErrorAndRethrow(
			LogBase log,
			Exception e,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// log a clean list of exceptions
			LogExceptionError(log,e,objectToDump,nameOfObjectToDump);
			
			// re-throw the exception
			throw e;
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a message together with the associated exception.</para>
		///	<para>Re-throws the exception.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the err occurs</param>
		/// <param name="msg">The error message</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		public static void LogExceptionErrorAndRethrow(
			LogBase log,
			object callingObj,
			string functionName,
			string msg,
			Exception e
			) {
			// log a list of exceptions
			LogData GenericErrorLogData = new LogData(log,callingObj,functionName,msg);
			// The exception travels with the entry alongside msg; how it is rendered is up to the
			// log's writers.
			GenericErrorLogData.AssociatedException = e;
			Log(GenericErrorLogData);

			// re-throw the exception
			throw e;
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions and an object structure of interest, and re-throws the exception</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="parenthesizedString">A comment which can further explain the exception - in parentheses as opposed to a delimited field</param>
		/// <param name="multilineComment">A comment which can further explain the exception - in a multiline form</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		/// <param name="objectToDump">object to dump</param>
		/// <param name="nameOfObjectToDump">name of object to dump</param>
		public static void LogExceptionErrorAndRethrow(
			LogBase log,
			object callingObj,
			string functionName,
			string parenthesizedString,
			string multilineComment,
			Exception e,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// The object dump is written before the heading line, and the comment and exception
			// follow under it. The Indent and UnIndent calls balance, three in and three out, so
			// the log is at its starting level when the throw happens.
			string msg = "An exception occurred associated with the following object:";
			Indent(log);
			if (parenthesizedString!=null) {
				msg = msg+" ("+parenthesizedString+")";
			}
			LogDump(log,objectToDump,nameOfObjectToDump);
			Log(log,callingObj,functionName,msg);
			Indent(log);
			if (multilineComment!=null) {
				Log(log,multilineComment);
				LogNL(log);
			}
			UnIndent(log);
			Log(log,"The exception:");
			Indent(log);
			Log(log,ExceptionHelper.GetUsefulDescription(e));
			UnIndent(log);
			UnIndent(log);

			// re-throw the exception
			throw e;
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions, and re-throws the exception</para>
		///	<para>Logs an object structure of interest.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		/// <param name="objectToDump">object to dump</param>
		/// <param name="nameOfObjectToDump">name of object to dump</param>
		public static void LogExceptionErrorAndRethrow(
			LogBase log,
			object callingObj,
			string functionName,
			Exception e,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// log a clean list of exceptions
			LogExceptionError(log,callingObj,functionName,e,objectToDump,nameOfObjectToDump);
			
			// re-throw the exception
			throw e;
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions and an object structure of interest, and re-throws the exception.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObjName">The name of the object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		/// <param name="objectToDump">object to dump</param>
		/// <param name="nameOfObjectToDump">name of object to dump</param>
		public static void LogExceptionErrorAndRethrow(
			LogBase log,
			string callingObjName,
			string functionName,
			Exception e,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// log a clean list of exceptions
			Log(log,"An exception occurred associated with the following:");
			// Same layout as LogExceptionError with a caller name, then the exception is thrown
			// again.
			Indent(log);
			LogDump(log,objectToDump,nameOfObjectToDump);
			UnIndent(log);
			Log(log,"The exception:");
			Indent(log);
			Log(log,callingObjName,functionName,ExceptionHelper.GetUsefulDescription(e));
			UnIndent(log);

			// re-throw the exception
			throw e;
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions and an object structure of interest.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObj">The object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		/// <param name="objectToDump">object to dump</param>
		/// <param name="nameOfObjectToDump">name of object to dump</param>
		public static void LogExceptionError(
			LogBase log,
			object callingObj,
			string functionName,
			Exception e,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// log a clean list of exceptions
			Log(log,"An exception occurred associated with the following:");
			Indent(log);
			LogDump(log,objectToDump,nameOfObjectToDump);
			UnIndent(log);
			Log(log,"The exception:");
			Indent(log);
			Log(log,callingObj,functionName,ExceptionHelper.GetUsefulDescription(e));
			UnIndent(log);
		}

		/// <remarks>Logs the data associated with an Exception.  
		///	<para>Logs a clean list of exceptions and an object structure of interest.</para>
		/// </remarks>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="callingObjName">The name of the object on which the method was called</param>
		/// <param name="functionName">Method where the exception occurs</param>
		/// <param name="e">exception which a list of error messages will be made from</param>
		/// <param name="objectToDump">object to dump</param>
		/// <param name="nameOfObjectToDump">name of object to dump</param>
		public static void LogExceptionError(
			LogBase log,
			string callingObjName,
			string functionName,
			Exception e,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// log a clean list of exceptions
			Log(log,"An exception occurred associated with the following:");
			Indent(log);
			LogDump(log,objectToDump,nameOfObjectToDump);
			UnIndent(log);
			Log(log,"The exception:");
			Indent(log);
			Log(log,callingObjName,functionName,ExceptionHelper.GetUsefulDescription(e));
			UnIndent(log);
		}

		/// <summary>Abbreviates a list of SQL being run.
		///		Dumps the command text of the delete, insert, select and update commands.
		/// </summary>
		/// <param name="indenter">indenter</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpIDbDataAdapterCommandText(
			Indentation indenter,
			IDbDataAdapter obj,
			string prefix
			) {
			// obj must be non-null. With a null prefix there is neither a heading nor an extra
			// indent, since Indent(bool) and UnIndent(bool) take the same test.
			string ret = null;
			if (prefix!=null) {
				// ret starts null, and += on a null string treats it as empty.
				ret+=indenter.IndentString()+prefix+":"+NL;
			}
			indenter.Indent(prefix!=null);
			ret+=Dump(indenter,GetCommandText(obj.DeleteCommand),"Delete Command");
			ret+=Dump(indenter,GetCommandText(obj.InsertCommand),"Insert Command");
			ret+=Dump(indenter,GetCommandText(obj.SelectCommand),"Select Command");
			ret+=Dump(indenter,GetCommandText(obj.UpdateCommand),"Update Command");
			indenter.UnIndent(prefix!=null);
			return ret;
		}
		
		/// <summary>Gets the CommandText of a Sql statement.</summary>
		/// <param name="command">command whose text is returned</param>
		/// <returns>the command text.</returns>
		protected static string GetCommandText(IDbCommand command) {
			// A null command is shown as the text "[null] command".
			string ret = "[null] command";
			if (command!=null) {
				ret = command.CommandText;
			}
			return ret;
		}

		#endregion Debug / Err Pair Functions 
		#region ***** More Debug/Err Pair Functions ***********************
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		/// <param name="ex">The exception from which an abbreviated list of exceptions will be returned</param>
		/// <param name="objectToDump">An object which should be logged</param>
		/// <param name="nameOfObjectToDump">A string which names the object to be dumped</param>
		public static void DoublyLogExceptionError(
			System.Exception ex,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// Dbg
			if (ex != null) {
				// Dbg gets the exception together with the object dump; Err gets only the message.
				Dbg.LogExceptionError(ex,objectToDump,nameOfObjectToDump);
			}
			else {
				Dbg.Log("LoggingHelper","DoublyLogExceptionError","An unknown exception error has occurred");
			}
			// Err
			if (ex != null) {
				Err.Log(ex.Message);
			}
			else {
				Err.Log("An unknown exception error has occurred");
			}
		}
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		/// <param name="callingObject">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the err occurs</param>
		/// <param name="ex">The exception from which an abbreviated list of exceptions will be returned</param>
		/// <param name="objectToDump">An object which should be logged</param>
		/// <param name="nameOfObjectToDump">A string which names the object to be dumped</param>
		public static void DoublyLogExceptionError(
			string callingObject,
			string callingMethod,
			System.Exception ex,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// Dbg
			if (ex != null) {
				Dbg.LogExceptionError(callingObject,callingMethod,ex,objectToDump,nameOfObjectToDump);
			}
			else {
				Dbg.Log(callingObject,callingMethod,"An unknown exception error has occurred");
			}
			// Err
			if (ex != null) {
				Err.Log(ex.Message);
			}
			else {
				Err.Log("An unknown exception error has occurred");
			}
		}
		/// <summary>
		/// Create a message for both the Debug/Dbg Log and Error/Err Log.
		/// </summary>
		/// <param name="callingObject">The object on which the method was called</param>
		/// <param name="callingMethod">Method where the err occurs</param>
		/// <param name="ex">The exception from which an abbreviated list of exceptions will be returned</param>
		/// <param name="objectToDump">An object which should be logged</param>
		/// <param name="nameOfObjectToDump">A string which names the object to be dumped</param>
		public static void DoublyLogExceptionError(
			object callingObject,
			string callingMethod,
			System.Exception ex,
			object objectToDump,
			string nameOfObjectToDump
			) {
			// Dbg
			if (ex != null) {
				Dbg.LogExceptionError(callingObject,callingMethod,ex,objectToDump,nameOfObjectToDump);
			}
			else {
				Dbg.Log(callingObject,callingMethod,"An unknown exception error has occurred");
			}
			// Err
			if (ex != null) {
				Err.Log(ex.Message);
			}
			else {
				Err.Log("An unknown exception error has occurred");
			}
		}
		#endregion More Debug/Err Pair Functions 
		#region ***** Log To File Functions **********************
		/// <summary>Writes to a file</summary>
		/// <param name="log">logging object</param>
		/// <param name="filePath">path to write to</param>
		/// <param name="msg">msg</param>
		/// <param name="severity">severity</param>
		public static void LogWriteFile(
			LogBase log,
			string filePath,
			string msg,
			Severity severity
			) {
			// Nothing is written unless the log is set and both path and message are non-empty. A
			// new FileLogWriter is created for each call.
			if (log!=null && !EmptyString(filePath) && !EmptyString(msg)) {
				LogData data = new LogData(log,msg,severity);
				FileLogWriter fileLog = new FileLogWriter(filePath);
				fileLog.Write(data);
			}
		}
		
		/// <summary>Writes to a file conditionally</summary>
		/// <param name="log">logging object</param>
		/// <param name="testCondition">testCondition</param>
		/// <param name="filePath">path to write to</param>
		/// <param name="msg">msg</param>
		/// <param name="severity">severity</param>
		public static void LogWriteFile(
			LogBase log,
			bool testCondition,
			string filePath,
			string msg,
			Severity severity
			) {
			if (testCondition) {
				LogWriteFile(log,filePath,msg,severity);
			}
		}

		/// <summary>Writes to a file</summary>
		/// <param name="log">logging object</param>
		/// <param name="filePath">path to write to</param>
		/// <param name="doc">document to write to file</param>
		/// <param name="severity">severity</param>
		public static void LogWriteFile(
			LogBase log,
			string filePath,
			XmlDocument doc,
			Severity severity
			) {
			// A null document writes nothing; otherwise the whole document goes as one string.
			if (doc != null) {
				string outerXml = doc.OuterXml;
				LogWriteFile(log,filePath,outerXml,severity);
			}
		}
		
		/// <summary>Writes to a file conditionally</summary>
		/// <param name="log">logging object</param>
		/// <param name="testCondition">testCondition</param>
		/// <param name="filePath">path to write to</param>
		/// <param name="doc">document to write to file</param>
		/// <param name="severity">severity</param>
		public static void LogWriteFile(
			LogBase log,
			bool testCondition,
			string filePath,
			XmlDocument doc,
			Severity severity
			) {
			if (testCondition) {
				LogWriteFile(log,filePath,doc,severity);
			}
		}

		/// <summary>Writes to a Unique named file</summary>
		/// <param name="log">logging object</param>
		/// <param name="path">path to write to</param>
		/// <param name="suffix">additional piece of text in file name</param>
		/// <param name="msg">msg</param>
		/// <param name="severity">severity</param>
		public static void LogWriteUniqueFile(
			LogBase log,
			string path,
			string suffix,
			string msg,
			Severity severity
			) {
			// Unique names for text entries get the TXT extension.
			string filePath = GetUniqueFileName(log,path,suffix,"TXT");
			LogWriteFile(log,filePath,msg,severity);
		}
		
		/// <summary>Writes to a Unique named file</summary>
		/// <param name="log">logging object</param>
		/// <param name="testCondition">testCondition</param>
		/// <param name="path">path to write to</param>
		/// <param name="suffix">additional piece of text in file name</param>
		/// <param name="msg">msg</param>
		/// <param name="severity">severity</param>
		public static void LogWriteUniqueFile(
			LogBase log,
			bool testCondition,
			string path,
			string suffix,
			string msg,
			Severity severity
			) {
			// The name is generated before testCondition is checked, so a false condition still
			// advances the shared counter.
			string filePath = GetUniqueFileName(log,path,suffix,"TXT");
			LogWriteFile(log,testCondition,filePath,msg,severity);
		}

		/// <summary>Writes to a Unique named file</summary>
		/// <param name="log">logging object</param>
		/// <param name="path">path to write to</param>
		/// <param name="suffix">additional piece of text in file name</param>
		/// <param name="doc">document to write to file</param>
		/// <param name="severity">severity</param>
		public static void LogWriteUniqueFile(
			LogBase log,
			string path,
			string suffix,
			XmlDocument doc,
			Severity severity
			) {
			// Unique names for documents get the XML extension.
			string filePath = GetUniqueFileName(log,path,suffix,"XML");
			LogWriteFile(log,filePath,doc,severity);
		}
		
		/// <summary>Writes to a Unique named file</summary>
		/// <param name="log">logging object</param>
		/// <param name="testCondition">testCondition</param>
		/// <param name="path">path to write to</param>
		/// <param name="suffix">additional piece of text in file name</param>
		/// <param name="doc">document to write to file</param>
		/// <param name="severity">severity</param>
		public static void LogWriteUniqueFile(
			LogBase log,
			bool testCondition,
			string path,
			string suffix,
			XmlDocument doc,
			Severity severity
			) {
			string filePath = GetUniqueFileName(log,path,suffix,"XML");
			LogWriteFile(log,testCondition,filePath,doc,severity);
		}

		/// <summary>Writes to a Unique named file</summary>
		/// <param name="log">logging object</param>
		/// <param name="path">path to write to</param>
		/// <param name="suffix">additional piece of text in file name</param>
		/// <param name="extension">file extension (XML/TXT/etc.)</param>
		private static string GetUniqueFileName(
			LogBase log,
			string path,
			string suffix,
			string extension
			) {
			// Builds "<path><separator><log name>__<stamp>[__n][__suffix].<extension>", where
			// <stamp> uses "MM-dd-yy__hh_mm_ss". The first name in a given second has no index;
			// later ones in the same second get "__1", "__2" and so on. For example, a second call
			// within one second for log "App" with suffix "req" gives
			// "C:\logs\App__<stamp>__1__req.TXT". A null path leaves the name relative to the
			// current directory, and a null log leaves out the name part.
			string filePath = null;
			if (!EmptyString(path)) {
				filePath+=path;
				// "C:\logs" and "C:\logs\" give the same result.
				if (!StringHelper.EndingMatches(filePath,"" + System.IO.Path.DirectorySeparatorChar)) {
					filePath+=System.IO.Path.DirectorySeparatorChar;
				}
			}
			if (log!=null) {
				filePath+=log.Name()+"__";
			}
			string currDtm = DateTime.Now.ToString("MM-dd-yy__hh_mm_ss");
			filePath+=currDtm;
			string indexPartOfFileName = "";
			// m_lastUniqueFileNameDtm is seeded when the type initializes. Without the first-call
			// flag, a call in that same second would start at "__1".
			if (!m_firstUniqueFileName && currDtm.CompareTo(m_lastUniqueFileNameDtm)==0) {
				// we can use a further generic name
				indexPartOfFileName="__"+m_nextUniqueFileNameIndex++;
			}
			else {
				// update last dtm, reset next index, and update first boolean
				m_lastUniqueFileNameDtm = currDtm;
				// The counter and the last stamp are static, shared by all logs and folders.
				m_nextUniqueFileNameIndex = 1;
				m_firstUniqueFileName = false;
			}
			if (!EmptyString(suffix)) {
				// The suffix follows the index.
				indexPartOfFileName+="__"+suffix;
			}
			filePath+=indexPartOfFileName;
			// The dot is always added, so an empty extension leaves the name ending in ".".
			filePath+=".";
			if (!EmptyString(extension)) {
				filePath+=extension;
			}
			return filePath;
		}
		#endregion Log To File Functions 
		#endregion Log Dumping 
		#region ***** Misc Util Functions

		/// <summary>
		/// Returns a string representing diagnostic information from the StackFrame object passed in
		/// </summary>
		/// <param name="indenter">Objected used to indent debug info</param>
		/// <param name="obj">A StackFrame object</param>
		/// <param name="prefix">Anything you want</param>
		/// <returns></returns>
		public static string DumpStackFrame(
			Indentation indenter
			, object obj
			, string prefix
			) {
			// File name, line and column come from debug symbols; without them they read null or
			// 0. The hash code belongs to the frame object and carries no meaning across runs.
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if( null != obj ) {
				// get the StackFrame object and start getting properties from it
				StackFrame stackframe = (StackFrame)obj;
				ret += Dump(indenter,stackframe.GetFileColumnNumber(),"File Column Number");
				ret += Dump(indenter,stackframe.GetFileLineNumber(),"File Line Number");
				ret += Dump(indenter,stackframe.GetFileName(),"File Name");
				ret += Dump(indenter,stackframe.GetHashCode(),"Hash Code");
				ret += Dump(indenter,stackframe.GetILOffset(),"IL Offset");
				// the method name is taken from the frame's method
				ret += Dump(indenter, stackframe.GetMethod().Name,"Method");
				ret += Dump(indenter,stackframe.GetNativeOffset(),"Native Offset");
			}
			else {
				ret += indenter.IndentString() 
					+ "[null] StackFrame" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>
		/// Programmatically indent before and unindent after logging the parameters are are passed in 
		/// </summary>
		/// <param name="log">the log</param>
		/// <param name="onCondition">log the info at all?</param>
		/// <param name="callingObject">who called us</param>
		/// <param name="methodName">method name</param>
		/// <param name="heading">headline we then indent under</param>
		/// <param name="values">Array of NameValuePairs</param>
		public static void Log(
			LogBase log,
			bool onCondition,
			object callingObject,
			string methodName,
			string heading,
			StringValueNameValuePair[] values
			) {
			// Indent and UnIndent take the same onCondition, so a false condition writes nothing
			// and leaves indentation unchanged. Each name is logged with its value one level under
			// it, and null entries are skipped silently.
			Log(log,onCondition,callingObject,methodName,heading);			
			Indent(log,onCondition);
			if( null != values ) {
				int len = values.Length;
				for(int i=0; i<len; i++) {
					StringValueNameValuePair valPair = values[i] ;
					if( null != valPair ) {
						Log(log,onCondition,callingObject,methodName,valPair.Name);
						Indent(log,onCondition);
						Log(log,onCondition,callingObject,methodName,valPair.Val);
						UnIndent(log,onCondition);
					}
				}
			}
			UnIndent(log,onCondition);
		}
		
		/// <summary>
		/// Wrapper to make a logging call on baised on an empty object 
		/// </summary>
		/// <param name="log">the log</param>
		/// <param name="testObject">object under scrutiny</param>
		/// <param name="callingObject">who is calling</param>
		/// <param name="methodName">who is being called</param>
		/// <param name="heading">what is this log for</param>
		/// <param name="values">Array of StringValueNameValuePairs</param>
		public static void Log(
			LogBase log,
			object testObject,
			object callingObject,
			string methodName,
			string heading,
			StringValueNameValuePair[] values
			) {
			// The heading and values are logged only when testObject is empty.
			Log(log,EmptyObject(testObject),callingObject,methodName,heading,values);			
		}
		
		/// <summary>
		///Programmatically indent before and unindent after logging the parameters are are passed in 
		/// </summary>
		/// <param name="log">the log</param>
		/// <param name="onCondition">log the info at all?</param>
		/// <param name="heading">headline we then indent under</param>
		/// <param name="values">Array of NameValuePairs</param>
		public static void Log(
			LogBase log,
			bool onCondition,
			string heading,
			StringValueNameValuePair[] values
			) {
			// Same layout, without calling-object context.
			Log(log,onCondition,heading);			
			Indent(log,onCondition);
			if( null != values ) {
				int len = values.Length;
				for(int i=0; i<len; i++) {
					StringValueNameValuePair valPair = values[i] ;
					if( null != valPair ) {
						Log(log,onCondition,valPair.Name);
						Indent(log,onCondition);
						Log(log,onCondition,valPair.Val);
						UnIndent(log,onCondition);
					}
				}
			}
			UnIndent(log,onCondition);
		}

		/// <summary>
		/// Wrapper to make a logging call on baised on an empty object 
		/// </summary>
		/// <param name="log">the log</param>
		/// <param name="testObject">object under scrutiny</param>
		/// <param name="heading">what is this log for</param>
		/// <param name="values">Array of StringValueNameValuePairs</param>
		public static void Log(
			LogBase log,
			object testObject,
			string heading,
			StringValueNameValuePair[] values
			) {
			// The heading and values are logged only when testObject is empty.
			Log(log,EmptyObject(testObject),heading,values);			
		}

		/// <summary>
		/// True only for a non-null object that passes TypeHelper.IsTypeOf. A mismatch logs a line
		/// such as "The following object isn't a(n) DataTable, it's a(n) DataSet instead", followed
		/// by an indented dump, and needs a non-null log. A null object is logged only when
		/// logMsgIfNull is set.
		/// </summary>
		public static bool VerifiedClassTypeAndNonNull(
			LogBase log
			, object callingObject
			, string methodName
			, Type typeItMustBe
			, object objectToTest
			, bool logMsgIfNull
			) {
			bool ret = false;
			if( null != objectToTest ) {
				if (TypeHelper.IsTypeOf(objectToTest,typeItMustBe)){
					ret = true;
				}
				else {				
					Log(log,callingObject,methodName,"The following object isn't a(n) " + 
						TypeHelper.ShortSafeTypeName(typeItMustBe) + 
						", it's a(n) " + ShortClassName(objectToTest) + 
						" instead");
					// passed in type doesn't match the
					// type it supposedly is..
					log.IndentFormatters();
					// The dump sits one formatter level under the message.
					LogDump(log,objectToTest);
					log.UnIndentFormatters();
				}
			}
			else {
				if( logMsgIfNull ) {
					Log(log,callingObject,methodName,"The provided object is null");
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Like VerifiedClassTypeAndNonNull, but uses EmptyObject, so an empty string or an array
		/// holding only nulls also fails.
		/// </summary>
		public static bool VerifiedClassTypeAndNotEmpty(
			LogBase log
			, object callingObject
			, string methodName
			, Type typeItMustBe
			, object objectToTest
			, bool logMsgIfEmpty
			) {
			bool ret = false;
			if( !EmptyObject(objectToTest) ) {
				if (TypeHelper.IsTypeOf(objectToTest,typeItMustBe)){
					ret = true;
				}
				else {				
					Log(log,callingObject,methodName,"The following object isn't a(n) " + 
						TypeHelper.ShortSafeTypeName(typeItMustBe) + 
						", it's a(n) " + ShortClassName(objectToTest) + 
						" instead");
					// passed in type doesn't match the
					// type it supposedly is..
					log.IndentFormatters();
					LogDump(log,objectToTest);
					log.UnIndentFormatters();
				}
			}
			else {
				if( logMsgIfEmpty ) {
					Log(log,callingObject,methodName,"The provided object is 'empty'");
				}
			}
			return ret;
		}

		/// <summary>Dump the datagriviewcolumn object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpDataGridViewColumn(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if (obj != null) {
				System.Windows.Forms.DataGridViewColumn column = (System.Windows.Forms.DataGridViewColumn) obj;
				ret+=Dump(indenter,column.HeaderText ,"HeaderText");
				ret+=Dump(indenter,column.Name ,"Name");
				ret+=Dump(indenter,column.DisplayIndex ,"DisplayIndex");
				ret+=Dump(indenter,column.Index ,"Index");
				ret+=Dump(indenter,column.Selected ,"Selected");
				ret+=Dump(indenter,column.Displayed ,"Displayed");
				ret+=Dump(indenter,column.Visible ,"Visible");
				ret+=Dump(indenter,column.Width ,"Width");
				// CellType and ValueType are Type objects and go through DumpType in full.
				ret+=Dump(indenter,column.CellType ,"CellType");
				ret+=Dump(indenter,column.ValueType ,"ValueType");
			}
			else {
				ret+=indenter.IndentString() 
				+ "[null] DataGridViewColumn" + NL;
			}
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dump the Rectangle object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpRectangle(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			if (obj != null) {
				Rectangle rect = (Rectangle) obj;
				// Example: "(left=10, top=20, width=30, height=40)". Right and Bottom follow from
				// these.
				ret += 
					"(left=" 
					+ rect.Left 
					+ ", top=" 
					+ rect.Top
					+ ", width=" 
					+ rect.Width
					+ ", height=" 
					+ rect.Height
					+ ")"
					+ NL;
			}
			else {
				ret += "[null]" + NL;
			}
			return ret;
		}
		

		/// <summary>Dumps a ToolStripContainer object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpToolStripContainer(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if( null != obj ) {
				ToolStripContainer strips = (ToolStripContainer) obj;
				ret += Dump(indenter,strips.Bounds,"Bounds");
 				ret += Dump(indenter,strips.ClientRectangle,"Client Rectangle");
 				ret += Dump(indenter,strips.Container,"Container");
 				ret += Dump(indenter,strips.DisplayRectangle,"Display Rectangle");
				ret += Dump(indenter,strips.Enabled,"Enabled");
				ret += Dump(indenter,strips.Focused,"Focused");
				ret += Dump(indenter,strips.HasChildren,"Has Children");
				ret += Dump(indenter,strips.Location,"Location");
				ret += Dump(indenter,strips.Name,"Name");
  				// Parent and ParentForm are written as short class names only.
  				ret += Dump(indenter,ShortClassName(strips.Parent),"Parent");
  				ret += Dump(indenter,ShortClassName(strips.ParentForm),"Parent Form");
				ret += Dump(indenter,ShortClassName(strips.Site),"Site");
				ret += Dump(indenter,strips.Size,"Size");
				ret += Dump(indenter,strips.TabIndex,"Tab Index");
				ret += Dump(indenter,strips.TabStop,"Tab Stop");
				ret += Dump(indenter,ShortClassName(strips.Tag),"Tag");
				ret += Dump(indenter,strips.Text,"Text");
				ret += Dump(indenter,ShortClassName(strips.TopLevelControl),"Top Level Control");
				ret += Dump(indenter,ShortClassName(strips.TopToolStripPanel),"Top ToolStripPanel");
				ret += Dump(indenter,strips.Visible,"Visible");
			}
			else {
				ret += "[null]" + NL;
			}			
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a ToolStrip object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpToolStrip(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if( null != obj ) {
				ToolStrip strip = (ToolStrip) obj;
				ret += Dump(indenter,strip.BackColor,"BackColor");
				ret += Dump(indenter,strip.BackgroundImage,"Background Image");
				ret += Dump(indenter,strip.BackgroundImageLayout,"Background Image Layout");
				ret += Dump(indenter,strip.Bounds,"Bounds");
				ret += Dump(indenter,strip.ClientRectangle,"Client Rectangle");
				ret += Dump(indenter,ShortClassName(strip.Container),"Container");
				ret += Dump(indenter,strip.DisplayRectangle,"Display Rectangle");
				ret += Dump(indenter,strip.Enabled,"Enabled");
				ret += Dump(indenter,strip.Focused,"Focused");
				ret += Dump(indenter,strip.ForeColor,"ForeColor");
				ret += Dump(indenter,ShortClassName(strip.ImageList),"Image List");
				// Items go through the table, so each item is dumped by its own dumper.
				ret += Dump(indenter,strip.Items,"Items");
				ret += Dump(indenter,strip.Location,"Location");
				ret += Dump(indenter,strip.Name,"Name");
				ret += Dump(indenter,strip.Orientation,"Orientation");
				string parentName = null;
				if( null != strip.Parent ) {
					 if( !EmptyObject(strip.Parent.Name) ) {
						 parentName = strip.Parent.Name;
					 }
					 else {
						 // A parent with no Name shows its class instead, e.g. "Unnamed
						 // ToolStripPanel".
						 parentName = "Unnamed "+ShortClassName(strip.Parent);
					 } 
				}
				else {
					parentName = "[null]";
				}
				ret += Dump(indenter,parentName,"Parent");
				ret += Dump(indenter,ShortClassName(strip.Renderer),"Renderer");
				ret += Dump(indenter,strip.RenderMode,"Render Mode");
				ret += Dump(indenter,ShortClassName(strip.Site),"Site");
				ret += Dump(indenter,strip.Stretch,"Stretch");
				ret += Dump(indenter,strip.TabIndex,"Tab Index");
				ret += Dump(indenter,strip.TabStop,"Tab Stop");
				ret += Dump(indenter,ShortClassName(strip.Tag),"Tag");
				ret += Dump(indenter,strip.Text,"Text");
				ret += Dump(indenter,ShortClassName(strip.TopLevelControl),"Top Level Control");
				ret += Dump(indenter,strip.Visible,"Visible");
			}
			else {
				ret += "[null]" + NL;
			}			
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>Dumps a ToolStripContentPanel object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpToolStripContentPanel(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if( null != obj ) {
				ToolStripContentPanel panel = (ToolStripContentPanel) obj;
				ret += Dump(indenter,panel.BackColor,"BackColor");
				ret += Dump(indenter,panel.BackgroundImage,"Background Image");
				ret += Dump(indenter,panel.BackgroundImageLayout,"Background Image Layout");
				ret += Dump(indenter,panel.BorderStyle,"Border Style");
				ret += Dump(indenter,panel.Bounds,"Bounds");
				ret += Dump(indenter,panel.ClientRectangle,"Client Rectangle");
				ret += Dump(indenter,ShortClassName(panel.Container),"Container");
				ret += Dump(indenter,panel.Controls,"Controls");
				ret += Dump(indenter,panel.DisplayRectangle,"Display Rectangle");
				ret += Dump(indenter,panel.Enabled,"Enabled");
				ret += Dump(indenter,panel.Focused,"Focused");
				ret += Dump(indenter,panel.ForeColor,"ForeColor");
				ret += Dump(indenter,panel.HasChildren,"Has Children");
				ret += Dump(indenter,ShortClassName(panel.Parent),"Parent");
				ret += Dump(indenter,panel.Region,"Region");
				ret += Dump(indenter,ShortClassName(panel.Site),"Site");
				ret += Dump(indenter,ShortClassName(panel.Tag),"Tag");
				ret += Dump(indenter,panel.Visible,"Visible");
			}
			else {
				ret += "[null]" + NL;
			}			
			indenter.UnIndent();
			return ret;
		}

		/// <summary>Dumps a ToolStripMenuItem object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpToolStripMenuItem(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if( null != obj ) {
				ToolStripMenuItem item = (ToolStripMenuItem) obj;
				ret += Dump(indenter,item.BackColor,"BackColor");
				ret += Dump(indenter,item.Bounds,"Bounds");
				ret += Dump(indenter,item.Checked,"Checked");
				ret += Dump(indenter,ShortClassName(item.Container),"Container");
				ret += Dump(indenter,item.ContentRectangle,"Content Rectangle");
				ret += Dump(indenter,item.Enabled,"Enabled");
				ret += Dump(indenter,item.ForeColor,"ForeColor");
				ret += Dump(indenter,item.HasDropDownItems,"Has Drop Down Items");
				ret += Dump(indenter,item.Name,"Name");
				// Owner and OwnerItem are written as short class names. The strip dumper dumps its
				// Items, so dumping the owner in full here would lead back to this item.
				ret += Dump(indenter,ShortClassName(item.Owner),"Owner");
				ret += Dump(indenter,ShortClassName(item.OwnerItem),"Owner Item");
				ret += Dump(indenter,item.Selected,"Selected");
				ret += Dump(indenter,ShortClassName(item.Site),"Site");
				ret += Dump(indenter,ShortClassName(item.Tag),"Tag");
				ret += Dump(indenter,item.Text,"Text");
				ret += Dump(indenter,item.Visible,"Visible");
			}
			else {
				ret += "[null]" + NL;
			}			
			indenter.UnIndent();
			return ret;
		}

		/// <summary>
		/// Dump the Size object
		/// </summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns></returns>
		public static string DumpSize(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			if (obj != null) {
				Size point = (Size) obj;
				// Height comes first: "(height=20, width=30)".
				ret += 
					"(height=" 
					+ point.Height 
					+ ", width=" 
					+ point.Width
					+ ")"
					+ NL;
			}
			else {
				ret += "[null]" + NL;
			}
			return ret;
		}
		
		/// <summary>Dump the point object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpPoint(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithoutName(indenter,prefix);
			if (obj != null) {
				Point point = (Point) obj;
				// Example: "(x=5, y=7)".
				ret += 
					"(x=" 
					+ point.X 
					+ ", y=" 
					+ point.Y
					+ ")"
					+ NL;
			}
			else {
				ret += "[null]" + NL;
			}
			return ret;
		}
		/// <summary>Dumps a ToolStripButton object</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpToolStripButton(
			Indentation indenter,
			object obj,
			string prefix
			) {
			string ret = BasicDumpWithName(indenter,obj,prefix) + NL;
			indenter.Indent();
			if( null != obj ) {
				ToolStripButton button = (ToolStripButton) obj;
				ret += Dump(indenter,button.Checked,"Checked");
				ret += Dump(indenter,button.Enabled,"Enabled");
				ret += Dump(indenter,button.Name,"Name");
				ret += Dump(indenter,ShortClassName(button.Tag),"Tag");
				ret += Dump(indenter,button.Text,"Text");
				ret += Dump(indenter,button.Visible,"Visible");
			}
			else {
				ret += "[null]" + NL;
			}			
			indenter.UnIndent();
			return ret;
		}
		
		/// <summary>
		/// Logs all the timing done since the last setTiming was called.
		/// </summary>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testCondition">If true, log accumulated time.  If false, don't log accumulated time</param>
		/// <param name="timingKey">An identifier for a timer/timingKey</param>
		/// <param name="removeKey">If true, remove the accumulated time for this key.  If false, just write the accumulated time for this key without removing the key.</param>
		public static void LogAccumulatedTime(
			LogBase log,
			bool testCondition,
			string timingKey,
			bool removeKey
			) {
			// A null log is ignored.
			if (log!=null) {
				log.WriteAccumulatedTime(testCondition,timingKey,removeKey);
			}
		}
		
		/// <summary>
		/// Logs all the timing done since the last setTiming was called.  If the testObject is empty, log the accumulated time.  If not - don't log the accumulated time.
		/// </summary>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="testObject">If empty, log accumulated time.  If not empty, don't log accumulated time</param>
		/// <param name="timingKey">An identifier for a timer/timingKey</param>
		/// <param name="removeKey">If true, remove the accumulated time for this key.  If false, just write the accumulated time for this key without removing the key.</param>
		public static void LogAccumulatedTime(
			LogBase log,
			object testObject,
			string timingKey,
			bool removeKey
			) {
			if (log!=null) {
				log.WriteAccumulatedTime(testObject,timingKey,removeKey);
			}
		}

		/// <summary>
		/// Logs all the timing done since the last setTiming was called.
		/// </summary>
		/// <param name="log">Intended audience of log data</param>
		/// <param name="timingKey">An identifier for a timer/timingKey</param>
		/// <param name="removeKey">If true, remove the accumulated time for this key.  If false, just write the accumulated time for this key without removing the key.</param>
		public static void LogAccumulatedTime(
			LogBase log,
			string timingKey,
			bool removeKey
			) {
			if (log!=null) {
				log.WriteAccumulatedTime(timingKey,removeKey);
			}
		}
		/// <summary>Dump a MethodInfo object.</summary>
		/// <param name="indenter">indenter - class which helps with indenting</param>
		/// <param name="obj">object being dumped</param>
		/// <param name="prefix">test on left of dumped objected</param>
		/// <returns>string of the dump.</returns>
		public static string DumpMethodInfo(
			Indentation indenter,
			object obj,
			string prefix
			) {
			// One line such as "public Void Clear()"; neither the prefix nor the indentation is
			// written. MethodInfo precedes MethodBase in m_table, so methods get this short form.
			// A ConstructorInfo derives from MethodBase but not MethodInfo, so it can only reach
			// DumpMethodBase.
			string ret = "";
			indenter.Indent();
			if (obj != null) {
				System.Reflection.MethodInfo method = (System.Reflection.MethodInfo) obj;
				if (method.IsPrivate) {
					ret+="private ";
				}
				else if (method.IsPublic) {
					ret+="public ";
				}
				ret = ret+
					StringHelper.SubStringAfterLastInstanceOf(method.ReturnType.ToString(),".")+" ";
				ret = ret + method.Name + "(";
				ParameterInfo[] currMethodParams = method.GetParameters();
				if (currMethodParams != null) {
					int currNumMethodParams = currMethodParams.Length;
					for (int j=0; j<currNumMethodParams; j++) {
						if (j>0) ret += ", ";
						ParameterInfo currMethodParam = currMethodParams[j];
						if (currMethodParam != null) {
							ret = ret +
								StringHelper.SubStringAfterLastInstanceOf(currMethodParam.ParameterType.ToString(),".")+" ";
							ret += currMethodParam.Name;
						}
						else {
							ret += "<unknown>";
						}
					}
				}
				ret += ")" + NL;
			}
			else {
				ret+=indenter.IndentString() 
					+ "[null] MethodInfo" 
					+ NL;
			}
			indenter.UnIndent();
			return ret;
		}		
		#endregion Misc Util Functions 
	}
}
