using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.TextSubstituters
{
	/// <summary>
	/// Summary description for TextSubstituterBase.
	/// </summary>
	public abstract class TextSubstituterBase : BaseClass, ITextSubstituter
	{
		#region Construction and Destruction
		/// <summary>
		/// A null array is logged and treated as no substitutions.
		/// </summary>
		public TextSubstituterBase( ITextSubstituter[] substitutions )
		{
			this.SetSubstitutions( substitutions );
		}
		public TextSubstituterBase( ITextSubstitutionCollection substitutions )
		{
			// The collection must not be null here; ToArray is called on it directly.
			this.SetSubstitutions( substitutions.ToArray() );
		}
		#endregion Construction and Destruction
		#region Reversability
		/// <summary>
		/// True when there are no substitutions or every non-null one is reversible. Null entries
		/// are skipped, and the loop stops at the first one that is not reversible.
		/// </summary>
		public virtual bool CanRestoreValues()
		{
			bool result = true;

			//--- Make sure that all individual substitutions can be reversed ---
			if ( m_substitutions != null )
			{
				int count = m_substitutions.Length;
				for ( int iIndex = 0; iIndex < count; iIndex++ )
				{
					ITextSubstituter substitution = m_substitutions[iIndex];
					Logs.Dbg.Log( substitution, this, "CanRestore", "No substitution at " + iIndex );

					if ( substitution != null )
					{
						if ( !substitution.CanRestoreValues() )
						{
							result = false;
							break;
						}
					}
				}
			}

			return result;
		}
		#endregion Reversability
		#region Substitutions
		private ITextSubstituter[] m_substitutions;
		private void SetSubstitutions( ITextSubstituter[] substitutions )
		{
			Logs.Dbg.Log( substitutions, this, "SetSubstitutions", "No substitutions provided" );
			m_substitutions = substitutions;
		}
		protected ITextSubstituter[] GetSubstitutions()
		{
			return m_substitutions;
		}
		#endregion Substitutions
		#region Values
		/// <summary>
		/// Order: pre-process, each substitution in array order with every one fed the previous
		/// output, post-process, then wrap in prefix and suffix.
		/// </summary>
		public virtual string ReplaceValues( string src )
		{
			//--- Do we have substitutions to perform? ---
			string result = this.NewString( src );
			result = this.DoSubstitutionsPreProcess( result );

			//--- Make sure we have some substitutions ---
			ITextSubstituter[] substitutions = this.GetSubstitutions();
			Logs.Dbg.Log( this.EmptyArray( substitutions ), this, "ReplaceValues", "No substitutions found" );

			if ( !this.EmptyArray( substitutions ) )
			{
				//--- Replace all secondary tokens within this one ---
				int count = substitutions.Length;
				for ( int iIndex = 0; iIndex < count; iIndex++ )
				{
					ITextSubstituter substitution = substitutions[iIndex];
					Logs.Dbg.Log( substitution, this, "ReplaceValues", "No substitution at " + iIndex );

					if ( substitution != null )
						result = substitution.ReplaceValues( result );
				}
			}

			//--- Return the possibly-modified token text ---
			result = this.DoSubstitutionsPostProcess( result );
			result = this.AddPrefixAndSuffixTo( result );

			return result;
		}
		protected virtual string DoSubstitutionsPreProcess( string src )
		{
			//--- May be overridden by descendents ---
			return src;
		}
		protected virtual string DoSubstitutionsPostProcess( string src )
		{
			//--- May be overridden by descendents ---
			return src;
		}
		public virtual string RestoreValues( string src )
		{
			string result = this.NewString( src );

			//--- Do any pre-processing ---
			result = this.DoRestorePreProcess( result );

			//--- Make sure we have some substitutions ---
			ITextSubstituter[] substitutions = this.GetSubstitutions();
			Logs.Dbg.Log( this.EmptyArray( substitutions ), this, "RestoreValues", "No substitutions found" );

			if ( !this.EmptyArray( substitutions ) )
			{
				//--- Restore the substitutions in reverse order ---
				int count = substitutions.Length;
				// Reverse order so each substitution undoes its own change on the text as it left
				// it. For [A, B], replace gives B(A(x)), and restore undoes B first, then A.
				for ( int iIndex = count - 1; iIndex >= 0; iIndex-- )
				{
					ITextSubstituter substitution = substitutions[iIndex];
					Logs.Dbg.Log( substitution, this, "RestoreValues", "No substitution at " + iIndex );

					if ( substitution != null )
						result = substitution.RestoreValues( result );
				}
			}

			//--- Finish off any extra-restore work before we return ---
			result = this.DoRestorePostProcess( result );
			result = this.RemovePrefixAndSuffixFrom( result );

			return result;
		}
		protected virtual string DoRestorePreProcess( string src )
		{
			//--- May be overridden by descendents ---
			return src;
		}
		protected virtual string DoRestorePostProcess( string src )
		{
			//--- May be overridden by descendents ---
			return src;
		}
		#endregion Values
		#region Prefix and Suffix
		protected virtual string GetPrefixText()
		{
			//--- May be overridden ---
			return null;
		}
		protected virtual string GetSuffixText()
		{
			//--- May be overridden ---
			return null;
		}
		protected string AddPrefixAndSuffixTo( string src )
		{
			// A null prefix or suffix concatenates as an empty string, so by default the text
			// comes back unwrapped.
			return this.GetPrefixText() + src + this.GetSuffixText();
		}
		/// <summary>
		/// Removal goes by length only; the text is not checked for the prefix or suffix. With a
		/// 3-char prefix, a 4-char suffix and a 2-char NL, 3 chars are cut from the front and 6
		/// from the end. Shorter text makes Substring throw ArgumentOutOfRangeException.
		/// </summary>
		protected string RemovePrefixAndSuffixFrom( string src )
		{
			string result = src;

			if ( result != null )
			{
				int iPrefixThickness = 0;
				string szPrefix = this.GetPrefixText();

				if ( szPrefix != null )
				{
					iPrefixThickness = szPrefix.Length;
					result = result.Substring( iPrefixThickness );
				}

				int iSuffixThickness = 0;
				string szSuffix = this.GetSuffixText();

				if ( szSuffix != null )
				{
					//--- Take into account the fact that the cspec contents will have an added carriage return after the prefix and before the suffix ---
					iSuffixThickness = szSuffix.Length + BaseClass.NL.Length;
					result = result.Substring( 0, result.Length - iSuffixThickness );
				}
			}

			return result;
		}
		#endregion Prefix and Suffix
		#region Misc...
		public virtual string GetDescription()
		{
			string result = null;
			// A null or empty substitution list yields "No substitutions".
			string[] szaSubstitutions = ArrayHelper.GetToStringValues( m_substitutions );

			if ( szaSubstitutions != null && szaSubstitutions.Length > 0 )
			{
				// result starts as null; += on a null string yields just "Substitutions".
				result += "Substitutions";
				
				//--- ...can they be reversed? ---
				if ( this.CanRestoreValues() )
					result += " (reversible)";

				result += ":" + BaseClass.NL;
				int count = szaSubstitutions.Length;

				for ( int iIndex = 0; iIndex < count; iIndex++ )
					result += "   " + iIndex + ": " + szaSubstitutions[iIndex] + BaseClass.NL;
			}
			else
				result = "No substitutions";

			return result;
		}
		#endregion Misc...
	}
}
