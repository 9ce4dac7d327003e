namespace Common.Util
{
	/// <summary>Provides an enumeration of genders</summary>
	public enum Genders 
	{
		/// <summary>
		/// Choose is value 0, so an unassigned Genders value reads as Choose.
		/// </summary>
		Choose,
		Male,
		Female
	};
}
