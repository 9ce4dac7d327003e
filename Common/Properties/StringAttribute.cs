namespace Common.Properties
{
	/// <summary>
	/// Summary description for StringAttribute.
	/// </summary>
	public class StringAttribute : AttributeBaseClass
	{
		/// <summary>
		/// Never null: SetValue stores "" in place of null.
		/// </summary>
		private string m_value = "";
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="val">Value to use when constructing to this attribute</param>
		public StringAttribute( string val )
		{
			SetValue( val );
		}
        /// <summary>
        /// Sets the value that this attribute holds
        /// </summary>
        /// <param name="val"></param>
		protected void SetValue( string val )
		{
			if ( val != null )
			{
				m_value = Common.Util.HelperClassBase.NewString( val );
			}
			else
			{
				m_value = "";
			}
		}
        /// <summary>
        /// Handle to the value that this holds
        /// </summary>
		public string StringValue
		{
			// Reads and writes both go through HelperClassBase.NewString, and setting null yields
			// "" as in the constructor.
			get { return Common.Util.HelperClassBase.NewString( m_value ); }
			set { SetValue( value ); }
		}
	}
}
