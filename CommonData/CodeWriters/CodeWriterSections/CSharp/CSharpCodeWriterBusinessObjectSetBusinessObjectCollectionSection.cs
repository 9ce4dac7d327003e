/*
 * Generates C# source text for a business-object collection class. Two named values hold the
 * state: the business object's class name, and a comma-separated list of name=type column entries.
 * SetColumnData builds that list from a DataColumnCollection and GetColumnData parses it back into
 * name/value pairs. GetBody reads both and, when ShouldGenerateCode returns true, emits an
 * indexer, an enumerator built on one position field, a typed HandleAddRow whose parameters and
 * row assignments come from the columns, and a primary-key lookup. Set the name and columns before
 * calling GetBody, since it reads them at that point.
 */
using System;
using System.Data;
using System.Collections;
using Common.CodeWriters.CodeWriterSections;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.Util;
using Common.Collections;
using Common.Converter;
using Common.Converter.Values;
using Common.Converter.ValueLines;
using Common.Logging;
using CommonData.Util;

namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// A collection of business objects.
	/// </summary>
	public class CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection : CSharpCodeWriterSectionBase
	{
		/// <summary>
		/// Passed to the base constructor as this section's name; public so callers can refer to
		/// the section by it.
		/// </summary>
		public const string NAME								= "Code Writer Business Object Collection";

		/// <summary>
		/// Keys of the two child named-value sections added in the constructor; every get and set
		/// in this class goes through these keys.
		/// </summary>
		private const string BUSINESS_OBJECT_NAME				= "BusinessObjectName";
		private const string COLUMNS							= "Columns";

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection()
			: base( CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection.NAME )
		{
			// Both child sections start with the text MyBusinessObject, so GetBusinessObjectName
			// returns that until SetBusinessObjectName replaces it.
			Add( new CSharpCodeWriterNamedValueSection( BUSINESS_OBJECT_NAME, "MyBusinessObject", GetIndentation() ) );
			// The Columns default contains no '=' sign, so GetColumnData adds no pair for it and
			// returns null until SetColumnData stores real column data.
			Add( new CSharpCodeWriterNamedValueSection( COLUMNS, "MyBusinessObject", GetIndentation() ) );
		}

		/// <summary>
		/// Parses the Columns named value back into name/type pairs by splitting each
		/// comma-separated entry at its first '='. The text before it becomes the name and the rest
		/// becomes the type, so "Id=System.Int32,Name=System.String" yields two pairs. The result
		/// stays null when the value is null or no entry qualifies.
		/// </summary>
		protected NameValuePair[] GetColumnData()
		{
			NameValuePair[]	result = null;

			string	columnsString = GetNamedValue( COLUMNS );
			
			if ( columnsString != null )
			{
				CommaSeparatedValueLine	line = new CommaSeparatedValueLine( columnsString );

				for ( int i = 0, Count = line.Count; i < Count; ++i )
				{
					string	colString = line.GetStringAt( i );
					Logs.Dbg.Log( colString, this, "GetColumnData", "No column string at " + i );
					if ( colString != null )
					{
						Logs.Dbg.Log( ( colString.IndexOf( "=" ) < 0 ), this, "GetColumnData", "The column string at " + i + " has the wrong format (" + colString + ")" );
						// Entries without '=' are dropped rather than failing the whole parse.
						if ( colString.IndexOf( "=" ) >= 0 )
						{
							// An entry starting with '=' gives an empty name, which still passes
							// the null check and is added.
							string	colName = colString.Substring( 0, colString.IndexOf( "=" ) );
							Logs.Dbg.Log( colName, this, "GetColumnData", "The column string at " + i + " has no name (" + colString + ")" );
							if ( colName != null )
							{
								// Everything after the first '=' is the type, so any further '='
								// signs stay in the type text.
								string	colType = colString.Substring( colString.IndexOf( "=" ) + 1 );
								Logs.Dbg.Log( colType, this, "GetColumnData", "The column string at " + i + " has no type (" + colString + ")" );
								if ( colType != null )
								{
									NameValuePair	nvp = new NameValuePair( colName, colType );
									// Pairs are appended one at a time, keeping the column order
									// of the stored line.
									result = ( NameValuePair[] )ArrayHelper.Append( result, nvp, typeof( NameValuePair ) );
								}
							}
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Serialises the columns into the Columns named value as one comma-separated line, with
		/// one entry per non-null column. Each entry is built from a NameValuePair of the column
		/// name and the full name of its data type, for example OrderId and System.Int32. A null
		/// collection leaves the stored value unchanged; calling it again replaces the whole list.
		/// </summary>
		public void SetColumnData( DataColumnCollection columns )
		{
			Logs.Dbg.Log( columns, this, "SetColumnData", "No columns provided" );

			if ( columns != null )
			{
				CommaSeparatedValueLine	line = new CommaSeparatedValueLine();

				for ( int i = 0, Count = columns.Count; i < Count; ++i )
				{
					DataColumn	column = columns[ i ];
					Logs.Dbg.Log( column, this, "SetColumnData", "No column at " + i );
					if ( column != null )
					{
						string			name = column.ColumnName;
						// Type.ToString gives the namespace-qualified name such as System.String,
						// which GetBody later emits as the parameter type.
						string			type = column.DataType.ToString();
						NameValuePair	nvp = new NameValuePair( name, type );

						line.Add( new Value( nvp.ToString() ) );
					}
				}

				// Stored only after every column is added, so the named value is replaced once
				// with the complete line.
				this.SetNamedValue( COLUMNS, line.GetString() );
			}
		}
	
		public string GetBusinessObjectName()
		{
			return GetNamedValue( BUSINESS_OBJECT_NAME );
		}

		public void SetBusinessObjectName( string name )
		{
			SetNamedValue( BUSINESS_OBJECT_NAME, name );
		}

		/// <summary>
		/// Builds the collection's members as text, each line prefixed with this section's
		/// indentation. The result always starts with a newline, and when ShouldGenerateCode
		/// returns false that newline is all it returns.
		/// </summary>
		public override string GetBody()
		{
			string	result = Environment.NewLine;

			if ( ShouldGenerateCode() == true )
			{
				result += GetCommentaryString( GetIndentation(), "The collection of business objects.", null, "The selected business object." );
				// Indexer: wraps the row from HandleGetRowAt in a new business object built from
				// the collection and the row, and returns null when no row exists at the index.
				result += this.GetIndentation() + "public " + GetBusinessObjectName() + " this[int index]" + Environment.NewLine;
				result += this.GetIndentation() + "{" + Environment.NewLine;
				result += this.GetChildIndentation() + "get" + Environment.NewLine;
				result += this.GetChildIndentation() + "{" + Environment.NewLine;
				result += this.GetChildIndentation() + "\t" + GetBusinessObjectName() + " result = null;" + Environment.NewLine;
				result += Environment.NewLine;
				result += this.GetChildIndentation() + "\tDataRow row = HandleGetRowAt(index);" + Environment.NewLine;
				result += this.GetChildIndentation() + "\tDbg.Log(row, this, \"this[index]\", \"No row found at \" + index);" + Environment.NewLine;
				result += this.GetChildIndentation() + "\tif (row != null)" + Environment.NewLine;
				result += this.GetChildIndentation() + "\t{" + Environment.NewLine;
				result += this.GetChildIndentation() + "\t\tresult = new " + GetBusinessObjectName() + "(this, ref row);" + Environment.NewLine;
				result += this.GetChildIndentation() + "\t}" + Environment.NewLine;
				result += this.GetChildIndentation() + Environment.NewLine;
				result += this.GetChildIndentation() + "\treturn result;" + Environment.NewLine;
				result += this.GetChildIndentation() + "}" + Environment.NewLine;
				result += this.GetIndentation() + "}" + Environment.NewLine;

				result += Environment.NewLine;

				result += GetCommentaryString( GetIndentation(), "Returns the business object enumerator.", null, "The enumerator." );
				// GetEnumerator returns the collection itself, so the generated class acts as its
				// own enumerator and all enumeration shares the single position field emitted
				// below.
				result += this.GetIndentation() + "public IEnumerator GetEnumerator()" + Environment.NewLine;
				result += this.GetIndentation() + "{" + Environment.NewLine;
				result += this.GetIndentation() + "\treturn this;" + Environment.NewLine;
				result += this.GetIndentation() + "}" + Environment.NewLine;

				result += Environment.NewLine;

				// Starts at -1 so the first MoveNext moves to row 0; Reset puts it back to -1.
				result += this.GetIndentation() + "private int currentBusinessObjectPosition = -1;" + Environment.NewLine;

				result += Environment.NewLine;

				result += GetCommentaryString( GetIndentation(), "Returns the current enumerated business object.", null, "The business object." );
				result += this.GetIndentation() + "public object Current" + Environment.NewLine;
				result += this.GetIndentation() + "{" + Environment.NewLine;
				result += this.GetIndentation() + "\tget" + Environment.NewLine;
				result += this.GetIndentation() + "\t{" + Environment.NewLine;
				result += this.GetIndentation() + "\t\treturn this[currentBusinessObjectPosition];" + Environment.NewLine;
				result += this.GetIndentation() + "\t}" + Environment.NewLine;
				result += this.GetIndentation() + "}" + Environment.NewLine;

				result += Environment.NewLine;

				result += GetCommentaryString( GetIndentation(), "Moves the enumerator to the next position.", null, "True, if successful." );
				result += this.GetIndentation() + "public bool MoveNext()" + Environment.NewLine;
				result += this.GetIndentation() + "{" + Environment.NewLine;
				result += this.GetIndentation() + "\tbool result = false;" + Environment.NewLine;
				result += Environment.NewLine;
				// MoveNext pre-increments, then compares with HandleGetResultsCount on each call.
				// With a count of 2 the position goes -1 to 0 (true), 1 (true), then 2 (false).
				// Current then indexes the collection at that position.
				result += this.GetIndentation() + "\tint count = HandleGetResultsCount();" + Environment.NewLine;
				result += this.GetIndentation() + "\tif (++currentBusinessObjectPosition < count)" + Environment.NewLine;
				result += this.GetIndentation() + "\t{" + Environment.NewLine;
				result += this.GetIndentation() + "\t\tresult = true;" + Environment.NewLine;
				result += this.GetIndentation() + "\t}" + Environment.NewLine;
				result += Environment.NewLine;
				result += this.GetIndentation() + "\treturn result;" + Environment.NewLine;
				result += this.GetIndentation() + "}" + Environment.NewLine;

				result += Environment.NewLine;

				result += GetCommentaryString( GetIndentation(), "Resets the enumerator to the initial position." );
				result += this.GetIndentation() + "public override void Reset()" + Environment.NewLine;
				result += this.GetIndentation() + "{" + Environment.NewLine;
				result += this.GetIndentation() + "\tcurrentBusinessObjectPosition = -1;" + Environment.NewLine;
				result += this.GetIndentation() + "}" + Environment.NewLine;

				result += Environment.NewLine;

				// Both strings start null, and C# concatenation treats null as empty. With no
				// usable columns, the emitted HandleAddRow therefore has an empty parameter list
				// and no field assignments.
				string	parameterList = null;
				string	setFieldValues = null;
				// Builds two pieces from the column pairs: the typed parameter list of
				// HandleAddRow, and one row-assignment line per column. Pairs with a null name or
				// type are skipped.
				NameValuePair[]	columnData = GetColumnData();
				Logs.Dbg.Log( columnData, this, "GetBody", "No column data found" );
				if ( columnData != null )
				{
					bool	first = true;
					for ( int i = 0, count = columnData.Length; i < count; ++i )
					{
						NameValuePair	nvp = columnData[ i ];
						Logs.Dbg.Log( nvp, this, "GetBody", "No name/value pair at " + i );
						if ( nvp != null )
						{
							string	colName = nvp.Name;
							Logs.Dbg.Log( colName, this, "GetBody", "No name found for colum at " + i );
							if ( colName != null )
							{
								object	colType = nvp.Val;
								Logs.Dbg.Log( colType, this, "GetBody", "No value for column at " + i );
								if ( colType != null )
								{
									string	colTypeString = colType.ToString();
									// The first flag puts ", " between parameters only, never
									// before the first one.
									if ( first == true )
									{
										first = false;
									}
									else
									{
										parameterList += ", ";
									}
									// The same camel-cased name serves as the parameter and as the
									// right side of the matching assignment, while the row keeps
									// the original column name as its key. For an Id column of
									// System.Int32 this adds the parameter System.Int32 plus the
									// camel-cased name, and the line row["Id"] = that name;.
									string	camelCasedName = StringHelper.GetCamelCasedVersionOf( colName, false );
									parameterList += colTypeString + " " + camelCasedName;
									setFieldValues += this.GetIndentation() + "\t\t\trow[\"" + colName + "\"] = " + camelCasedName + ";" + Environment.NewLine;
								}
							}
						}
					}
				}

				result += GetCommentaryString( GetIndentation(), "Add a row (a business object).", null, "The row that was added." );
				// HandleAddRow gets a new DataRow from the parameterless HandleAddRow overload,
				// writes each column value into it, then wraps it in a business object.
				result += this.GetIndentation() + "public " + GetBusinessObjectName() + " HandleAddRow(" + parameterList + ")" + Environment.NewLine;
				result += this.GetIndentation() + "{" + Environment.NewLine;
				result += this.GetIndentation() + "\t" + GetBusinessObjectName() + " result = null;" + Environment.NewLine;
				result += Environment.NewLine;
				result += this.GetIndentation() + "\tDataRow row = HandleAddRow();" + Environment.NewLine;
				result += this.GetIndentation() + "\tDbg.Log(row, this, \"HandleAddRow\", \"No new data row obtained for \" + ObjectHelper.ShortClassName(this));" + Environment.NewLine;
				result += this.GetIndentation() + "\tif (row != null)" + Environment.NewLine;
				result += this.GetIndentation() + "\t{" + Environment.NewLine;
				result += this.GetIndentation() + "\t\ttry" + Environment.NewLine;
				result += this.GetIndentation() + "\t\t{" + Environment.NewLine;
				// Field assignments come before the business object is created and sit inside the
				// try. A failing assignment therefore goes to HandleError and the method returns
				// null.
				result += setFieldValues;
				result += this.GetIndentation() + "\t\t\tresult = new " + GetBusinessObjectName() + "(this, ref row);" + Environment.NewLine;
				result += this.GetIndentation() + "\t\t}" + Environment.NewLine;
				result += this.GetIndentation() + "\t\tcatch (Exception ex)" + Environment.NewLine;
				result += this.GetIndentation() + "\t\t{" + Environment.NewLine;
				result += this.GetIndentation() + "\t\t\tHandleError(\"HandleAddRow\", \"Failed to set field values\", ex);" + Environment.NewLine;
				result += this.GetIndentation() + "\t\t}" + Environment.NewLine;
				result += this.GetIndentation() + "\t}" + Environment.NewLine;
				result += Environment.NewLine;
				result += this.GetIndentation() + "\treturn result;" + Environment.NewLine;
				result += this.GetIndentation() + "}" + Environment.NewLine;

				result += Environment.NewLine;

				result += GetCommentaryString( GetIndentation(), "Find the business object in the collection with the specified primary key value." );
				// Primary-key lookup: wraps the row from HandleFindRowByPrimaryKeyValue in a
				// business object, or returns null when no row is found.
				result += this.GetIndentation() + "public " + GetBusinessObjectName() + " HandleFindBusinessObjectbyPrimaryKeyValue(decimal primaryKeyValue)" + Environment.NewLine;
				result += this.GetIndentation() + "{" + Environment.NewLine;
				result += this.GetChildIndentation() + GetBusinessObjectName() + " result = null;" + Environment.NewLine;
				result += Environment.NewLine;
				result += this.GetChildIndentation() + "DataRow row = HandleFindRowByPrimaryKeyValue(primaryKeyValue);" + Environment.NewLine;
				result += this.GetChildIndentation() + "if (row != null)" + Environment.NewLine;
				result += this.GetChildIndentation() + "{" + Environment.NewLine;
				result += this.GetChildIndentation() + "\tresult = new " + GetBusinessObjectName() + "(this, ref row);" + Environment.NewLine;
				result += this.GetChildIndentation() + "}" + Environment.NewLine;
				result += Environment.NewLine;
				result += this.GetChildIndentation() + "return result;" + Environment.NewLine;
				result += this.GetIndentation() + "}" + Environment.NewLine;
				
				result += Environment.NewLine;
			}

			return result;
		}
	}
}
