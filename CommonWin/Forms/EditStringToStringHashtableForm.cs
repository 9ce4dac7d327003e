/*
 * A dialog for editing a table of string names and values: the names sit in a sorted list box
 * whose items are name-value pair objects, and the selected pair's value is edited in a text box
 * below. Assigning Table keeps that table and loads its pairs into the list; reading Table builds
 * a new table from the list. Typed values are written straight into the pair objects held by the
 * list, new names get a placeholder value, and the trim and upper-case flags shape both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common.BaseClasses;
using Common.Collections;
using Common.Logging.Logs;
using Common.Util;

using CommonWin.Util;

namespace CommonWin.Forms
{
	public class EditStringToStringHashtableForm : FormBase
	{
		private System.ComponentModel.Container components = null;

		#region Designer Created Code Variables
		private System.Windows.Forms.ListBox lbxNames;
		private System.Windows.Forms.Label lblItemNames;
		private System.Windows.Forms.Button btnSaveChangesAndExit;
		private System.Windows.Forms.Button btnCancelChangesAndExit;
		private System.Windows.Forms.TextBox tbxValueOfSelectedName;
		private System.Windows.Forms.Label lblValueOfSelectedName;
		private System.Windows.Forms.TextBox tbxAdd;
		private System.Windows.Forms.Button btnRemoveSelectedValue;
		private System.Windows.Forms.Button btnAdd;
		#endregion

		/// <summary>
		/// Kept so Cancel can reload the list from the table originally assigned.
		/// </summary>
		private StringToStringHashtable m_origTable;
		private bool m_upperCaseValues = false;
		
		private bool m_trimNames = true;
		private bool m_upperCaseNames = true;
		private bool m_trimValues = true;

		public EditStringToStringHashtableForm()
		{
			InitializeComponent();

			this.Text = ApplicationHelper.ProductName();
		}

		public String NamesLabel
		{
			set {lblItemNames.Text = value;}
		}

		public String ValueLabel
		{
			set {lblValueOfSelectedName.Text = value;}
		}

		public StringToStringHashtable Table
		{
			// Each read builds a new table from the list's current items.
			get {return GetTableFromControl();}
			set 
			{
				m_origTable = value;
				SetTable(m_origTable);
			}
		}

		public bool TrimNames
		{
			get {return m_trimNames;}
			set {m_trimNames = value;}
		}

		public bool UpperCaseNames
		{
			get {return m_upperCaseNames;}
			set {m_upperCaseNames = value;}
		}

		public bool UpperCaseValues
		{
			get {return m_upperCaseValues;}
			set {m_upperCaseValues = value;}
		}

		public bool TrimValues
		{
			get {return m_trimValues;}
			set {m_trimValues = value;}
		}

		protected void SetTable(StringToStringHashtable table)
		{
			lbxNames.Items.Clear();
			if (table != null)
			{
				StringValueNameValuePair[] pairs = table.ToNameValuePairs();
				ListBoxHelper.SetItems(lbxNames, pairs);
			}
		}

		#region Designer Generated Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void EditStringToStringHashtableForm_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbxNames = new System.Windows.Forms.ListBox();
			this.lblItemNames = new System.Windows.Forms.Label();
			this.btnSaveChangesAndExit = new System.Windows.Forms.Button();
			this.btnCancelChangesAndExit = new System.Windows.Forms.Button();
			this.tbxValueOfSelectedName = new System.Windows.Forms.TextBox();
			this.lblValueOfSelectedName = new System.Windows.Forms.Label();
			this.tbxAdd = new System.Windows.Forms.TextBox();
			this.btnRemoveSelectedValue = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbxNames
			// 
			this.lbxNames.HorizontalScrollbar = true;
			this.lbxNames.Location = new System.Drawing.Point(8, 32);
			this.lbxNames.Name = "lbxNames";
			this.lbxNames.Size = new System.Drawing.Size(320, 264);
			this.lbxNames.Sorted = true;
			this.lbxNames.TabIndex = 1;
			this.lbxNames.SelectedIndexChanged += new System.EventHandler(this.lbxNames_SelectedIndexChanged);
			// 
			// lblItemNames
			// 
			this.lblItemNames.Location = new System.Drawing.Point(8, 16);
			this.lblItemNames.Name = "lblItemNames";
			this.lblItemNames.Size = new System.Drawing.Size(320, 16);
			this.lblItemNames.TabIndex = 0;
			this.lblItemNames.Text = "Item &Names:";
			// 
			// btnSaveChangesAndExit
			// 
			this.btnSaveChangesAndExit.Location = new System.Drawing.Point(8, 424);
			this.btnSaveChangesAndExit.Name = "btnSaveChangesAndExit";
			this.btnSaveChangesAndExit.Size = new System.Drawing.Size(152, 23);
			this.btnSaveChangesAndExit.TabIndex = 7;
			this.btnSaveChangesAndExit.Text = "Sa&ve Changes and Exit";
			this.btnSaveChangesAndExit.Click += new System.EventHandler(this.btnSaveChangesAndExit_Click);
			// 
			// btnCancelChangesAndExit
			// 
			this.btnCancelChangesAndExit.Location = new System.Drawing.Point(176, 424);
			this.btnCancelChangesAndExit.Name = "btnCancelChangesAndExit";
			this.btnCancelChangesAndExit.Size = new System.Drawing.Size(152, 23);
			this.btnCancelChangesAndExit.TabIndex = 8;
			this.btnCancelChangesAndExit.Text = "Cance&l Changes and Exit";
			this.btnCancelChangesAndExit.Click += new System.EventHandler(this.btnCancelChangesAndExit_Click);
			// 
			// tbxValueOfSelectedName
			// 
			this.tbxValueOfSelectedName.Location = new System.Drawing.Point(8, 320);
			this.tbxValueOfSelectedName.Name = "tbxValueOfSelectedName";
			this.tbxValueOfSelectedName.Size = new System.Drawing.Size(320, 20);
			this.tbxValueOfSelectedName.TabIndex = 3;
			this.tbxValueOfSelectedName.Text = "";
			this.tbxValueOfSelectedName.TextChanged += new System.EventHandler(this.tbxValueOfSelectedName_TextChanged);
			// 
			// lblValueOfSelectedName
			// 
			this.lblValueOfSelectedName.Location = new System.Drawing.Point(8, 304);
			this.lblValueOfSelectedName.Name = "lblValueOfSelectedName";
			this.lblValueOfSelectedName.Size = new System.Drawing.Size(320, 16);
			this.lblValueOfSelectedName.TabIndex = 2;
			this.lblValueOfSelectedName.Text = "&Value of Selected Name:";
			// 
			// tbxAdd
			// 
			this.tbxAdd.Location = new System.Drawing.Point(96, 352);
			this.tbxAdd.Name = "tbxAdd";
			this.tbxAdd.Size = new System.Drawing.Size(232, 20);
			this.tbxAdd.TabIndex = 5;
			this.tbxAdd.Text = "";
			// 
			// btnRemoveSelectedValue
			// 
			this.btnRemoveSelectedValue.Location = new System.Drawing.Point(8, 384);
			this.btnRemoveSelectedValue.Name = "btnRemoveSelectedValue";
			this.btnRemoveSelectedValue.Size = new System.Drawing.Size(320, 23);
			this.btnRemoveSelectedValue.TabIndex = 6;
			this.btnRemoveSelectedValue.Text = "Remove Selected Value";
			this.btnRemoveSelectedValue.Click += new System.EventHandler(this.btnRemoveSelectedValue_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(8, 352);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 4;
			this.btnAdd.Text = "&Add:";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// EditStringToStringHashtableForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 461);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemoveSelectedValue);
			this.Controls.Add(this.tbxAdd);
			this.Controls.Add(this.tbxValueOfSelectedName);
			this.Controls.Add(this.lblValueOfSelectedName);
			this.Controls.Add(this.btnCancelChangesAndExit);
			this.Controls.Add(this.btnSaveChangesAndExit);
			this.Controls.Add(this.lblItemNames);
			this.Controls.Add(this.lbxNames);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "EditStringToStringHashtableForm";
			this.Text = "EditStringToStringHashtableForm";
			this.Load += new System.EventHandler(this.EditStringToStringHashtableForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reloads the list from the assigned table before closing, so a later read of Table
		/// returns that table's pairs.
		/// </summary>
		private void btnCancelChangesAndExit_Click(object sender, System.EventArgs e)
		{
			SetTable(m_origTable);
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Reloading from the list's own pairs leaves the edits in place for a later read of Table.
		/// </summary>
		private void btnSaveChangesAndExit_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			StringToStringHashtable table = GetTableFromControl();
			SetTable(table);
			Close();
		}

		private void lbxNames_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StringValueNameValuePair nameVal = SelectedValue();
			if (nameVal != null)
			{
				// Setting Text raises TextChanged, which writes the shown value back into this
				// same pair, applying the trim and upper-case flags.
				tbxValueOfSelectedName.Text = nameVal.Val;
				tbxValueOfSelectedName.Enabled = true;
				EnabledSelectionControls(true);
			}
			else
			{
				tbxValueOfSelectedName.Text = "";
				tbxValueOfSelectedName.Enabled = false;
				EnabledSelectionControls(false);
			}
		}

		/// <summary>
		/// Writes each keystroke into the selected pair at once, trimmed and upper-cased per the
		/// flags, while the box keeps the raw text.
		/// </summary>
		private void tbxValueOfSelectedName_TextChanged(object sender, System.EventArgs e)
		{
			StringValueNameValuePair nameVal = SelectedValue();
			if (nameVal != null)
			{
				String val = tbxValueOfSelectedName.Text;
				if (val != null)
				{
					if (m_trimValues) val = val.Trim();
					if (m_upperCaseValues) val = val.ToUpper();
				}
				nameVal.Val = val;
			}
		}

		protected StringValueNameValuePair SelectedValue()
		{
			StringValueNameValuePair rslt = null;
			int index = this.lbxNames.SelectedIndex;
			if (index >= 0)
			{
				rslt = (StringValueNameValuePair) lbxNames.Items[index];
			}
			return rslt;
		}

		private void btnRemoveSelectedValue_Click(object sender, System.EventArgs e)
		{
			int index = this.lbxNames.SelectedIndex;
			if (index >= 0)
			{
				lbxNames.Items.RemoveAt(index);
				// Example: removing index 2 of 3 items leaves 2, so index 1, the new last item, is
				// selected; an emptied list sets no selection.
				if (index < lbxNames.Items.Count)
				{
					lbxNames.SelectedIndex = index;
				}
				else if (lbxNames.Items.Count > 0)
				{
					lbxNames.SelectedIndex = lbxNames.Items.Count-1;
				}
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			String name = tbxAdd.Text;
			if (name != null)
			{
				if (m_trimNames) name = name.Trim();
				// Names that EmptyObject rejects after trimming are ignored; a name already listed
				// is added again as a second item.
				if (!EmptyObject(name))
				{
					if (m_upperCaseNames) name = name.ToUpper();
					StringValueNameValuePair nameVal = new StringValueNameValuePair(name, "UNSPECIFIED");
					lbxNames.Items.Add(nameVal);
					tbxAdd.Text = "";

					// The list is sorted, so the new item's place is found with IndexOf rather
					// than assumed to be last.
					int index = lbxNames.Items.IndexOf(nameVal);
					lbxNames.SelectedIndex = index;
					tbxValueOfSelectedName.Focus();
					tbxValueOfSelectedName.SelectAll();
				}
			}
		}

		protected void EnabledSelectionControls(bool enableThem)
		{
			lblValueOfSelectedName.Enabled = enableThem;
			tbxValueOfSelectedName.Enabled = enableThem;
			btnRemoveSelectedValue.Enabled = enableThem;
		}

		protected StringToStringHashtable GetTableFromControl()
		{
			StringValueNameValuePair[] nameValPairs = null;

			int numItems = lbxNames.Items.Count;
			for (int i=0; i<numItems; i++)
			{
				StringValueNameValuePair outer = (StringValueNameValuePair) lbxNames.Items[i];
				// Null items are skipped; with no items the array stays null and the table is
				// built from null.
				if (outer != null)
				{
					nameValPairs = (StringValueNameValuePair[]) ArrayHelper.Append(nameValPairs, outer, typeof(StringValueNameValuePair));
				}
			}

			return new StringToStringHashtable(nameValPairs);
		}
	}
}
