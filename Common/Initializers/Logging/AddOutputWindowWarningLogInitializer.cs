using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using Common.Logging.LogWriters;
namespace Common.Initializers.Logging
{
	/// <summary>
	/// Summary description for AddOutputWindowWarningLogInitializer.
	/// </summary>
	public class AddOutputWindowWarningLogInitializer : AddLogFormatterInitializerBase
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------
		public AddOutputWindowWarningLogInitializer():base(Wrn.GetInstance())
		{
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		protected override ILogFormatter GetNewFormatter()
		{
			// Create the writer that will write to the output window
			OutputWindowLogWriter writer = new OutputWindowLogWriter();

			// Create the object that will be responsible for formatting the output
			DomainUserNameLogNameDateTimeLogFormatter f = new DomainUserNameLogNameDateTimeLogFormatter(writer);

			// This uses the same formatter type as the file warning initializer, and it adds to
			// the same Wrn instance, but its writer targets the output window.
			return f;
		}
	}
}
