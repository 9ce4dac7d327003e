/*
 * Enumerates two-letter codes, with the placeholder __ first so it holds the default value zero.
 */
namespace Common.Util
{
	/// <summary>Provides an enumeration of states</summary>
	public enum States 
	{
		/// <summary>
		/// Each value is its position in this list, so inserting or moving a member renumbers every
		/// member after it.
		/// </summary>
		__, AK, AL, AR, AZ, CA, CT, CO, DC, DE, FL, GA, HI, 
		ID, IL, IN, IA, KS, KY, LA, MA, MD, MI, MN, MO, MS, 
		MT, NC, ND, NE, NH, NJ, NM, NV, NY, OH, OK, OR, PA, 
		RI, SC, SD, TN, TX, UT, VA, VT, WA, WI, WV, WY, ME
	};
}
