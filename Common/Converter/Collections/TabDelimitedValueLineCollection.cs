/*
 * Collection whose lines are TabDelimitedValueLine. The two overrides build one from a string or
 * from another line, while a collection of this same type is added without conversion.
 */
namespace Common.Converter.Collections
{
using System;

using Common.Converter.ValueLines;

public class TabDelimitedValueLineCollection : NewValueLineCollectionBase
{
	public TabDelimitedValueLineCollection() : base()
	{
	}

	public TabDelimitedValueLineCollection(TabDelimitedValueLineCollection collection)
	{
		AddWithoutConversion(collection);
	}

	public TabDelimitedValueLineCollection(ValueLineCollection collection)
			: base(collection)
	{
	}

	public TabDelimitedValueLineCollection(string valueLines)
			: base(valueLines)
	{
	}

	protected override ValueLine GetLineFromString(string s)
	{
		return new TabDelimitedValueLine(s);
	}

	public void Add(TabDelimitedValueLineCollection collection)
	{
		AddWithoutConversion(collection);
	}

	protected override ValueLine ConvertType(ValueLine line)
	{
		ValueLine findings = null;
		// A null line stays null rather than being wrapped.
		if (line != null)
		{
			findings = new TabDelimitedValueLine(line);
		}
		return findings;
	}

}
}
