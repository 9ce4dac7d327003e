/*
 * Reads the whole text file at the given path as one string through the base ReadToEnd, and its
 * Dump adds nothing beyond the base.
 */
namespace Common.Readers
{
using Common.BaseClasses;
using Common.Util;

public class ReadTextFileFileReader : FileReaderBase
{
	public ReadTextFileFileReader(string filePath) : base(filePath)
	{
	}

	public string ReadFile()
	{
		return ReadToEnd();
	}

	public override string Dump(Indentation indenter, string prefix)
	{
		string findings = base.Dump(indenter, prefix);
		indenter.Indent();
		indenter.UnIndent();
		return findings;
	}
}
}
