/*
 * Runs two name-value editor forms through the same user edit and checks what each form returns
 * when closed by its save or cancel button. Both tests expect the edits on save and the starting
 * pairs on cancel, compared as sorted Name=Val strings.
 */
using System.Linq;
using System.Windows.Forms;
using Common.BaseClasses;
using Common.Collections;
using CommonWin.Forms;
using Xunit;

namespace Tests.CommonWin
{
	public class NameValueEditorTests
	{
		/// <summary>
		/// Looks only among the form's direct child controls; a name that is not there gives null,
		/// which fails at first use.
		/// </summary>
		static T Control<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls[name];
		}

		// A user adds a name, gives it a value, changes another value and removes a third.
		static void Edit(Form form)
		{
			ListBox names = Control<ListBox>(form, "lbxNames");
			TextBox value = Control<TextBox>(form, "tbxValueOfSelectedName");
			// The test expects the padded name to be stored as PORT with UNSPECIFIED as its first
			// value, and the padded value to be stored as 8080.
			Control<TextBox>(form, "tbxAdd").Text = "  port ";
			Control<Button>(form, "btnAdd").PerformClick();
			Assert.Equal("UNSPECIFIED", value.Text);
			value.Text = " 8080 ";
			// Moving the selection away from PORT must keep the value typed for it. The row is
			// found by name, so the list order is not assumed.
			names.SelectedIndex = names.Items.Cast<StringValueNameValuePair>().ToList().FindIndex(p => p.Name == "HOST");
			Assert.Equal("alpha", value.Text);
			value.Text = "beta";
			names.SelectedIndex = names.Items.Cast<StringValueNameValuePair>().ToList().FindIndex(p => p.Name == "USER");
			Control<Button>(form, "btnRemoveSelectedValue").PerformClick();
		}

		static string[] Pairs(StringValueNameValuePair[] pairs)
		{
			// Sorting the Name=Val strings makes the check independent of the order in which pairs
			// come back.
			return pairs.Select(p => p.Name + "=" + p.Val).OrderBy(s => s).ToArray();
		}

		[Fact]
		public void HashtableEditorKeepsTheEditsOnOkAndDropsThemOnCancel()
		{
			foreach (bool ok in new[] { true, false })
			{
				// A new table and form on each pass, so the edits saved on the first pass never
				// reach the cancel pass.
				StringToStringHashtable table = new StringToStringHashtable(new[] { new StringValueNameValuePair("HOST", "alpha"), new StringValueNameValuePair("USER", "bob") });
				EditStringToStringHashtableForm form = new EditStringToStringHashtableForm() { Table = table };
				form.Show();
				Edit(form);
				Control<Button>(form, ok ? "btnSaveChangesAndExit" : "btnCancelChangesAndExit").PerformClick();
				Assert.Equal(ok ? DialogResult.OK : DialogResult.Cancel, form.DialogResult);
				Assert.Equal(ok ? new[] { "HOST=beta", "PORT=8080" } : new[] { "HOST=alpha", "USER=bob" }, Pairs(form.Table.ToNameValuePairs()));
				form.Dispose();
			}
		}

		[Fact]
		public void CollectionEditorKeepsTheEditsOnOkAndDropsThemOnCancel()
		{
			foreach (bool ok in new[] { true, false })
			{
				StringValueNameValuePairCollection values = new StringValueNameValuePairCollection();
				values.Add("HOST", "alpha");
				values.Add("USER", "bob");
				EditStringValueNameValuePairCollectionForm form = new EditStringValueNameValuePairCollectionForm() { TheCollection = values };
				form.Show();
				Edit(form);
				Control<Button>(form, ok ? "btnSaveChangesAndExit" : "btnCancelChangesAndExit").PerformClick();
				Assert.Equal(ok ? DialogResult.OK : DialogResult.Cancel, form.DialogResult);
				Assert.Equal(ok ? new[] { "HOST=beta", "PORT=8080" } : new[] { "HOST=alpha", "USER=bob" }, Pairs(form.TheCollection.ToArray()));
				form.Dispose();
			}
		}
	}
}
