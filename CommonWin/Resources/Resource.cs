/*
 * Fetches one named object from the resources that belong to a form's runtime type. Each GetObject
 * call builds a ResourceManager from that type and looks up the stored name; the typed getters
 * just cast the result, so a null result stays null and an object of another type throws
 * InvalidCastException.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;

using Common.BaseClasses;
using Common.Logging;
using Common.Logging.Logs;

namespace CommonWin.Resources
{
	public class Resource : BaseClass
	{
		private Form m_form;
		private String m_name;

		public Resource(Form form, String resourceName)
		{
			SetForm(form);
			SetName(resourceName);
		}

		protected void SetForm(Form form)
		{
			Dbg.Log(form, "SetForm", "No Form provided");

			m_form = form;
		}

		protected Form GetForm()
		{
			return m_form;
		}

		protected void SetName(String resourceName)
		{
			Dbg.Log(resourceName, "SetName", "No name provided");

			m_name = resourceName;
		}

		protected String GetName()
		{
			return m_name;
		}

		protected ResourceManager GetResourceManager()
		{
			ResourceManager rslt = null;

			Form form = GetForm();
			Dbg.Log(form, this, "GetResourceManager", "No Form available");

			// A null form makes GetObject return null without any lookup.
			if (form != null)
			{
				Type type = form.GetType();
				Dbg.Log(type, this, "GetResourceManager", "No Type available for Form");

				if (type != null)
				{
					// A new manager is built on every call; none is cached between lookups.
					rslt = new ResourceManager(type);
				}
			}
			return rslt;
		}

		public Bitmap GetBitmap()
		{
			return (Bitmap) GetObject();
		}

		public Cursor GetCursor()
		{
			return (Cursor) GetObject();
		}

		public Icon GetIcon()
		{
			return (Icon) GetObject();
		}

		public Image GetImage()
		{
			return (Image) GetObject();
		}

		public object GetObject()
		{
			object rslt = null;

			ResourceManager resMgr = GetResourceManager();
			Dbg.Log(resMgr, this, "GetObject", "No resource manager available");
			if (resMgr != null)
			{
				String name = GetName();
				Dbg.Log(name, this, "GetObject", "No resource name available");
				if (name != null)
				{
					rslt = resMgr.GetObject(name);
				}
			}
			return rslt;
		}

		public String GetString()
		{
			return (String) GetObject();
		}

		#region IDumpInterface Interface
			/// <summary>
			/// Adds the form and name as lines one level below the base dump, then restores the
			/// indenter's level.
			/// </summary>
			public override String Dump(Indentation indenter, String prefix)
			{
				String dump = base.Dump(indenter, prefix);

				indenter.Indent();
				dump += Dump(indenter, m_form, "Form");
				dump += Dump(indenter, m_name, "Name");
				indenter.UnIndent();

				return dump;
			}
		#endregion
	}
}
