using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommonWin.Forms
{
	/// <summary>
	/// This class presents text from a text file to the user in a fairly standard form
	/// </summary>
	public class TextFileDisplayForm : TextDisplayForm
	{
		#region Attribute member declarations
		/// <summary>
		/// The path to the text file
		/// </summary>
		private string			m_filePath		= null;
		/// <summary>
		/// Indicates whether or not the form has been loaded
		/// </summary>
		private bool			m_loaded		= false;
		#endregion
		#region TextFileDisplayForm Constructor
		/// <summary>
		/// Default the constructor
		/// </summary>
		public TextFileDisplayForm()
		{
			InitializeComponent();
		}
		#endregion
		#region Methods - InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify the contents of
		/// this method with the code editor
		/// </summary>
		private void InitializeComponent() 
		{
		}
		#endregion

		#region Properties - TextFileFilePath
		/// <summary>
		/// Gets and sets the path to the text file
		/// </summary>
		public string TextFileFilePath
		{
			get
			{
				return NewString(m_filePath);
			}
			set
			{
				m_filePath = NewString(value);
				// Before the form loads only the path is kept and OnLoad reads the file; after
				// load a new path is read at once.
				if (m_loaded)
				{
					LoadText();
				}
			}
		}
		#endregion
		#region Methods - OnLoad, LoadText
		/// <summary>
		/// Called when the form is loaded
		/// </summary>
		/// <param name="e">
		/// The <see cref="System.EventArgs">system event args</see>.
		/// </param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LoadText();
			// Set only after the first read, so path changes made earlier never read the file
			// twice.
			m_loaded = true;
		}
		/// <summary>
		/// Loads the text from the file into the form's control
		/// </summary>
		protected virtual void LoadText()
		{
			try
			{
				string text = Common.Util.FileHelper.ReadTextFile(m_filePath);
				SetTextIntoControl(text);
			}
			catch (Exception ex)
			{
				// A read failure is logged and not rethrown; the text box keeps whatever it showed
				// before.
				Common.Util.LoggingHelper.DoublyLogExceptionError(this, "LoadText", ex);
			}
		}
		#endregion
	}
}
