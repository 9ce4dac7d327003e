/*
 * Generates the C# text of one void method that fills the collection by matching a single column
 * to a parameter, ordered by a second column and optionally descending. The constructor stores the
 * column names, parameter type and name, and the descending flag as named child sections, and
 * GetBody reads them back when it writes the method. The section starts with Generate stored as
 * false, and GetBody emits code only when ShouldGenerateCode returns true.
 */
using System;
using System.Data;
using Common.CodeWriters.CodeWriterSections;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.Collections;
using Common.Converter;
using Common.Converter.Values;
using Common.Converter.ValueLines;
using Common.Logging;
using Common.Util;
using CommonData.Util;

namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Code section for a search by method
	/// </summary>
	public class CSharpCodeWriterFillByMethodSection : CSharpCodeWriterMethodSection
	{
		private const string DATA_COLUMN						= "DataColumn";
		private const string ORDER_BY							= "OrderBy";
		private const string PARAMETER_TYPE						= "ParameterType";
		private const string PARAMETER_NAME						= "ParameterName";
		private const string DESCENDING							= "Descending";

		/// <summary>
		/// Both columns must be non-null, since their names are read here. The method name is
		/// HandleFillBy plus the column name camel-cased with true, and the parameter name is that
		/// name camel-cased with false. The parameter type is the column type's full name, such as
		/// System.Int32.
		/// </summary>
		public CSharpCodeWriterFillByMethodSection( DataColumn column, DataColumn orderByColumn )
			: base( column.ColumnName, "public", column.DataType.ToString(), "HandleFillBy" +StringHelper.GetCamelCasedVersionOf( column.ColumnName, true ), true )
		{
			Logs.Dbg.Log( "CSharpCodeWriterFillByMethodSection", "<init>" );

			Add( new CSharpCodeWriterNamedValueSection( DATA_COLUMN, column.ColumnName, GetIndentation() ) );
			Add( new CSharpCodeWriterNamedValueSection( ORDER_BY, orderByColumn.ColumnName, GetIndentation() ) );
			Add( new CSharpCodeWriterNamedValueSection( PARAMETER_TYPE, column.DataType.ToString(), GetIndentation() ) );
			Add( new CSharpCodeWriterNamedValueSection( PARAMETER_NAME, StringHelper.GetCamelCasedVersionOf( column.ColumnName, false ), GetIndentation() ) );
			// Descending is stored as the text of false and read back by GetDescending through
			// GetNamedValueBool.
			Add( new CSharpCodeWriterNamedValueSection( DESCENDING, false.ToString(), GetIndentation() ) );
			SetNamedValue( "Generate", false.ToString() );
		}

		#region Code overrides
		public override string GetBody()
		{
			Logs.Dbg.Log( "CSharpCodeWriterFillByMethodSection", "GetBody" );

			string	result = Environment.NewLine;

			if ( ShouldGenerateCode() == true )
			{
				result += GetCommentaryString(
							GetIndentation(),
							"Perform a search by the " + GetDataColumnName() + " column and ordered by the " + GetOrderByColumnName() + " column.",
							null,
							null );

				// Emits a method taking one parameter. Its body calls HandleSelectAllWhere with a
				// single ParameterSet pairing the quoted column name with the parameter, followed
				// by the order-by column as a string.
				result += this.GetIndentation() + GetVisibilityPhrase() + " void " + GetMethodName() + "(" + GetParameterType() + " " + GetParameterName() + ")" + Environment.NewLine;
				result += this.GetIndentation() + "{" + Environment.NewLine;
				result += this.GetIndentation() + "\tHandleSelectAllWhere( new ParameterSet[] { new ParameterSet( \"" + GetDataColumnName() + "\", " + GetParameterName() + " ) }, \"" + GetOrderByColumnName();
				// With descending set, the order string becomes for example "Name DESC" instead of
				// "Name"; the closing quote is appended after this choice.
				if ( GetDescending() == true )
				{
					result += " DESC";
				}
				result += "\" );" + Environment.NewLine;
				result += this.GetIndentation() + "}" + Environment.NewLine;
			}

			return result;
		}
		#endregion

		/// <summary>
		/// Returns the data column name, so the section shows as its column when converted to a
		/// string.
		/// </summary>
		public override string ToString()
		{
			return GetDataColumnName();
		}

		protected string GetDataColumnName()
		{
			Logs.Dbg.Log( "CSharpCodeWriterFillByMethodSection", "GetDataColumnName" );

			return GetNamedValue( DATA_COLUMN );
		}

		/// <summary>
		/// Replaces the order-by column stored by the constructor; the change takes effect on the
		/// next GetBody.
		/// </summary>
		public void SetOrderByFieldName( string orderByFieldName )
		{
			Logs.Dbg.Log( "CSharpCodeWriterFillByMethodSection", "SetOrderByFieldName" );

			SetNamedValue( ORDER_BY, orderByFieldName );
		}

		public string GetOrderByColumnName()
		{
			Logs.Dbg.Log( "CSharpCodeWriterFillByMethodSection", "GetOrderByColumnName" );

			return GetNamedValue( ORDER_BY );
		}

		protected string GetParameterType()
		{
			Logs.Dbg.Log( "CSharpCodeWriterFillByMethodSection", "GetParameterType" );

			return GetNamedValue( PARAMETER_TYPE );
		}

		protected string GetParameterName()
		{
			Logs.Dbg.Log( "CSharpCodeWriterFillByMethodSection", "GetParameterName" );

			return GetNamedValue( PARAMETER_NAME );
		}

		public void SetDescending( bool descending )
		{
			Logs.Dbg.Log( this, "SetDescending", "Setting descending" );

			SetNamedValue( DESCENDING, descending );
		}

		public bool GetDescending()
		{
			Logs.Dbg.Log( this, "GetDescending", "Getting descending" );

			return GetNamedValueBool( DESCENDING );
		}
	}
}
