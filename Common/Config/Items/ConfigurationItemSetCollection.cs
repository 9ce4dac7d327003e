/*
 * Typed list of ConfigurationItemSet objects over the base List, with a bulk persist that asks
 * each member to persist in list order.
 */
namespace Common.Config.Items
{
using System;

using Common;
using Common.BaseClasses;

public class ConfigurationItemSetCollection : BaseCollectionBase
{
	public ConfigurationItemSetCollection() : base()
	{
	}

	public void Add(ConfigurationItemSet obj)
	{
		List.Add(obj);
	}

	public int IndexOf(ConfigurationItemSet obj)
	{
		return List.IndexOf(obj);
	}
	public void Insert(int index, ConfigurationItemSet obj)
	{
		List.Insert(index, obj);
	}

	public void Remove(ConfigurationItemSet obj)
	{
		List.Remove(obj);
	}

	public bool Contains(ConfigurationItemSet obj)
	{
		return List.Contains(obj);
	}

	public void PersistAllNow()
	{
		foreach (object obj in List)
		{
			// The cast throws InvalidCastException for any entry that is not a
			// ConfigurationItemSet.
			ConfigurationItemSet cis = (ConfigurationItemSet)obj;
			cis.PersistAllNow();
		}
	}

	public override string Dump(Indentation indenter, string prefix)
	{
		string findings = base.Dump(indenter, prefix);
		// Indent and UnIndent with nothing between them add no output beyond the base dump.
		indenter.Indent();
		indenter.UnIndent();
		return findings;
	}
}
}
