/*
 * Gives string-array parsing on top of StringParserBase: it parses a string into objects and turns
 * them into strings through StringArrayHelper.
 */
using System;
using System.Data.OleDb;
using System.Resources;
using System.Web;

using Common.BaseClasses;
using Common.Util ;

namespace Common.Parsers
{
    /// <summary>
    ///  Interface regarding parsing from string to string collections
    /// </summary>
    public abstract class StringToStringsParserBase : StringParserBase, IStringToStringsParser
    {
        protected StringToStringsParserBase ()
        {
        }

        public virtual String[] ParseStringToStrings ( string source ) 
        {
            // Whatever ParseString returns for null or empty input is passed straight to the
            // helper.
            Object[] v = ParseString ( source ) ;
            return StringArrayHelper.GetStrings ( v ) ;
        }
    }
}
