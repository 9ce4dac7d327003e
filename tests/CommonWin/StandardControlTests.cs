/*
 * Checks the standard control wrappers against their form's visual mode. EDIT enables them; VIEW
 * disables them but keeps them visible, with text boxes read-only; INVISIBLE hides them. The file
 * also covers Alt shortcut keys, colour sets and Dump output. OnForm is shared with other test
 * classes here. It adds the controls before Show, shows the form, pumps messages, runs the action
 * and always closes and disposes the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.Util;
using CommonWin.ColorSets;
using CommonWin.Controls;
using CommonWin.Controls.Standard;
using CommonWin.Forms;
using CommonWin.Util;
using Xunit;
using ButtonBase = CommonWin.Controls.Standard.ButtonBase;
using TextBoxBase = CommonWin.Controls.Standard.TextBoxBase;

namespace Tests.CommonWin
{
	public class StandardControlTests
	{
		// Shows a FormBase holding the given controls, runs the action, then closes the form.
		internal static void OnForm(Action<FormBase> act, params Control[] controls)
		{
			FormBase form = new FormBase();
			try
			{
				form.Controls.AddRange(controls);
				form.Show();
				Application.DoEvents();
				act(form);
			}
			finally
			{
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void ControlsFollowTheVisualModeOfTheirForm()
		{
			// These controls are named; a later test shows unnamed controls are switched as well.
			ButtonBase button = new ButtonBase { Name = "button" };
			LabelBase label = new LabelBase { Name = "label" };
			CheckBoxBase check = new CheckBoxBase { Name = "check" };
			DisableableTextBoxBase text = new DisableableTextBoxBase { Name = "text" };
			OnForm(form =>
			{
				Assert.True(button.Enabled && check.Enabled && text.Enabled);
				Assert.False(text.ReadOnly);

				// VIEW leaves the controls visible but disabled. The text box additionally turns
				// read-only and loses its border.
				form.SetVisualMode(VisualMode.VIEW);
				Assert.True(button.Visible && label.Visible && text.Visible);
				Assert.False(button.Enabled || check.Enabled || text.Enabled);
				Assert.True(text.ReadOnly);
				Assert.Equal(BorderStyle.None, text.BorderStyle);

				form.SetVisualMode(VisualMode.INVISIBLE);
				Assert.False(button.Visible || label.Visible || check.Visible || text.Visible);

				// Going back to EDIT must undo both earlier modes: visible, enabled and writable
				// again.
				form.SetVisualMode(VisualMode.EDIT);
				Assert.True(button.Visible && button.Enabled && check.Enabled && text.Enabled);
				Assert.False(text.ReadOnly);
			}, button, label, check, text);
		}

		[Fact]
		public void EveryStandardControlHidesAndDisablesWithItsForm()
		{
			Control[] controls = { new ComboBoxBase(), new CheckedListBoxBase(), new FlowLayoutPanelBase(), new GroupBoxBase(), new LinkLabelBase(),
				new ListViewBase(), new MonthCalendarBase(), new MaskedTextBoxBase(), new TextBoxBase(), new RadioButtonBase(), new ListBoxBase(),
				new PictureBoxBase(), new TrackBarBase(), new UserControlBase(), new DataGridViewBase(), new ToolStripBase() };
			// containers that stay enabled in view mode, so that they can scroll
			Control[] containers = { new TabControlBase(), new SplitContainerBase() };
			OnForm(form =>
			{
				form.SetVisualMode(VisualMode.VIEW);
				// Asserting an empty list of type names, rather than a bool, makes a failure name
				// every offending class.
				Assert.Empty(controls.Where(c => c.Enabled || !c.Visible).Select(c => c.GetType().Name));
				Assert.True(containers.All(c => c.Enabled && c.Visible));
				form.SetVisualMode(VisualMode.INVISIBLE);
				// INVISIBLE hides the containers too, even though VIEW left them enabled.
				Assert.Empty(controls.Concat(containers).Where(c => c.Visible).Select(c => c.GetType().Name));
				form.SetVisualMode(VisualMode.EDIT);
				Assert.Empty(controls.Where(c => !c.Enabled || !c.Visible).Select(c => c.GetType().Name));
			}, controls.Concat(containers).ToArray());
		}

		[Fact]
		public void UnnamedControlsFollowTheVisualModeToo()
		{
			// Two unnamed buttons of the same type, so both must be found without a name to tell
			// them apart.
			ButtonBase first = new ButtonBase(), second = new ButtonBase();
			OnForm(form =>
			{
				form.SetVisualMode(VisualMode.VIEW);
				Assert.False(first.Enabled || second.Enabled);
				form.SetVisualMode(VisualMode.EDIT);
			}, first, second);
		}

		[Fact]
		public void ControlCreatedInViewModeStartsDisabled()
		{
			FormBase form = new FormBase();
			try
			{
				// The mode is set before the button is added and before the form is shown; the
				// late control must still pick it up.
				form.SetVisualMode(VisualMode.VIEW);
				ButtonBase button = new ButtonBase { Name = "late" };
				form.Controls.Add(button);
				form.Show();
				Application.DoEvents();
				Assert.False(button.Enabled);
				Assert.True(button.Visible);
			}
			finally
			{
				form.Close();
				form.Dispose();
			}
		}

		/// <summary>
		/// Exposes the protected ProcessMnemonic so the test can send a shortcut character
		/// directly.
		/// </summary>
		class KeyForm : FormBase
		{
			public bool Mnemonic(char c) { return ProcessMnemonic(c); }
		}

		// Holds the Alt key down in Mono's X11 keyboard state while the action runs.
		static void WithAltDown(Action act)
		{
			// Reads Mono's X11 keyboard state by reflection, so this needs Windows Forms running
			// on that backend. Elsewhere GetType returns null and the next line throws.
			Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
			object keyboard = x11.GetField("Keyboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
			byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(keyboard);
			// The previous byte is saved and written back in finally, so Alt is not left held for
			// later tests.
			byte old = keys[(int)Keys.Menu];
			keys[(int)Keys.Menu] = 0x80;
			try { act(); } finally { keys[(int)Keys.Menu] = old; }
		}

		[Fact]
		public void AltAndTheShortCutKeyFocusesTheControl()
		{
			KeyForm form = new KeyForm();
			TextBox first = new TextBox();
			LabelBase label = new LabelBase { shortCutKey = 'n' };
			CheckBoxBase check = new CheckBoxBase { shortCutKey = 'c' };
			try
			{
				form.Controls.AddRange(new Control[] { first, label, check });
				form.Show();
				Application.DoEvents();
				first.Focus();
				// Without Alt the shortcut character is not handled.
				Assert.False(form.Mnemonic('c'));
				WithAltDown(() =>
				{
					// With Alt held, an unmatched character is still refused, while 'c' is handled
					// and moves focus to the check box carrying that key.
					Assert.False(form.Mnemonic('x'));
					Assert.True(form.Mnemonic('c'));
					Assert.Same(check, form.ActiveControl);
				});
			}
			finally
			{
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void ColorSetTypeSetsTheColoursOfItsSet()
		{
			ButtonBase button = new ButtonBase();
			// The Required set gives a yellow background and the system control-text foreground.
			button.ColorSetType = ColorSetType.Required;
			Assert.Equal(Color.Yellow, button.BackColor);
			Assert.Equal(SystemColors.ControlText, button.ForeColor);

			DisableableTextBoxBase text = new DisableableTextBoxBase();
			// With no colour set assigned, the disableable text box uses the system control colour
			// as background.
			Assert.Equal(SystemColors.Control, text.BackColor);
		}

		[Fact]
		public void DumpNamesTheClassAndItsVisibility()
		{
			string dump = new LabelBase { Visible = false }.Dump();
			// Dump writes the full type name, then each property on its own line indented by three
			// spaces.
			Assert.Equal("CommonWin.Controls.Standard.LabelBase" + Environment.NewLine + "   Visible: False" + Environment.NewLine, dump);
		}
	}
}
