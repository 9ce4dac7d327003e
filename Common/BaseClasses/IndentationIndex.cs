using System.Collections;
using Common.Logging;
using Common.Util;

namespace Common.BaseClasses
{
	/// <summary>
	/// Keep track of Indentation indentation points
	/// </summary>
	public class IndentationIndex : BaseClass
	{

		/// <summary>
		/// Store the hard index value of the Indentation objects
		/// </summary>
		private Hashtable m_indenters = new Hashtable ();


		#region Class constructors
		/// <summary>
		/// Starts with no restore points, so RestoreIndentationPoints does nothing until one is
		/// set.
		/// </summary>
		public IndentationIndex()
		{
		} // end ctor

		public IndentationIndex ( Common.BaseClasses.Indentation indenter )
		{
			// Records the indenter's current depth now, so a later restore returns it to this
			// depth.
			SetIndentationRestorePointFor ( indenter );
		} // end ctor
		#endregion
		#region Accessor/mutator methods - Indentations
		/// <summary>
		/// Set a restore point for an Indentation object
		/// </summary>
		/// <param name="indenter"></param>
		public void SetIndentationRestorePointFor ( Indentation indenter )
		{
			Logs.Dbg.Log ( indenter, this, "SetIndentationRestorePointFor", "No Indentation object provided" );
			// A null indenter is ignored, so no null key enters the table.
			if ( indenter != null )
			{
				// Setting a point again for the same indenter overwrites the stored depth;
				// Hashtable.Add would throw on a duplicate key.
				if ( m_indenters.ContainsKey ( indenter ) )
				{
					m_indenters [ indenter ] = indenter.NumberOfIndentations;
				} // end if
				else
					m_indenters.Add ( indenter, indenter.NumberOfIndentations );
			} // end if
		} // end SetIndentationRestorePointFor()

		/// <summary>
		/// Restore the Indentation objects
		/// </summary>
		public void RestoreIndentationPoints ()
		{
			if ( m_indenters != null )
			{
				int count = m_indenters.Count;
				for ( int i = 0; i < count; i++ )
				{
					// Key and value are both fetched by position i, so they must come from the
					// same enumeration order of the table.
					object key = HashtableHelper.GetKeyAt ( m_indenters, i );

					Logs.Dbg.Log ( key, this, "RestoreIndentationPoints", "No object at " + i );

					if ( key != null )
					{
						if ( Logs.Dbg.VerifiedClassTypeAndNonNull ( this, "RestoreIndentationPoints", typeof(Indentation), key, true ) )
						{ 
							Indentation indenter = (Indentation) key;
							object val = HashtableHelper.GetObjectAt ( m_indenters, i );
							if ( Logs.Dbg.VerifiedClassTypeAndNonNull ( this, "RestoreIndentationPoints", typeof(int), val, true ) )
							{
								int numIndents = (int) val;
								// Restoring leaves the table unchanged, so the same points can be
								// restored again.
								indenter.NumberOfIndentations = numIndents;
							} // end if
						} // end if
					} // end if
				} // end for
			} // end if
		} // end RestoreIndentationPoints()
		#endregion

	} // end class IndentationIndex
} // end namespace
