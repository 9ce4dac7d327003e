namespace Common.Collections
{
	/// <summary>
	/// A better name/Value pair
	/// </summary>
	public class NameValuePair : NameValuePairBase
	{
		#region Class constructors
		/// <summary>
		/// Ctor
		/// </summary>
		public NameValuePair ( string name, object val ) : base ( name, val )
		{
		} // end ctor

		/// <summary>
		/// Protected constructor for serialization
		/// </summary>
		protected NameValuePair() : base()
		{
		} // end ctor

		#endregion

		#region Accessor/mutator methods - Value
		// Local methods to handle the Value
		protected virtual object GetValue ()
		{
			// Val goes through these virtual methods so a subclass can keep the value elsewhere,
			// as XmlNameValuePair does with an XML document.
			return this.Item2;
		} // end GetValue

		protected virtual void SetValue ( object val )
		{
			this.Item2 = val;
		} // end SetValue

		/// <summary>
		/// The value of this pair
		/// </summary>
		public virtual object Val
		{
			get
			{
				return this.GetValue ();
			} // end get

			set
			{
				SetValue ( value );
			} // end set
		} // property Val
		#endregion

		#region Dump() method
		/// <summary>
		/// Dump this object to a string
		/// </summary>
		/// <returns></returns>
		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string retVal = base.Dump ( indenter, prefix );
			indenter.Indent ();
			// Dumps Val, not Item2, so a subclass's overridden storage is what gets shown.
			retVal += Common.Util.LoggingHelper.Dump ( indenter, Val,"Value" );
			indenter.UnIndent ();

			return retVal;
		} // end Dump()

		#endregion
 
	} // end class NameValuePair
} // end namespace
