/*
 * Dialog for editing a list of string name/value pairs: names are listed on the left, the selected
 * name's value is edited in a text box, and names can be added or removed. The list box itself
 * holds the working copies, and TheCollection's getter rebuilds a fresh collection from it on each
 * read. Setting TheCollection remembers the given collection and fills the list with copies, so
 * Cancel can reload those originals while Save keeps the edited items. Trim and upper-case options
 * for names take effect when a name is added; those for values take effect as the value text
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Common;
using Common.Util;
using CommonWin.Util;
using Common.Collections;

namespace CommonWin.Forms
{
	/// <summary>
	/// Summary description for EditStringValueNameValuePairCollectionForm.
	/// </summary>
	public class EditStringValueNameValuePairCollectionForm : FormBase
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ListBox lbxNames;
		private System.Windows.Forms.Label lblItemNames;
		private System.Windows.Forms.Button btnSaveChangesAndExit;
		private System.Windows.Forms.Button btnCancelChangesAndExit;
		private System.Windows.Forms.TextBox tbxValueOfSelectedName;
		private System.Windows.Forms.Label lblValueOfSelectedName;
		private System.Windows.Forms.TextBox tbxAdd;
		private System.Windows.Forms.Button btnRemoveSelectedValue;
		private System.Windows.Forms.Button btnAdd;

		/// <summary>
		/// The collection last given through TheCollection; Cancel reloads the list from it.
		/// </summary>
		private StringValueNameValuePairCollection m_collection;

		private bool m_upperCaseValues;
		private bool m_sortNames;
		/// <summary>
		/// Name options default to trimming and upper-casing; value options default to trimming
		/// only.
		/// </summary>
		private bool m_trimNames = true;
		private bool m_upperCaseNames = true;
		private bool m_trimValues = true;

		// ===============================================================

		public EditStringValueNameValuePairCollectionForm() : base()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Set after InitializeComponent so the product name replaces the designer's title.
			Text = CommonWin.Util.ApplicationHelper.ProductName();
		}

		public string NamesLabel
		{
			set
			{
				lblItemNames.Text = value;
			}
		}

		public string ValueLabel
		{
			set
			{
				lblValueOfSelectedName.Text = value;	
			}
		}

		public StringValueNameValuePairCollection TheCollection
		{
			get
			{
				// Built from the list box on every read, so the result reflects edits made so far
				// rather than the stored original.
				return GetCollectionFromControl();
			}
			set
			{
				m_collection = value;
				SetCollection(m_collection);
			}
		}

		public bool TrimNames
		{
			get
			{
				return m_trimNames;
			}
			set
			{
				m_trimNames = value;
			}
		}


		public bool SortNames
		{
			get
			{
				return m_sortNames;
			}
			set
			{
				m_sortNames = value;
				// Pushed straight to the list box so newly added names take their sorted place.
				lbxNames.Sorted = m_sortNames;
			}
		}

		public bool UpperCaseNames
		{
			get
			{
				return m_upperCaseNames;
			}
			set
			{
				m_upperCaseNames = value;
			}
		}


		public bool UpperCaseValues
		{
			get
			{
				return m_upperCaseValues;
			}
			set
			{
				m_upperCaseValues = value;
			}
		}


		public bool TrimValues
		{
			get
			{
				return m_trimValues;
			}
			set
			{
				m_trimValues = value;
			}
		}

		
		// ===============================================================

		protected void SetCollection(StringValueNameValuePairCollection collection)
		{
			// Cleared first so a null collection leaves an empty list.
			lbxNames.Items.Clear();
			if (collection != null)
			{
				StringValueNameValuePair[] array = collection.ToArray();
				foreach (StringValueNameValuePair pair in array)	// copies, so Cancel leaves the pairs as they were
					lbxNames.Items.Add(new StringValueNameValuePair(pair.Name, pair.Val));
			}
		}

		// ===============================================================

		#region Windows Designer stuff
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void EditStringValueNameValuePairCollectionForm_Load(object sender, System.EventArgs e)
		{
		}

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
			this.lbxNames.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lbxNames.HorizontalScrollbar = true;
			this.lbxNames.ItemHeight = 16;
			this.lbxNames.Location = new System.Drawing.Point(10, 37);
			this.lbxNames.Name = "lbxNames";
			this.lbxNames.Size = new System.Drawing.Size(384, 292);
			this.lbxNames.Sorted = true;
			this.lbxNames.TabIndex = 1;
			this.lbxNames.SelectedIndexChanged += new System.EventHandler(this.lbxNames_SelectedIndexChanged);
			// 
			// lblItemNames
			// 
			this.lblItemNames.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblItemNames.Location = new System.Drawing.Point(10, 18);
			this.lblItemNames.Name = "lblItemNames";
			this.lblItemNames.Size = new System.Drawing.Size(384, 19);
			this.lblItemNames.TabIndex = 0;
			this.lblItemNames.Text = "Item &Names:";
			// 
			// btnSaveChangesAndExit
			// 
			this.btnSaveChangesAndExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnSaveChangesAndExit.Location = new System.Drawing.Point(10, 489);
			this.btnSaveChangesAndExit.Name = "btnSaveChangesAndExit";
			this.btnSaveChangesAndExit.Size = new System.Drawing.Size(182, 27);
			this.btnSaveChangesAndExit.TabIndex = 7;
			this.btnSaveChangesAndExit.Text = "Sa&ve Changes and Exit";
			this.btnSaveChangesAndExit.Click += new System.EventHandler(this.btnSaveChangesAndExit_Click);
			// 
			// btnCancelChangesAndExit
			// 
			this.btnCancelChangesAndExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancelChangesAndExit.Location = new System.Drawing.Point(211, 489);
			this.btnCancelChangesAndExit.Name = "btnCancelChangesAndExit";
			this.btnCancelChangesAndExit.Size = new System.Drawing.Size(183, 27);
			this.btnCancelChangesAndExit.TabIndex = 8;
			this.btnCancelChangesAndExit.Text = "Cance&l Changes and Exit";
			this.btnCancelChangesAndExit.Click += new System.EventHandler(this.btnCancelChangesAndExit_Click);
			// 
			// tbxValueOfSelectedName
			// 
			this.tbxValueOfSelectedName.Location = new System.Drawing.Point(10, 369);
			this.tbxValueOfSelectedName.Name = "tbxValueOfSelectedName";
			this.tbxValueOfSelectedName.Size = new System.Drawing.Size(384, 22);
			this.tbxValueOfSelectedName.TabIndex = 3;
			this.tbxValueOfSelectedName.TextChanged += new System.EventHandler(this.tbxValueOfSelectedName_TextChanged);
			// 
			// lblValueOfSelectedName
			// 
			this.lblValueOfSelectedName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblValueOfSelectedName.Location = new System.Drawing.Point(10, 351);
			this.lblValueOfSelectedName.Name = "lblValueOfSelectedName";
			this.lblValueOfSelectedName.Size = new System.Drawing.Size(384, 18);
			this.lblValueOfSelectedName.TabIndex = 2;
			this.lblValueOfSelectedName.Text = "&Value of Selected Name:";
			// 
			// tbxAdd
			// 
			this.tbxAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbxAdd.Location = new System.Drawing.Point(115, 406);
			this.tbxAdd.Name = "tbxAdd";
			this.tbxAdd.Size = new System.Drawing.Size(279, 22);
			this.tbxAdd.TabIndex = 5;
			// 
			// btnRemoveSelectedValue
			// 
			this.btnRemoveSelectedValue.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnRemoveSelectedValue.Location = new System.Drawing.Point(10, 443);
			this.btnRemoveSelectedValue.Name = "btnRemoveSelectedValue";
			this.btnRemoveSelectedValue.Size = new System.Drawing.Size(384, 27);
			this.btnRemoveSelectedValue.TabIndex = 6;
			this.btnRemoveSelectedValue.Text = "Remove Selected Value";
			this.btnRemoveSelectedValue.Click += new System.EventHandler(this.btnRemoveSelectedValue_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnAdd.Location = new System.Drawing.Point(10, 406);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(90, 27);
			this.btnAdd.TabIndex = 4;
			this.btnAdd.Text = "&Add:";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// EditStringValueNameValuePairCollectionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(406, 526);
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
			this.Name = "EditStringValueNameValuePairCollectionForm";
			this.Text = "EditStringToStringHashtableForm";
			this.Load += new System.EventHandler(this.EditStringValueNameValuePairCollectionForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnCancelChangesAndExit_Click(object sender, System.EventArgs e)
		{
			// Reloads copies of the original pairs so a later read of TheCollection returns the
			// unedited contents.
			SetCollection(m_collection);
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnSaveChangesAndExit_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			// Read from the list before reloading it, so the edited pairs are what the list holds
			// when the dialog closes.
			StringValueNameValuePairCollection newCollection = GetCollectionFromControl();
			SetCollection(newCollection);
			Close();
		}

		private void lbxNames_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StringValueNameValuePair nameValuePair = SelectedValue();
			if (nameValuePair != null)
			{
				// Setting Text raises TextChanged, which writes the trimmed or upper-cased form
				// back into the selected pair.
				tbxValueOfSelectedName.Text = nameValuePair.Val;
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

		private void tbxValueOfSelectedName_TextChanged(object sender, System.EventArgs e)
		{
			StringValueNameValuePair nameValuePair = SelectedValue();
			if (nameValuePair != null)
			{
				// Only the stored value is trimmed or upper-cased; the text box keeps what was
				// typed.
				string val = tbxValueOfSelectedName.Text;
				if (val != null)
				{
					if (m_trimValues)
						val = val.Trim();
					if (m_upperCaseValues)
						val = val.ToUpper();
				}
				nameValuePair.Val = val;
			}
		}

		protected StringValueNameValuePair SelectedValue()
		{
			StringValueNameValuePair ret = null;
			int selectedIndex = lbxNames.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, giving null.
			if (selectedIndex >= 0)
			{
				ret = (StringValueNameValuePair)lbxNames.Items[selectedIndex];
			}
			return ret;
		}


		private void btnRemoveSelectedValue_Click(object sender, System.EventArgs e)
		{
			int selectedIndex = lbxNames.SelectedIndex;
			if (selectedIndex >= 0)
			{
				lbxNames.Items.RemoveAt(selectedIndex);
				// With three items and index 2 removed, two remain, so 2 is not below the count
				// and index 1 is selected; removing the only item leaves nothing selected.
				if (selectedIndex < lbxNames.Items.Count)
				{
					lbxNames.SelectedIndex = selectedIndex;
				}
				else if (lbxNames.Items.Count > 0)
				{
					lbxNames.SelectedIndex = lbxNames.Items.Count - 1;
				}
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string name = tbxAdd.Text;
			if (name != null)
			{
				if (m_trimNames)
					name = name.Trim();
				// Whether the name counts as empty is decided after trimming, so with trimming on
				// a name of only spaces is skipped.
				if (!EmptyObject(name))
				{
					if (m_upperCaseNames)
					{
						name = name.ToUpper();
					}
					// New names start with a placeholder value that the user is expected to
					// overwrite.
					StringValueNameValuePair nameValuePair = new StringValueNameValuePair(name, "UNSPECIFIED");
					lbxNames.Items.Add(nameValuePair);
					tbxAdd.Text = "";
					// The position is looked up after adding because a sorted list may not put the
					// new pair at the end.
					int newIndex = lbxNames.Items.IndexOf(nameValuePair);
					lbxNames.SelectedIndex = newIndex;
					tbxValueOfSelectedName.Focus();
					// Selecting all the placeholder text lets the next keystrokes replace it.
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


		protected StringValueNameValuePairCollection GetCollectionFromControl()
		{
			StringValueNameValuePair[] array = null;
			// Pairs are gathered in list box order, which is sorted order when sorting is on; null
			// items are skipped.
			for (int i = 0; i < lbxNames.Items.Count; i++)
			{
				StringValueNameValuePair nameValuePair = (StringValueNameValuePair)lbxNames.Items[i];
				if (nameValuePair != null)
				{
					array = (StringValueNameValuePair[])ArrayHelper.Append(array, nameValuePair, typeof(StringValueNameValuePair));
				}
			}
			// With an empty list the array is still null when the collection is built.
			StringValueNameValuePairCollection newCollection = new StringValueNameValuePairCollection(array);
			return newCollection;
		}
		// ===============================================================
	}
}
