using System;
using System.Windows.Forms;

namespace Common.Parsers
{
	/// <summary>
    /// Provides an interface for writers that want to be able to be called simply with the data to 
    /// parse and can iterate through the data over and over until all of the data can be parsed.
    /// This interface isn't necessary, BUT it is a useful one for when the Writer is totally separate
    /// functionality from the Parser itself.  <see cref="IParser"/>
	/// </summary>
	public interface IRepeatedSegmentsParser : IParser
	{
		/// <summary>
		/// Provides the type of object that this will parse each segment into - since it is known
		/// </summary>
		/// <returns></returns>
		Type GetTypeOfResult();
	}
}
