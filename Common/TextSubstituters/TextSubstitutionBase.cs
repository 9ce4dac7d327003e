/*
 * Serves as the abstract base for text substitutions: it names the token being replaced, the
 * replacement text, the replace and restore operations and a description. It stores only whether
 * values may be restored, false unless the constructor is given a flag. ToString returns the
 * description.
 */
using Common.BaseClasses;
using Common.Logging.Logs;
using Common.Util;
using Common.Converter.Values;

namespace Common.TextSubstituters
{
	/// <summary>
	/// Summary description for TextSubstitutionBase.
	/// </summary>
	public abstract class TextSubstitutionBase : BaseClass, ITokenTextSubstitution
	{
		#region ITokenTextSubstitution Members

		public abstract string GetTokenBeingReplaced();

		#endregion

		#region ITextSubstitution Members

		public abstract string GetReplacementText();

		#endregion
		
		//--------------------------------------------------------------------

		// Constructors
		// ------------
		protected TextSubstitutionBase()
		{
		}
		protected TextSubstitutionBase(bool canRestore)
		{
			// Only this constructor sets the flag; the parameterless one leaves it false.
			m_canRestore = canRestore;
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		public virtual bool CanRestoreValues()
		{
			// Virtual, so a subclass can decide restorability some other way than the stored flag.
			return m_canRestore;
		}

		//------------
		//  Dumping
		//------------
		public override string ToString()
		{
			// Subclasses such as SimpleTextSubstitution override this again and also return
			// GetDescription.
			return GetDescription();
		}

		//--------------------------------------------------------------------

		// Members
		// -------
		private bool		m_canRestore	= false;

		//--------------------------------------------------------------------

		// Abstracts
		// ---------
		public abstract string GetDescription();
		public abstract string ReplaceValues(string src);
		public abstract string RestoreValues(string src);
		
	}
}
