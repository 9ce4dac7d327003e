using Common.Collections;
using Common.Converter.ValueLines;

namespace Common.Converter.Spokes
{
	/// <summary>
	/// Defines the basic interface of objects that want to receive ValueLine references
	/// as part of the conversion process.
	/// </summary>
	public interface IWritingSpoke
	{
		/// <summary>
		/// Used to read the [current] settings in preparation for a conversion
		/// </summary>
		/// <returns>true if succesfully read current values for the rest of the spokes to utilize</returns>
		bool OpenOutput();

		/// <summary>
		/// Determines whether or not this object has successfully opened the input resource
		/// for a conversion or not
		/// </summary>
		/// <returns></returns>
		bool OpenedOutput();

		/// <summary>
		/// Handles writing the given data to the target container
		/// </summary>
		/// <param name="line">the data to write to the target container</param>
		/// <returns>true upon successful data write to the target container, false otherwise</returns>
		bool Write(ValueLine line);

		/// <summary>
		/// Forces a flush of the output to the file/table at this instance in time
		/// </summary>
		void FlushOutput();

		/// <summary>
		/// Do all of the necessary things to cleanly close out the output
		/// </summary>
		/// <param name="conversionSuccessful">indicates whether the converion was successful or not</param>
		/// <returns></returns>
		bool CloseOutput(bool conversionSuccessful);

		/// <summary>
		/// Do all necessary things to abort the conversion so that no storage
		/// is changed in the process.
		/// </summary>
		void AbortOutput();

		/// <summary>
		/// Resets the writer so that it will do its job, but in 'create or replace' mode - 
		/// this overwrites the current target with the new target OR just attaches a new
		/// pen to the same drawing - whatever makes the most sense for the spoke
		/// </summary>
		void ResetOutput();

		/// <summary>
		/// This method is called within the CloseOutput method - 
		/// this method is never called if the conversion was aborted due to an 
		/// exception or an invalid item being found or cancel being pressed etc etc.
		/// </summary>
		void OnSuccessfulConversionOutput();

		/// <summary>
		/// This method is called within the CloseOutput method - 
		/// this method is never called unless the conversion was aborted due to an 
		/// exception or an invalid item being found or cancel being pressed etc etc.
		/// </summary>
		void OnFailedConversionOutput();
	}
}
