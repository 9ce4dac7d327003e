/*
 * Wraps BindingSource so that each of its three constructors, which match the base ones, also
 * creates a private component container. Dispose releases that container before the base class
 * disposes itself.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Common.Logging;
using Common.BaseClasses;
using Common.Util;
using CommonWin.Util;
using CommonWin.Forms;
using CommonWin.ColorSets;

namespace CommonWin.Controls.Standard
{
	public class BindingSourceBase : System.Windows.Forms.BindingSource
	{
		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only the disposing path releases the container; the base call runs on both paths.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Ctor, dtor
		public BindingSourceBase()
		{
			InitializeComponent();						
		}

		public BindingSourceBase(System.ComponentModel.IContainer container)
			: base(container)
		{
			InitializeComponent();
		}

		public BindingSourceBase(object dataSource, string dataMember)
			: base(dataSource, dataMember)
		{
			InitializeComponent();
		}
		#endregion
	}
}
