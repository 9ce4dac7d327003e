/*
 * Child pane that shows the text of a file whose path is set through TextFileFilePath. The file is
 * first read when the form loads; after that, each new path reloads the text at once. Read
 * failures are logged and leave the shown text unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Common.Logging;
using Common.Util;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	/// <summary>
	/// Summary description for TextFileDisplayChildMultiPaneForm.
	/// </summary>
	public class TextFileDisplayChildMultiPaneForm : TextDisplayChildMultiPaneForm
	{
		private System.ComponentModel.IContainer components;

		private String m_filePath;
		private bool m_loaded;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "TextFileDisplayChildMultiPaneForm";
		}
		#endregion


		// ===============================================================
		public TextFileDisplayChildMultiPaneForm() 
		{
			InitializeComponent();
		}

		public String TextFileFilePath
		{
			get
			{
				// Getter and setter pass the path through NewString rather than handing out or
				// keeping the caller's string directly.
				return NewString(m_filePath);
			}
			set 
			{
				m_filePath = NewString(value);
				// Before the form has loaded only the path is stored; OnLoad does the first read.
				if (m_loaded)
				{
					LoadText();
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			LoadText();
			// Set only after the first load, so a path set during loading does not trigger a
			// second read through the setter.
			m_loaded = true;
		}
		
		#region Utility functions
		protected virtual void LoadText()
		{
			try
			{
				String text  = FileHelper.ReadTextFile(m_filePath);
				// Reached only if reading succeeds, so on failure the control keeps its previous
				// text.
				SetTextIntoControl(text);
			}
			catch (Exception e)
			{
				LoggingHelper.DoublyLogExceptionError(this, "LoadText", e);
			}
		}
		#endregion
		// ===============================================================
	}
}
