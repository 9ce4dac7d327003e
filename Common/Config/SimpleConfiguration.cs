namespace Common.Config
{
	/// <summary>
	/// Load a config section, by a key
	/// </summary>
	public class SimpleConfiguration : ConfigurationBase
	{
		#region Class ctor
		public SimpleConfiguration() : base ()
		{
		} // end ctor

		/// <summary>
		/// The adapter goes to the base; the parameterless constructor leaves the adapter to
		/// ConfigurationBase.
		/// </summary>
		public SimpleConfiguration(  Adapters.IConfigurationAdapter adapter ) : base ( adapter )
		{
		} // end ctor
		#endregion
		
		#region Dump() method
		/// <summary>
		/// Dump this object to a string
		/// </summary>
		/// <returns></returns>
		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string retVal = base.Dump ( indenter, prefix );
			// Adds nothing to the base dump; the paired calls leave the indenter depth unchanged.
			indenter.Indent ();
			indenter.UnIndent ();

			return retVal;
		} // end Dump()
		#endregion

	} // end class SimpleConfiguration
} // end namespace
