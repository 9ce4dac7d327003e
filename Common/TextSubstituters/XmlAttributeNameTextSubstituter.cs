using System;
using Common.Logging;

namespace Common.TextSubstituters
{
	/// <summary>
	/// Runs text substitutions for the specified attribute names
	/// </summary>
	public class XmlAttributeNameTextSubstituter : TextSubstituterBase
	{
		/// <summary>
		/// The attribute name to replace
		/// </summary>
		private string m_oldAttributeName;

		/// <summary>
		/// The attribute name to replace it with
		/// </summary>
		private string m_newAttributeName;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oldAttributeName">The attribute name to replace <see cref="String"/></param>
		/// <param name="newAttributeName">The attribute name to replace it with <see cref="String"/></param>
		public XmlAttributeNameTextSubstituter(string oldAttributeName, string newAttributeName) : 
			base(
				new ITextSubstituter[] 
				{
					new SimpleTextSubstitution( " " + oldAttributeName + "=", " " + newAttributeName + "=", true ),
					new SimpleTextSubstitution( " " + oldAttributeName + " =", " " + newAttributeName + " =", true ),
					new SimpleTextSubstitution( " " + oldAttributeName + ">", " " + newAttributeName + ">", true ),
					new SimpleTextSubstitution( " " + oldAttributeName + " /", " " + newAttributeName + " /", true )
				}
			)
		{
			// The base substitutions above are built from the raw parameters before these checks.
			// The leading space and trailing '=', ' =', '>' or ' /' make the match a whole
			// attribute name, e.g. " id=" does not match "userid=".
			Logs.Dbg.Log( this.EmptyObject( oldAttributeName ), this, "Constructor", "No old attribute name provided" );
			this.m_oldAttributeName = this.NewString( oldAttributeName );
			Logs.Dbg.Log( this.EmptyObject( newAttributeName ), this, "Constructor", "No new attribute name provided" );
			this.m_newAttributeName = this.NewString( newAttributeName );
		}

		/// <see cref="ITextSubstituter.GetDescription"/>
		public override string GetDescription()
		{
			// In C#, concatenating onto null treats it as empty, so desc never ends up as null.
			string desc = null;
			desc += "Replace '" + this.m_oldAttributeName + "' attribute name with '" + this.m_newAttributeName + "'";
			// Reversibility is decided by the base class.
			if ( this.CanRestoreValues() )
			{
				desc += " (reversible)";
			}
			return desc;
		}
	}
}
