#region Namespaces

#region System Namespaces


#endregion

#region App Namespaces

using Common.CodeWriters.CodeWriterSections;
using Common.Logging;
using Common.Util;

#endregion

#endregion

namespace Common.CodeWriters.CodeWriterSections
{
	/// <summary>
	/// Summary description for UserSectionBase.
	/// </summary>
	public abstract class UserSectionBase : Common.BaseClasses.BaseClass,
		ICodeWriterSection
	{
		#region Constructor

		public UserSectionBase( string name )
		{
			this.SetName( name );
		}

		#endregion

		#region Methods

		#region Member accessors

		/// <summary>
		/// Unlike CodeWriterSectionBase, no index suffix is added, so the markers use the bare
		/// name.
		/// </summary>
		public string GetName()
		{
			return this.NewString( this.m_name );
		}

		protected void SetName( string sectionName )
		{
			this.m_name = this.NewString( sectionName );
		}

		public void SetBody( string body )
		{
			this.m_body = this.NewString( body );
		}

		public virtual string GetBody()
		{
			return this.NewString( this.m_body );
		}
		#endregion

		#region ICodeWriterSection Members
		/// <summary>
		/// Gets the entire code body for this section as a string
		/// </summary>
		/// <returns>Returns a string of the entire code body</returns>
		public virtual string GetCode()
		{
			// Concatenating nulls gives an empty string, so a section with null heading, body and
			// footing gives "".
			string returnString = null;

			returnString += GetHeading();
			returnString += GetBody();
			returnString += GetFooting();

			return returnString;
		}

		/// <summary>
		/// Get the marker denoting the beginning of this user
		/// code section. 
		/// </summary>
		/// <returns>The beginning user code marker</returns>
		protected virtual string GetBeginningMarker()
		{
			return "[" + GetName() + "]";
		}

		/// <summary>
		/// Get the marker denoting the end of this user
		/// code section. 
		/// </summary>
		/// <returns>The ending user code marker</returns>
		protected virtual string GetEndingMarker()
		{
			return "[/" + GetName() + "]";
		}

		/// <summary>
		/// User sections have no named values, so the body is everything between the heading and
		/// the footing.
		/// </summary>
		public virtual void LoadCode( string code )
		{
			// Cleared first, so a section that is not found leaves the body null rather than
			// stale.
			SetBody( null );

			if ( code != null )
			{
				// Find the first offset of the body
				int startPos = GetBodyStartPos( code );

				if ( startPos >= 0 )
				{
					// Find the end of the body
					int endPos = GetBodyEndPos( code );
					// An end equal to the start gives an empty body, not null.
					if ( ( endPos >= 0 ) &&
						( endPos >= startPos ) )
					{
						// Get the substring
						string bodyString = code.Substring( startPos,
							( endPos - startPos ) );
						SetBody( bodyString );
					}
				}
			}
		}

		public int GetBodyStartPos( string code )
		{
			return CSharpCodeWriterHelper.GetBodyStartPos( GetHeading(), code );
		}

		public int GetBodyEndPos( string code )
		{
			return CSharpCodeWriterHelper.GetBodyEndPos( GetFooting(), code );
		}
		#endregion
		#endregion

		public override string Dump( Common.BaseClasses.Indentation indenter,
							string prefix )
		{
			string returnValue = base.Dump( indenter, prefix );
			
			indenter.Indent();
			returnValue += LoggingHelper.Dump( indenter,
				this.GetCode(),
				"Code" );
			indenter.UnIndent();

			return returnValue;
		}

		public Common.CodeWriters.ICodeWriterSection[] GetChildSections()
		{
			// User sections have no children. Callers get null, not an empty array.
			return null;
		}


		#region Member variables

		private string m_name;
		private string m_body;

		#endregion

		#region Abstract methods

		public abstract string GetHeading();

		public abstract string GetFooting();

		public abstract int GetFinalEndPos( string code );

		#endregion
	}
}
