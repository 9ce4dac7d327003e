/*
 * Keeps configuration values in a tree displayed by a TreeDisplayForm rather than in a persistent
 * store. Every get, set and remove goes through GetTree, which builds the form on first use,
 * blocks it from closing, fetches its tree by reference and shows the form again whenever it is
 * hidden. Machine and user values sit under two fixed top-level nodes and are keyed by keyName
 * alone, so subKey and persistNow have no effect. Getters set existed to true only when a non-null
 * value is found and never reset it to false.
 */
using Common.Util;
using Common.Trees;
using Common.Config.Adapters;

namespace CommonWin.Config.Adapters
{
	/// <summary>
	/// A <see cref="ConfigurationAdapterBase"/> which manages 
	/// the data via a <see cref="TreeDisplayForm"/>. The benefit to you
	/// is that you get a UI (and it's open too!) for simple configuration management.
	/// </summary>
	public class TreeDisplayFormConfigurationAdapter : ConfigurationAdapterBase
	{
		private const string LOCAL_MACHINE = "LOCAL_MACHINE";
		private const string CURRENT_USER = "CURRENT_USER";

		private CommonWin.Forms.TreeDisplayForm m_form = null;
		private Tree m_tree = null;

		public TreeDisplayFormConfigurationAdapter() : base()
		{
		}

		#region Indirect Access

		public override string GetLocalMachineKeyData(string subKey, string keyName, ref bool existed)
		{
			string result = null;
			// The path is LOCAL_MACHINE followed by keyName. A null value counts as missing and
			// leaves existed as the caller passed it, so callers must set it to false first.
			object value = GetTree().GetValue(LOCAL_MACHINE, keyName);
			if (value != null)
			{
				result = value.ToString();
				existed = true;
			}
			return result;
		}

		public override void SetLocalMachineKeyData(string subKey, string keyName, string newValue, bool persistNow)
		{
			GetTree().SetValue(new object[] { LOCAL_MACHINE, keyName }, newValue);
		}

		public override void RemoveLocalMachineKeyData(string subKey, string keyName, bool persistNow)
		{
			GetTree().RemoveNodeAt(LOCAL_MACHINE, keyName);
		}

		public override string GetCurrentUserKeyData(string subKey, string keyName, ref bool existed)
		{
			string result = null;
			object value = GetTree().GetValue(CURRENT_USER, keyName);
			if (value != null)
			{
				result = value.ToString();
				existed = true;
			}
			return result;
		}

		public override void SetCurrentUserKeyData(string subKey, string keyName, string newValue, bool persistNow)
		{
			GetTree().SetValue(new object[] { CURRENT_USER, keyName }, newValue);
		}

		public override void RemoveCurrentUserKeyData(string subKey, string keyName, bool persistNow)
		{
			GetTree().RemoveNodeAt(CURRENT_USER, keyName);
		}

		public override bool IsReadOnly()
		{
			return false;
		}

		/// <summary>
		/// The form is created only once, and m_tree is filled by the form's GetTree through the
		/// ref argument. Later calls only re-show the form if it was hidden, so each access makes
		/// the form visible again.
		/// </summary>
		protected virtual Tree GetTree()
		{
			if (m_form == null)
			{
				m_form = new CommonWin.Forms.TreeDisplayForm();
				m_form.AllowedToClose = false;
				m_form.GetTree(ref m_tree);
			}
			if (!m_form.Visible)
			{
				m_form.Show();
			}
			return m_tree;
		}
		#endregion
	}
}
