/*
 * Builds portal panels from type names using a singleton TypeNameObjectFactory created on first
 * access. Only results that are PortalPanelBase are kept; nulls and objects of other types are
 * logged with their index and dropped.
 */
using Common.Factories.Implementations;
using Common.Util;

using CommonWin.Controls.PortalPanels;

namespace CommonWin.Factories
{
    public class PortalPanelsFactory : TypeNameObjectFactory
    {
		#region Construction
		private static PortalPanelsFactory m_instance = null;
		protected PortalPanelsFactory()
			: base()
		{
		}
		/// <summary>
		/// Created on first access without locking.
		/// </summary>
		protected static PortalPanelsFactory Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new PortalPanelsFactory();
				}
				return m_instance;
			}
		}
		#endregion


		public static PortalPanelBase[] GetPanelsFrom(params string[] typeNames)
		{
			// The array stays null when nothing qualifies, so callers get null rather than an
			// empty array. For example, names that produce [panel, null, non-panel object] return
			// a one-element array and log indices 1 and 2.
			PortalPanelBase[] array = null;
			object[] objects = Instance.GetConstructedObjects(typeNames);
			if (objects != null)
			{
				int size = objects.Length;
				object obj;
				for (int i = 0; i < size; i++)
				{
					obj = objects[i];
					if (obj != null)
					{
						if (obj is PortalPanelBase)
						{
							// Append is called once per kept panel, producing a PortalPanelBase
							// array.
							array = ArrayHelper.Append(array, obj, typeof(PortalPanelBase)) as PortalPanelBase[];
						}
						else
						{
							Common.Logging.Logs.Dbg.Log("PortalPanelsFactory", "GetPanelsFrom", "The object at " + i + " isn't a PortalPanelBase, it's a(n) " + HelperClassBase.ShortClassName(obj) + " instead");
						}
					}
					else
					{
						Common.Logging.Logs.Dbg.Log("PortalPanelsFactory", "GetPanelsFrom", "No object at " + i);
					}
				}
			}
			return array;
		}
    }
}
