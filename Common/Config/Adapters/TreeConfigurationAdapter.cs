/*
 * Keeps local-machine and current-user configuration values in an in-memory Tree. Each value sits
 * under the path hive, subkey, key name, where the hive is one of two fixed labels. Reads report
 * through existed whether a value was found, and the persistNow flags have no effect here.
 */
namespace Common.Config.Adapters
{
using Common.Trees;

public class TreeConfigurationAdapter : ConfigurationAdapterBase
{
	private const			string			LOCAL_MACHINE = "LOCAL_MACHINE";
	private const			string			CURRENT_USER = "CURRENT_USER";

	private Tree			m_tree = new Tree();


	public TreeConfigurationAdapter() : base()
	{
	}


	public override string GetLocalMachineKeyData(string subKey, string keyName, ref bool existed)
	{
		string value = (string)m_tree.GetValue(LOCAL_MACHINE, subKey, keyName);
		// A stored null looks the same as a missing value, so existed is false in both cases.
		existed = value != null;
		return value;
	}

	public override void SetLocalMachineKeyData(string subKey, 
										string keyName, string newValue, bool persistNow)
	{
		m_tree.SetValue(new object[] { LOCAL_MACHINE, subKey, keyName }, newValue);
	}

	public override void RemoveLocalMachineKeyData(string subKey,
													string keyName, bool persistNow)
	{
		m_tree.RemoveNodeAt(LOCAL_MACHINE, subKey, keyName);
	}

	public override string GetCurrentUserKeyData(string subKey, string keyName, ref bool existed)
	{
		string value = (string)m_tree.GetValue(CURRENT_USER, subKey, keyName);
		existed = value != null;
		return value;
	}

	public override void SetCurrentUserKeyData(string subKey,
									string keyName, string newValue, bool persistNow)
	{
		m_tree.SetValue(new object[] { CURRENT_USER, subKey, keyName }, newValue);
	}

	public override void RemoveCurrentUserKeyData(string subKey,
													string keyName, bool persistNow)
	{
		m_tree.RemoveNodeAt(CURRENT_USER, subKey, keyName);
	}

	public override bool IsReadOnly()
	{
		return false;
	}
}
}
