/*
 * Keeps an ordered array of child panes, a list of navigated panes and an optional chosen dominant
 * pane, and ties them all to one parent multi-pane form. Adding a pane runs the pane's before and
 * after hooks. Once a parent form is known, the pane also becomes an MDI child, is shown, and the
 * whole set is re-fitted; closing a pane removes it again. Layout runs through
 * MovePanesToFitWithinExcept, which guards against re-entry, into the overridable
 * MoveChildPanesToFitWithinExcept. Dominance moves from the parent's former dominant set to this
 * one and then on to this set's dominant pane.
 */
using System.Drawing;

using Common.BaseClasses;
using Common.Logging;
using Common.Util;

using CommonWin.Util;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ParentForms;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	/// <summary>
	/// A named set of child panes laid out together within a parent multi-pane form;
	/// the derived sets place the panes (quadrants, portals...).
	/// </summary>
	public abstract class MultiPaneSetBase : BaseClass, IMultiPaneEntity
	{
		private string m_title;
		/// <summary>
		/// This stays null until the first pane is added, so Panes() and every loop here must
		/// expect null.
		/// </summary>
		private ChildMultiPaneFormBase[] m_panes = null;
		/// <summary>
		/// Both the NavigatedPanes setter and AddNavigatedPane also pass these panes to Add, so
		/// they sit in m_panes as well. Dominance never makes them visible.
		/// </summary>
		private ChildMultiPaneFormBase[] m_navigatedPanes = null;
		/// <summary>
		/// This is the explicitly chosen pane; when it is null, DominantPane falls back to the
		/// first navigated pane and then to the first pane.
		/// </summary>
		private ChildMultiPaneFormBase m_dominantPane = null;
		private ParentMultiPaneFormBase m_parentForm = null;
		private bool m_dominant = false;
		/// <summary>
		/// Set while a re-fit runs, so a re-fit requested during that time returns at once instead
		/// of nesting.
		/// </summary>
		private bool m_inResizing = false;
		private bool m_dontShowInNavigationControls = false;
		/// <summary>
		/// These are read only through the protected properties below, and their setters accept
		/// only values strictly between 0 and 100.
		/// </summary>
		private float m_firstVerticalBarPercentage = 25f;
		private float m_firstHorizontalBarPercentage = 33.3f;

		#region Constructors

		protected MultiPaneSetBase(string paneSetName)
		{
			m_title = paneSetName;
		}

		protected MultiPaneSetBase(string paneSetName, params ChildMultiPaneFormBase[] panes) : this(paneSetName)
		{
			Add(panes);
		}
		#endregion

		#region Properties

		public ParentMultiPaneFormBase ParentForm
		{
			get { return m_parentForm; }
		}

		public ChildMultiPaneFormBase[] NavigatedPanes
		{
			get { return m_navigatedPanes; }
			// Replaces the navigated list without taking the former navigated panes out of
			// m_panes. Each new pane also goes through Add, which skips panes that are already
			// present.
			set
			{
				m_navigatedPanes = value;
				Add(value);
			}
		}

		public bool DontShowInNavigationControls
		{
			get { return m_dontShowInNavigationControls; }
			set { m_dontShowInNavigationControls = value; }
		}

		protected float FirstVerticalBarPercentage
		{
			get { return m_firstVerticalBarPercentage; }
			set
			{
				// For example, 50 is stored, while 0 or 100 is only logged and the former value
				// (25 by default) stays.
				if (value > 0 && value < 100)
					m_firstVerticalBarPercentage = value;
				else
					Logs.Dbg.Log(this, "FirstVerticalBarPercentage", "" + value + " isn't between 0 and 100");
			}
		}

		protected float FirstHorizontalBarPercentage
		{
			get { return m_firstHorizontalBarPercentage; }
			set
			{
				if (value > 0 && value < 100)
					m_firstHorizontalBarPercentage = value;
				else
					Logs.Dbg.Log(this, "FirstHorizontalBarPercentage", "" + value + " isn't between 0 and 100");
			}
		}
		#endregion

		#region Panes

		public ChildMultiPaneFormBase[] Panes()
		{
			return m_panes;
		}

		public virtual void Add(ChildMultiPaneFormBase pane)
		{
			// Null panes and panes already in the set are ignored, so adding the same pane twice
			// runs no hooks the second time.
			if (pane != null && !ArrayHelper.HasElement(m_panes, pane))
			{
				// The pane is told before it joins the array and again after all wiring is done.
				// In between it learns its set and, when a parent form exists, its form and MDI
				// parent, it is shown, and the whole set is re-fitted.
				pane.OnAddingToParentPaneSet(this);
				m_panes = (ChildMultiPaneFormBase[])ArrayHelper.Append(m_panes, pane, typeof(ChildMultiPaneFormBase));
				pane.SetParentPaneSet(this);
				if (m_parentForm != null)
				{
					pane.SetParentOfPaneSet(m_parentForm);
					pane.MdiParent = m_parentForm;
					pane.Show();
					MovePanesToFitWithinExcept(m_parentForm, null);
				}
				pane.OnHasBeenAddedToParentPaneSet(this);
			}
		}

		public virtual void Add(ChildMultiPaneFormBase[] panes)
		{
			if (panes != null)
			{
				foreach (ChildMultiPaneFormBase pane in panes)
				{
					Add(pane);
				}
			}
		}

		public virtual void Remove(ChildMultiPaneFormBase pane)
		{
			Logs.Dbg.Log(pane, this, "Remove", "No pane provided");
			if (pane != null)
			{
				// The pane leaves both arrays and, if it was chosen, the dominant slot. Its parent
				// links and visibility are left unchanged, and no re-fit runs.
				m_panes = (ChildMultiPaneFormBase[])ArrayHelper.RemoveElement(m_panes, pane, typeof(ChildMultiPaneFormBase));
				m_navigatedPanes = (ChildMultiPaneFormBase[])ArrayHelper.RemoveElement(m_navigatedPanes, pane, typeof(ChildMultiPaneFormBase));
				if (m_dominantPane == pane) m_dominantPane = null;
			}
		}

		public virtual void ReplaceWith(ChildMultiPaneFormBase paneToBeReplaced, ChildMultiPaneFormBase paneToReplaceItWith)
		{
			// Only a pane already in m_panes can be replaced, and only by a non-null pane. The new
			// pane takes the old one's position in both arrays and in the dominant slot, then a
			// re-fit runs if a parent form exists.
			int position = ArrayHelper.GetElementPosition(m_panes, paneToBeReplaced);
			if (position >= 0 && paneToReplaceItWith != null)
			{
				m_panes[position] = paneToReplaceItWith;
				position = ArrayHelper.GetElementPosition(m_navigatedPanes, paneToBeReplaced);
				if (position >= 0) m_navigatedPanes[position] = paneToReplaceItWith;
				if (m_dominantPane == paneToBeReplaced) m_dominantPane = paneToReplaceItWith;

				paneToReplaceItWith.SetParentPaneSet(this);
				paneToReplaceItWith.SetParentOfPaneSet(m_parentForm);
				if (m_parentForm != null) MovePanesToFitWithinExcept(m_parentForm, null);
			}
		}

		public virtual bool Has(IMultiPaneForm pane)
		{
			// True for a pane found in either of the two arrays.
			return pane != null && (ArrayHelper.HasElement(m_panes, pane) || ArrayHelper.HasElement(m_navigatedPanes, pane));
		}

		protected bool Has(IMultiPaneForm[] panes, IMultiPaneForm pane)
		{
			return pane != null && ArrayHelper.HasElement(panes, pane);
		}

		public virtual ChildMultiPaneFormBase[] GetNavigatedPanes()
		{
			return m_navigatedPanes;
		}

		public virtual void AddNavigatedPane(ChildMultiPaneFormBase pane)
		{
			Logs.Dbg.Log(pane, this, "AddNavigatedPane", "No pane provided");
			if (pane != null)
			{
				if (!ArrayHelper.HasElement(m_navigatedPanes, pane))
					m_navigatedPanes = (ChildMultiPaneFormBase[])ArrayHelper.Append(m_navigatedPanes, pane, typeof(ChildMultiPaneFormBase));
				Add(pane);
			}
		}

		protected ChildMultiPaneFormBase GetTheRealPane(ChildMultiPaneFormBase pane)
		{
			return (pane != null) ? pane.GetTheRealPane() : null;
		}

		public virtual ChildMultiPaneFormBase GetChildPaneTitled(string title)
		{
			ChildMultiPaneFormBase[] panes = GetChildPanesTitled(title);
			// Returns the first match in pane order, or null when GetChildPanesTitled found none.
			return (panes != null) ? panes[0] : null;
		}

		public virtual ChildMultiPaneFormBase[] GetChildPanesTitled(string title)
		{
			ChildMultiPaneFormBase[] retPanes = null;
			if (m_panes != null)
			{
				foreach (ChildMultiPaneFormBase pane in m_panes)
				{
					// When nothing matches, the result stays null rather than becoming an empty
					// array.
					if (pane.GetTitle() == title)
						retPanes = (ChildMultiPaneFormBase[])ArrayHelper.Append(retPanes, pane, typeof(ChildMultiPaneFormBase));
				}
			}
			return retPanes;
		}

		public virtual ChildMultiPaneFormBase[] GetAllPanesTitled(string title)
		{
			// Once the set is attached, the search covers the whole parent form; before that it
			// covers only this set's panes.
			return (m_parentForm != null) ? m_parentForm.GetPanesTitled(title) : GetChildPanesTitled(title);
		}

		public virtual MultiPaneSetBase[] GetAllPaneSetsTitled(string title)
		{
			if (m_parentForm != null) return m_parentForm.GetPaneSetsTitled(title);
			// An unattached set can only find itself, and only when its own title matches.
			return (GetTitle() == title) ? new MultiPaneSetBase[] { this } : null;
		}
		#endregion

		#region Parent form

		public virtual void OnAddingToParentForm(ParentMultiPaneFormBase parentForm)
		{
		}

		public virtual void OnHasBeenAddedToParentForm(ParentMultiPaneFormBase parentForm)
		{
			// The set is fitted into the form as soon as it has been added.
			MovePanesToFitWithinExcept(parentForm, null);
		}

		/// <summary>
		/// Hands the parent form on to the panes; showPanes makes them its MDI children too.
		/// </summary>
		public virtual void SetParentPane(ParentMultiPaneFormBase parentForm, bool showPanes)
		{
			// Only hands the form on to the panes; it neither re-fits them nor runs their add
			// hooks.
			m_parentForm = parentForm;
			if (m_panes != null)
			{
				foreach (ChildMultiPaneFormBase pane in m_panes)
				{
					pane.SetParentOfPaneSet(parentForm);
					if (showPanes)
					{
						pane.MdiParent = parentForm;
						pane.Show();
					}
				}
			}
		}

		public virtual void RemoveFromParent()
		{
			Logs.Dbg.Log(m_parentForm, this, "RemoveFromParent", "No parent form found");
			if (m_parentForm != null)
			{
				// The field is cleared before parentForm.Remove(this), so a call back into this
				// method during that removal finds no parent and does nothing.
				ParentMultiPaneFormBase parentForm = m_parentForm;
				m_parentForm = null;
				parentForm.Remove(this);
			}
		}
		#endregion

		#region Layout

		public virtual void MovePanesToFitWithinExcept(ParentMultiPaneFormBase parentForm, IMultiPaneForm[] exceptThese)
		{
			Logs.Dbg.Log(parentForm, this, "MovePanesToFitWithinExcept", "No parent form provided");
			// A missing parent form or a re-fit already under way makes this a no-op. The finally
			// resets the flag even if moving a pane throws.
			if (parentForm != null && !m_inResizing)
			{
				m_inResizing = true;
				try
				{
					// Panes are placed within FormHelper.GetRealClientArea of the form, and panes
					// listed in exceptThese stay where they are.
					MoveChildPanesToFitWithinExcept(FormHelper.GetRealClientArea(parentForm), exceptThese);
				}
				finally
				{
					m_inResizing = false;
				}
			}
		}

		/// <summary>
		/// Places the panes within the parent's client area; by default each fills it.
		/// </summary>
		protected virtual void MoveChildPanesToFitWithinExcept(Rectangle parentRect, IMultiPaneForm[] exceptThese)
		{
			if (m_panes != null)
			{
				foreach (ChildMultiPaneFormBase pane in m_panes)
				{
					// Every pane not in exceptThese gets the same full rectangle.
					if (!Has(exceptThese, pane)) pane.MovePaneToFitWithin(parentRect);
				}
			}
		}

		public bool InResizing()
		{
			return m_inResizing;
		}

		public virtual void OnChildMoved(ChildMultiPaneFormBase child)
		{
		}
		#endregion

		#region Dominance

		public bool Dominant()
		{
			return m_dominant;
		}

		public virtual ChildMultiPaneFormBase DominantPane()
		{
			if (m_dominantPane != null) return m_dominantPane;
			// For example, with no chosen pane, navigated panes {B} and panes {A, B}, the result
			// is B. With no navigated panes it is A, and with no panes at all it is null.
			if (!EmptyArray(m_navigatedPanes)) return m_navigatedPanes[0];
			return EmptyArray(m_panes) ? null : m_panes[0];
		}

		public virtual void SetDominantPane(ChildMultiPaneFormBase pane)
		{
			if (m_dominantPane != pane)
			{
				ChildMultiPaneFormBase formerPane = m_dominantPane;
				m_dominantPane = pane;
				// The former pane is demoted only if it still reports itself dominant. The new
				// pane is not promoted here; it is only passed to OnDominanceSetTo, which also
				// happens for null.
				if (formerPane != null && formerPane.IsDominant()) formerPane.SetMultiPaneDominance(false);
				OnDominanceSetTo(pane);
			}
		}

		public virtual void SetMultiPaneDominance(bool isDominant)
		{
			SetMultiPaneDominance(isDominant, true);
		}

		/// <summary>
		/// Brings the set's panes to the front (or lets them go back); setPaneDominance hands
		/// the dominance on to the dominant pane as well.
		/// </summary>
		public virtual void SetMultiPaneDominance(bool isDominant, bool setPaneDominance)
		{
			if (isDominant)
			{
				if (m_parentForm != null)
				{
					// Any other set the parent reports as dominant is demoted first, so this call
					// does not leave two sets of the form dominant together.
					MultiPaneSetBase formerSet = m_parentForm.GetDominantPaneSet();
					if (formerSet != null && formerSet != this) formerSet.SetMultiPaneDominance(false);
				}
				m_dominant = true;
				if (m_panes != null)
				{
					foreach (ChildMultiPaneFormBase pane in m_panes)
					{
						// Navigated panes are skipped, so only the set's other panes are made
						// visible here.
						if (!ArrayHelper.HasElement(m_navigatedPanes, pane)) pane.MakeVisible(true);
					}
				}
				ChildMultiPaneFormBase dominantPane = DominantPane();
				// Dominance passes on to the result of DominantPane(), including its fallback
				// choice.
				if (setPaneDominance && dominantPane != null) dominantPane.SetMultiPaneDominance(true);
			}
			else
			{
				m_dominant = false;
				// Demotion reaches only an explicitly chosen pane, never a fallback from
				// DominantPane().
				if (setPaneDominance && m_dominantPane != null) m_dominantPane.SetMultiPaneDominance(false);
			}
		}

		/// <summary>
		/// Called when a pane (the tag value) got the dominance; navigated sets select it.
		/// </summary>
		protected virtual void OnDominanceSetTo(object tagValue)
		{
		}
		#endregion

		#region Pane events

		public virtual void SendPaneEvent(PaneEventArgs e)
		{
			Logs.Dbg.Log(e, this, "SendPaneEvent", "No event arguments provided");
			if (e != null && m_panes != null)
			{
				foreach (ChildMultiPaneFormBase pane in m_panes)
				{
					// Every pane in the set receives the event, together with whatever Sender the
					// event carries.
					pane.OnPaneEvent(e.Sender, e);
				}
			}
		}

		public virtual void OnPreOnCreateControl(ChildMultiPaneFormBase pane) { }
		public virtual void OnPostOnCreateControl(ChildMultiPaneFormBase pane) { }
		public virtual void OnPreOnLoad(ChildMultiPaneFormBase pane) { }
		public virtual void OnPreOnClosing(ChildMultiPaneFormBase pane) { }
		public virtual void OnPostOnClosing(ChildMultiPaneFormBase pane) { }
		public virtual void OnPreOnClosed(ChildMultiPaneFormBase pane) { }

		/// <summary>
		/// A pane shown the first time was put where its window opened: it is fitted again.
		/// </summary>
		public virtual void OnPostOnLoad(ChildMultiPaneFormBase pane)
		{
			if (m_parentForm != null) MovePanesToFitWithinExcept(m_parentForm, null);
		}

		/// <summary>
		/// A closed pane leaves the set.
		/// </summary>
		public virtual void OnPostOnClosed(ChildMultiPaneFormBase pane)
		{
			// Closing only removes the pane from the set's arrays; no re-fit follows.
			Remove(pane);
		}
		#endregion

		#region Separated panes

		public virtual ChildMultiPaneFormBase[] SeparatedPanes()
		{
			ChildMultiPaneFormBase[] retPanes = null;
			if (m_panes != null)
			{
				foreach (ChildMultiPaneFormBase pane in m_panes)
				{
					// A pane whose GetTheRealPane returns a different, non-null pane counts as
					// separated, and the real pane is what gets collected. The result stays null
					// when no pane is separated.
					ChildMultiPaneFormBase realPane = pane.GetTheRealPane();
					if (realPane != null && realPane != pane)
						retPanes = (ChildMultiPaneFormBase[])ArrayHelper.Append(retPanes, realPane, typeof(ChildMultiPaneFormBase));
				}
			}
			return retPanes;
		}

		public bool HasSeparatedPanes()
		{
			// Builds the full list just to answer, and is true when at least one pane is
			// separated.
			return SeparatedPanes() != null;
		}

		public virtual void OnRemergePanesToFrame()
		{
			ChildMultiPaneFormBase[] separatedPanes = SeparatedPanes();
			if (separatedPanes != null)
			{
				foreach (ChildMultiPaneFormBase pane in separatedPanes)
				{
					// Each call goes to the real, separated pane, not to the pane kept in the set.
					pane.OnRemergePaneToFrame();
				}
			}
		}
		#endregion

		#region IMultiPaneEntity

		public virtual string GetTitle()
		{
			return m_title;
		}

		public virtual string GetImageKey()
		{
			return null;
		}

		public virtual bool ShowInNavigationControls()
		{
			return !m_dontShowInNavigationControls;
		}
		#endregion

		public override string ToString()
		{
			return GetTitle();
		}
	}
}
