using Common.Collections;
using Common.Converter.ValueLines;

namespace Common.Converter.Spokes
{
	/// <summary>
	/// This is the basic interface of objects that introduce ValueLine references into the conversion process
	/// </summary>
	public interface IReadingSpoke
	{
		/// <summary>
		/// Used to read the [current] settings in preparation for a conversion
		/// </summary>
		/// <returns>true if succesfully read current values for the rest of the spokes to utilize</returns>
		bool OpenInput();

		/// <summary>
		/// Determines whether or not this object has successfully opened the input resource
		/// for a conversion or not
		/// </summary>
		/// <returns></returns>
		bool OpenedInput();

		/// <summary>
		/// This method is called to provide the next line of read data
		/// </summary>
		/// <returns>the next valid line of data or null to signal no more data available</returns>
		ValueLine Read();

		/// <summary>
		/// This method is called prior to the wrap up of the hub and before the writer is closed down
		/// </summary>
		/// <param name="conversionSuccessful">determines if the conversion was successful or not</param>
		/// <returns>true if a successful close down of the input, false otherwise</returns>
		bool CloseInput(bool conversionSuccessful);

		/// <summary>
		/// This method is called to abort the reading.  This is used in cases where the
		/// reading would stop all work, and the outputs that have already been established
		/// don't need to be saved/persisted and should be ignored.
		/// </summary>
		void AbortInput();

		/// <summary>
		/// This method is called within the CloseInput method - 
		/// this method is never called if the reading was aborted due to an 
		/// exception or an invalid item being found or cancel being pressed etc etc.
		/// </summary>
		void OnSuccessfulConversionInput();
		
		/// <summary>
		/// This method is called within the CloseInput method - 
		/// this method is never called unless the reading was aborted due to an 
		/// exception or an invalid item being found or cancel being pressed etc etc.
		/// </summary>
		void OnFailedConversionInput();
	}
}
