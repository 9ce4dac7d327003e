/*
 * Gives the program's exceptions a common base whose Dump writes a named header line and then the
 * message, help link, source, target site, inner exception and stack trace one level deeper.
 * Subclasses extend the dump by calling the base Dump and appending their own fields after it.
 */
using System;
using System.Runtime.Serialization;
using Common.Logging;
using Common.Util;

namespace Common.BaseClasses
{
	/// <summary>
	/// Summary description for ExceptionBase.
	/// </summary>
	public class ExceptionBase : Exception, IDumpInterface
	{
		protected string NL = HelperClassBase.NL;

		#region Construction and Destruction
		protected ExceptionBase()
		{
		}
		protected ExceptionBase( string msg )
		: base( msg )
		{
		}
		protected ExceptionBase( SerializationInfo info, StreamingContext context )
		: base( info, context )
		{
		}
		protected ExceptionBase( string msg, Exception innerException )
		: base( msg, innerException )
		{
		}
		#endregion

		#region Dumping
		public virtual string Dump()
		{
			// A fresh Indentation starts the dump at the outermost depth with no prefix.
			return this.Dump( new Indentation(), "" );
		}
		public virtual string Dump( Indentation indenter, string prefix )
		{
			string result = LoggingHelper.BasicDumpWithName( indenter, this, prefix ) + this.NL;
			// Indent and UnIndent must stay paired, because the Indentation object is shared with
			// the caller and with any nested dump.
			indenter.Indent();
			result += LoggingHelper.Dump( indenter, this.Message, "Message" );
			result += LoggingHelper.Dump( indenter, this.HelpLink, "Help Link" );
			result += LoggingHelper.Dump( indenter, this.Source, "Source" );
			result += LoggingHelper.Dump( indenter, this.TargetSite, "Target Site" );
			result += LoggingHelper.Dump( indenter, this.InnerException, "Inner Exception" );
			result += LoggingHelper.Dump( indenter, this.StackTrace, "Stack Trace" );
			indenter.UnIndent();
			return result;
		}
		#endregion Dumping
	}
}
