/*
 * Emits the C# source text of a constructor that forwards fixed data-access settings to a base
 * class constructor. Each setting is held as a named-value child section, and both the constructor
 * and the setters write the value as text. At output time GetBody reads the values back,
 * converting the enum and flags from text, and assembles a parameterless constructor whose ":
 * base(...)" call carries them. A constructor generated this way has an empty body.
 */
using System;
using Common.CodeWriters.CodeWriterSections;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.Logging;
using Common.Converter.Values;
using Common.Util;
using CommonData.Util;


namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{

	/// <summary>
	/// This section is used to write a constructor for a class
	/// </summary>
	public class CSharpCodeWriterBusinessObjectSetConstructorsSection: CSharpCodeWriterConstructorsSection
	{


		/// <summary>
		/// NAME is passed to the base constructor and applied again through SetName; each private
		/// constant is the key of one named-value child holding one base-constructor argument.
		/// </summary>
		public const string NAME						= "Code Writer Constructors";
		private const string CONNECTION_TYPE			= "ConnectionType";
		private const string CONNECTION_STRING			= "ConnectionString";
		private const string TABLE_NAME					= "TableName";
		private const string PRIMARY_KEY_FIELD			= "PrimaryKeyField";
		private const string CHANGE_DTM_FIELD			= "ChangeDTMField";
		private const string USE_UTC_TIME				= "UseUTCTime";
		private const string TYPE_OF_BUSINESS_OBJECT	= "TypeOfBusinessObject";
		private const string LOG_TO_AUDIT_HISTORY		= "LogToAuditHistory";


		/// <summary>
		/// Every argument is stored as a string child, the enum and flags through ToString (for
		/// example "SqlServer" or "True"), so the getters below must parse them back when GetBody
		/// runs.
		/// </summary>
		public CSharpCodeWriterBusinessObjectSetConstructorsSection(string constructorVisibilityPhrase,
			string className, ConnectionType connectionType, string connectionString, string tableName,
			string primaryKeyFieldName, string changeDateTimeFieldName, bool useUTCTimeInTable,
			string typeOfBusinessObject, bool logToAuditHistory):
			base(NAME, constructorVisibilityPhrase, className)
		{
			Add(new CSharpCodeWriterNamedValueSection(CONNECTION_TYPE, connectionType.ToString(), GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(CONNECTION_STRING, connectionString, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(TABLE_NAME, tableName, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(PRIMARY_KEY_FIELD, primaryKeyFieldName, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(CHANGE_DTM_FIELD, changeDateTimeFieldName, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(USE_UTC_TIME, useUTCTimeInTable.ToString(), GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(TYPE_OF_BUSINESS_OBJECT, typeOfBusinessObject, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(LOG_TO_AUDIT_HISTORY, logToAuditHistory.ToString(),
				GetIndentation()));

			SetName(NAME);
		}

		/// <summary>
		/// Returns ConnectionType.Unknown when no value is stored; otherwise the stored name is
		/// mapped back to the enum, so "Odbc" yields ConnectionType.Odbc.
		/// </summary>
		protected ConnectionType GetConnectionType()
		{
			ConnectionType connectionType					= ConnectionType.Unknown;

			string connectionTypeString						= GetNamedValue(CONNECTION_TYPE);
			if(connectionTypeString != null)
			{
				connectionType								=
					(ConnectionType)Common.Util.EnumHelper.GetValueFromName(typeof(ConnectionType), connectionTypeString);
			}

			return connectionType;
		}

		protected string GetConnectionString()
		{
			return GetNamedValue(CONNECTION_STRING);
		}

		protected string GetTableName()
		{
			return GetNamedValue(TABLE_NAME);
		}

		protected string GetPrimaryKeyFieldName()
		{
			return GetNamedValue(PRIMARY_KEY_FIELD);
		}

		protected string GetChangeDateTimeFieldName()
		{
			return GetNamedValue(CHANGE_DTM_FIELD);
		}

		/// <summary>
		/// A missing value reads as false; otherwise Value.AsBool parses the text, so the "True"
		/// stored by the constructor reads back as true.
		/// </summary>
		protected bool UseUTCTime()
		{
			bool useUTCTime									= false;

			string useUTCTimeString							= GetNamedValue(USE_UTC_TIME);
			if(useUTCTimeString != null)
			{
				useUTCTime									= new Value(useUTCTimeString).AsBool();
			}

			return useUTCTime;
		}


		/// <summary>
		/// Always starts with a newline and adds nothing more when ShouldGenerateCode is false. For
		/// class "Customer" with public visibility the output looks like `public Customer()` then
		/// `: base(ConnectionType.SqlServer, &lt;connection string&gt;, "Customers", "Id",
		/// "Changed", false, typeof(Customer), true)` then an empty pair of braces.
		/// </summary>
		public override string GetBody()
		{
			string body										= Environment.NewLine;

			if(ShouldGenerateCode())
			{
				body											+= GetCommentaryString(GetIndentation(), "The constructor.");

				body											=
					body + GetIndentation() + GetVisibilityPhrase() + " " + 
					GetClassName() + "() " + Environment.NewLine;
				body											+= GetChildIndentation() + ": base(";
				body											+= "ConnectionType." + GetConnectionType().ToString() + ", ";
				// Unlike the table and field names, the connection string is written without
				// surrounding quotes, so the stored text appears verbatim as a C# expression in
				// the base call.
				body											+= GetConnectionString() + ", ";
				body											+= "\"" + GetNamedValue(TABLE_NAME) + "\", ";
				body											+= "\"" + GetPrimaryKeyFieldName() + "\", ";
				body											+= "\"" + GetChangeDateTimeFieldName() + "\", ";
				// ToLower turns the "True"/"False" produced by bool.ToString into the C# literals
				// true and false.
				body											+= UseUTCTime().ToString().ToLower() + ", ";
				body											+= "typeof(" + GetNamedValue(TYPE_OF_BUSINESS_OBJECT) + "), ";
				// The audit flag is read straight from its named value and converted the same way
				// as the UTC flag.
				body											+= new Value(GetNamedValue(LOG_TO_AUDIT_HISTORY)).AsBool().ToString().ToLower();
				body											+= ")" + Environment.NewLine;
				body											+= GetIndentation() + "{" + Environment.NewLine;
				body											+= GetIndentation() + "}" + Environment.NewLine;
			}

			return body;
		}

		/// <summary>
		/// Each setter overwrites a named value created in the constructor; the new value only
		/// takes effect on the next GetBody call.
		/// </summary>
		public virtual void SetTypeOfBusinessObjectHeld(string typeOfBusinessObject)
		{
			SetNamedValue(TYPE_OF_BUSINESS_OBJECT, typeOfBusinessObject);
		}

		public virtual void SetLogChangesToAuditHistory(bool logChangesToAuditHistory)
		{
			// Stored as "True" or "False" and parsed again by Value.AsBool in GetBody.
			SetNamedValue(LOG_TO_AUDIT_HISTORY, logChangesToAuditHistory.ToString());
		}

		public void SetPrimaryKeyFieldName(string primaryKeyFieldName)
		{
			SetNamedValue(PRIMARY_KEY_FIELD, primaryKeyFieldName);
		}

		public void SetChangeDateTimeFieldName(string changeDateTimeFieldName)
		{
			SetNamedValue(CHANGE_DTM_FIELD, changeDateTimeFieldName);
		}

		public void SetTableName(string tableName)
		{
			SetNamedValue(TABLE_NAME, tableName);
		}

		public void SetConnectionType(ConnectionType connectionType)
		{
			SetNamedValue(CONNECTION_TYPE, connectionType.ToString());
		}

	}

}
