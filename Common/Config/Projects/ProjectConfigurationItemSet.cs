/*
 * Item set tied to a ProjectConfiguration. When an item is added, its sub-key is overwritten with
 * the project's sub-key, so every item in the set reads and writes under the same project sub-key.
 * Null items and a missing configuration are logged and not added.
 */
using Common.Config.Items;

namespace Common.Config.Projects
{
	/// <summary>
	/// A set of configuration items whose sub-key is taken from the project configuration.
	/// </summary>
	public class ProjectConfigurationItemSet : Common.Config.Items.ConfigurationItemSet
	{
		#region constructors & related

		public ProjectConfigurationItemSet(ProjectConfiguration configurationToUse)  : base(configurationToUse)
		{
		}

		public ProjectConfigurationItemSet(Common.Config.Items.ConfigurationItem[] items, ProjectConfiguration configurationToUse) : base(items, configurationToUse)
		{
		}

		#endregion

		#region adds

		override public void Add(Common.Config.Items.ConfigurationItem item)
		{
			Common.Logging.Logs.Dbg.Log(item, this, "Add", "No item provided");

			if (item != null)
			{
				// Explicit cast: a set whose configuration is not a ProjectConfiguration throws
				// InvalidCastException here.
				ProjectConfiguration projectConfiguration = (Common.Config.Projects.ProjectConfiguration) GetConfiguration();
				Common.Logging.Logs.Dbg.Log(projectConfiguration, this, "Add", "No project configuration found");

				if (projectConfiguration != null)
				{
					string subKey = projectConfiguration.GetSubKey();
					// Replaces any sub-key the item already had.
					item.SetSubKey(subKey);
					AddItem(item);
				}
			}
		}

		#endregion
	}
}
