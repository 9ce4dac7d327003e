/*
 * Specializes the string read-write spoke for comma-separated text. Each input line is parsed into
 * a CommaSeparatedValueLine, and each value line is rewrapped as one to write back out as text.
 */
using System;

using Common.Converter.ValueLines;
using Common.Readers;
using Common.Writers;

namespace Common.Converter.Spokes
{
	/// <summary>
	/// Summary description for CSVReadWriteSpoke.
	/// </summary>
	public class CSVReadWriteSpoke : StringReadWriteSpoke
	{
		public CSVReadWriteSpoke(IStringReader input, IStringWriter output): base(input, output)
		{
		}
		
		protected override ValueLine GetLineFrom(string line)
		{
			return new CommaSeparatedValueLine(line);
		}

		protected override string GetStringFrom(ValueLine line)
		{
			CommaSeparatedValueLine csvLine = new CommaSeparatedValueLine(line);
			return csvLine.GetString();
		}

		public override void OnSuccessfulConversionInput()
		{
		}

		public override void OnFailedConversionInput()
		{
		}
	}
}
