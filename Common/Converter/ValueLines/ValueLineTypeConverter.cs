using System;
using Common.Converter;
using Common.Logging;

namespace Common.Converter.ValueLines
{
	/// <summary>
	/// Convert ValueLines to/from strings
	/// </summary>
	public class ValueLineTypeConverter : Common.TypeConverters.BaseClasses.ToFromStringTypeConverterBase
	{
		#region Class constructors
		/// <summary>
		/// ctor
		/// </summary>
		public ValueLineTypeConverter() : base()
		{
		} // end ctor
		#endregion

		#region Conversion support methods
		/// <summary>
		/// Convert from a string to the object
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		protected override object ConvertFromStringRepresentation(string obj)
		{
			ValueLine retVal = null;

			Logs.Dbg.Log ( obj, this, "ConvertFromStringRepresentation", "No object provided" );

			if ( obj != null )
			{
				// Every string is parsed as comma-separated, so any ValueLine converted back from
				// a string comes back as a CommaSeparatedValueLine.
				retVal = new CommaSeparatedValueLine ( obj );
			} // end if

			return retVal;
		} // end ConvertFromStringRepresentation()

		/// <summary>
		/// Convert from the object to the string representation of it
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		protected override string ConvertToStringRepresentation(object obj)
		{
			string retVal = null;

			// Null or non-ValueLine input yields null rather than an exception.
			if ( Logs.Dbg.VerifiedClassTypeAndNonNull ( this, "ConvertToStringRepresentation", typeof(ValueLine), obj, true ) )
			{
				ValueLine line = (ValueLine) obj;
				retVal = line.GetString ();
			} // end if

			return retVal;
		} // end ConvertToStringRepresentation()
		#endregion
	} // end class ValueLineTypeConverter
} // end namespace
