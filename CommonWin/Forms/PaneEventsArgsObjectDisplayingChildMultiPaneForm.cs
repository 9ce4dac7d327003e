namespace CommonWin.Forms
{
	using System.Drawing;
	using System.Windows.Forms;

	using CommonWin.Forms;

	/// <summary>
	/// Create a form that displays an EventArgsObject from a
	/// ChildPane event.
	/// </summary>
	public class PaneEventsArgsObjectDisplayingChildMultiPaneForm : TextDisplayForm
	{
		/// <summary>
		/// The cached reference to the object to which this form
		/// has been formed.
		/// </summary>
		private CommonWin.Forms.MultiPaneForms.ChildForms.PaneEventArgs m_args;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PaneEventsArgsObjectDisplayingChildMultiPaneForm
			// 
			this.ClientSize = new System.Drawing.Size( 694, 499 );
			this.Name = "PaneEventsArgsObjectDisplayingChildMultiPaneForm";
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Construct a new PaneEventsArgsObjectDisplayingChildMultiPaneForm.
		/// </summary>
		public PaneEventsArgsObjectDisplayingChildMultiPaneForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Cached reference to the event args for this form.
		/// </summary>
		public CommonWin.Forms.MultiPaneForms.ChildForms.PaneEventArgs TheEventArgs
		{
			get { return this.m_args; }
			set
			{
				// Going through SetArgs keeps the displayed text in step with the stored args.
				SetArgs( value );
			}
		}

		/// <summary>
		/// Sets the args to the specified EventArgsObject, and sets
		/// the screen to display appropriately.
		/// </summary>
		/// <param name="args">
		/// The <see cref="CommonWin.Forms.MultiPaneForms.ChildForms.PaneEventArgs"/> to display.
		/// </param>
		protected void SetArgs( CommonWin.Forms.MultiPaneForms.ChildForms.PaneEventArgs args )
		{
			// Null is stored but leaves TextToDisplay unchanged, so the last dump stays on screen.
			this.m_args = args;
			if ( args != null )
			{
				// Dump runs once per assignment, and its result is what the form shows.
				string textToDisplay = args.Dump();
				TextToDisplay = textToDisplay;
			}
		}
	}
}
