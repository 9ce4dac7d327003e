/*
 * Fixes the parser's input type to string; ParseString simply passes its argument to the base
 * Parse.
 */
namespace Common.Parsers
{
	/// <summary>
	/// Summary description for StringParserBase.
	/// </summary>
	public abstract class StringParserBase : ParserBase, IStringParser
	{
        protected StringParserBase() : base(typeof(string))
		{
		}

		public virtual object[] ParseString( string source )
		{
			return base.Parse( source );
		}
	}
}
