/*
 * A tool strip button that raises ImageClick only when a click lands inside the area where its
 * image was last drawn. Mouse moves record the pointer position, the first mouse entry hooks the
 * parent's renderer so each render of this item's image records its rectangle, and Click tests the
 * stored point against that rectangle. Until the image has been rendered the rectangle stays
 * empty, so no ImageClick fires.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommonWin.Controls.Standard
{
	/// <summary>
	/// Summary description for ImageClickToolStripButton.
	/// </summary>
	public class ImageClickToolStripButton : CommonWin.Controls.Standard.ToolStripButtonBase
	{
		/// <summary>
		/// Starts outside any image rectangle, so a click before any mouse move does not count as
		/// an image click.
		/// </summary>
		private System.Drawing.Point m_location	= new Point(-1, -1);
		private System.Drawing.Rectangle m_imageRectangle	= new Rectangle(0,0,0,0);

		public delegate void ImageClickEventHandler(object sender, ImageClickEventArgs e);
		public event ImageClickEventHandler ImageClick;

		private bool	m_imageClickEnabled	= true;

		/// <summary>
		/// Set once RenderItemImage has been subscribed, so the handler is attached only once per
		/// button.
		/// </summary>
		private bool m_rendererIsIntercepted;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ImageClickToolStripButton()
		{
			InitializeComponent();
		}

		public bool ImageClickEnabled
		{
			get { return m_imageClickEnabled; }
			set { m_imageClickEnabled = value; }
		}

		private void OnClick(object sender, EventArgs e)
		{
			if (m_imageClickEnabled)
			{
				Rectangle				imageRect;

				imageRect				= m_imageRectangle;

				// The point and the rectangle are both item-relative, so a pointer at (5,5) lies
				// inside an image rectangle of (3,3,16,16) and fires ImageClick.
				if (imageRect.Contains(m_location) && ImageClick != null)
				{
					ImageClick(this, new ImageClickEventArgs(this, e));
				}
			}
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			m_location		= e.Location;
			// Mono hands the items the mouse position in tool strip coordinates
			if (Type.GetType("Mono.Runtime") != null)
				m_location.Offset(-Bounds.X, -Bounds.Y);
		}

		private void OnMouseEnter(object sender, EventArgs e)
		{
			if (!m_rendererIsIntercepted && this.Parent != null && this.Parent.Renderer != null)
			{
				this.Parent.Renderer.RenderItemImage += new ToolStripItemImageRenderEventHandler(OnImageBeingRendered);
				m_rendererIsIntercepted		= true;
			}
		}

		protected virtual void OnImageBeingRendered(object sender, ToolStripItemImageRenderEventArgs e)
		{
			// The renderer draws every item on the strip, so renders of other items are ignored.
			if (e.Item == this)
				m_imageRectangle	= e.ImageRectangle;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageClickToolStripButton));
			// 
			// ImageClickToolStripButton
			// 
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.Click += new System.EventHandler(this.OnClick);
		}
		#endregion
	}
}
