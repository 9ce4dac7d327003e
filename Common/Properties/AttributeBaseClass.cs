/*
 * Gives the program's attributes a common Dump that writes only a named header line for the
 * instance; descendants override the two-argument Dump to add their own fields.
 */
using System;

using System.Web.UI;
using System.Web.UI.WebControls;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Properties
{
	/// <summary>
	/// Summary description for AttributeBaseClass.
	/// </summary>
	public abstract class AttributeBaseClass : System.Attribute, IDumpInterface
	{
		#region Construction and Destruction
		public AttributeBaseClass()
		{
		}
		#endregion Construction and Destruction
		#region Dump
		public virtual string Dump()
		{
			return this.Dump( new Indentation(), "" );
		}
		public virtual string Dump( Indentation indenter, string prefix )
		{
			string result = LoggingHelper.BasicDumpWithName( indenter, this, prefix ) + Environment.NewLine;
			// The paired Indent and UnIndent leave the shared indenter at the depth it had on
			// entry.
			indenter.Indent();
			indenter.UnIndent();
			return result;
		}
		#endregion Dump
	}
}
