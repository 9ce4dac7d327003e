/*
 * Hosts pane sets, groups of child panes, as MDI children of one top-level form and routes pane
 * events among them. Add registers each set in m_paneSets and calls the set's adding and added
 * hooks around that work. It also makes every child pane an MDI child and shows it at once; Remove
 * closes and disposes those panes again. The order of m_paneSets matters: the first set is made
 * dominant when the form is first shown, and SendPaneEvent walks the sets in that order. Resizing
 * the form re-fits all panes, and menu or button clicks are wrapped in PaneEventArgs and broadcast
 * to every set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Util;
using Common.Logging;
using CommonWin.Util;
using CommonWin.Definitions; 
using CommonWin.Forms.MultiPaneForms.MultiPaneSets; 
using CommonWin.Forms.MultiPaneForms.ChildForms; 
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;  

namespace CommonWin.Forms.MultiPaneForms.ParentForms
{
    public class ParentMultiPaneFormBase : MonitorLogsFormBase, IMultiPaneForm, IMultiPaneEntity
    {
        // Requried designer variable.
        private System.ComponentModel.IContainer components;

        #region Fields

        /// <summary>
        /// Registered pane sets in the order they were added; every lookup by title, dominance
        /// search and event broadcast walks this list.
        /// </summary>
        private MultiPaneSetBaseCollection m_paneSets = new MultiPaneSetBaseCollection();

        #endregion

        #region Constructor Methods
        //---------------------------------------------------------------------------
        public ParentMultiPaneFormBase()
        {
            InitializeComponent();

            IsMdiContainer = true; 
        }
        //---------------------------------------------------------------------------
        public ParentMultiPaneFormBase(MultiPaneSetBase paneSet) 
        {
            InitializeComponent();

            // Set before Add below; in the other order Add would find the form is not an MDI
            // container and add nothing.
            IsMdiContainer = true;

            this.Add(paneSet);
        }
        //---------------------------------------------------------------------------
        public ParentMultiPaneFormBase(MultiPaneSetBase[] paneSets)
        {
            InitializeComponent();

            IsMdiContainer = true;

            this.Add(paneSets);
        }
        #endregion

        #region Properties and overrides

        //-------------------------------------------------------------------
        public ChildMultiPaneFormBase[] ChildPanes
        {
            get
            {
                // Worked out on each read by MultiPaneFormsHelper from this form, not cached.
                return MultiPaneFormsHelper.GetChildPanesFrom(this);
            }
        }

        //-------------------------------------------------------------------
        public string[] ChildPaneTitles
        {
            get
            {
                return MultiPaneFormsHelper.GetChildPaneTitlesFrom(this);
            }
        }

        //-------------------------------------------------------------------
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Runs after base.OnShown, so Shown handlers have already run. It gives dominance to
            // the first set added, and a form with no sets makes no set dominant.
            if (m_paneSets.Count > 0)
            {
                ((MultiPaneSetBase)m_paneSets[0]).SetMultiPaneDominance(true); 
            }
        }
        #endregion

        #region IMultiPaneForm Methods
        //---------------------------------------------------------------------------
        public virtual void Add(MultiPaneSetBase set)
        {
            Logs.Dbg.Log(!IsMdiContainer, this, "Add", "The parent form should be an MdiContainer, but it's not"); 

            // Guards the MdiParent assignment further down, which WinForms rejects with an
            // exception when this form is not an MDI container; here the set is simply not added.
            if (IsMdiContainer)
            {
                Logs.Dbg.Log(set, this, "Add", "No pane set provided");
                if (set != null)
                {
                    // Order of steps: the set hears that it is being added before it is listed,
                    // and is then listed and given this form as parent. Its panes then become
                    // visible MDI children, and only after that does OnHasBeenAddedToParentForm
                    // run, so that hook sees the panes already shown.
                    set.OnAddingToParentForm(this); 

                    m_paneSets.Add(set);

                    set.SetParentPane(this, false);

                    ChildMultiPaneFormBase[] childPanes = set.Panes();
                    if (childPanes != null)
                    {
                        foreach (ChildMultiPaneFormBase childPane in childPanes)
                        {
                            if (childPane != null)
                            {
                                // Each pane is cast to Form because MdiParent and Show belong to
                                // Form; Show runs at once, so the panes appear as soon as their
                                // set is added.
                                Form multiPaneChildForm = (Form)childPane;

                                multiPaneChildForm.MdiParent = this;
                                multiPaneChildForm.Show();
                            }
                            else
                            {
                                // A null pane is logged and skipped; the other panes of the set
                                // are still shown.
                                Logs.Dbg.Log(this, "Add", "A child pane of " + HelperClassBase.ShortClassName(set)
                                    + " isn't a Form, it's null instead");
                            }
                        }
                    }

                    set.OnHasBeenAddedToParentForm(this); 
                }
            }
        }
        //---------------------------------------------------------------------------
        public virtual void Add(params MultiPaneSetBase[] sets)
        {
            // A null array does nothing, and null entries are logged and skipped. For {a, null,
            // b}, a is added and then b, so a comes first in m_paneSets.
            Logs.Dbg.Log(sets, this, "Add", "No pane sets provided");
            
            if (sets != null)
            {
                for (int index = 0, setsLength = sets.Length; index < setsLength; index++)
                {
                    MultiPaneSetBase set = sets[index];

                    Logs.Dbg.Log(set, this, "Add", "No pane set at " + index);
                    if (set != null)
                    {
                        Add(set);
                    }
                }
            }
        }
        //---------------------------------------------------------------------------
        public virtual void Remove(MultiPaneSetBase set)
        {
            Logs.Dbg.Log(set, this, "Remove", "No pane set provided");
            if (set != null)
            {
                // The set is taken out of the list even if it was never added, and no hook here
                // matches the adding and added hooks of Add. The panes are closed, disposed and
                // removed from Controls, in that order.
                m_paneSets.Remove(set);

                ChildMultiPaneFormBase[] childPanes = set.Panes();
                if (childPanes != null)
                {
                    foreach (ChildMultiPaneFormBase childPane in childPanes)
                    {
                        if (childPane != null)
                        {
                            Form multiPaneChildForm = (Form)childPane;

                            multiPaneChildForm.Close();
                            multiPaneChildForm.Dispose(); 
                            this.Controls.Remove(multiPaneChildForm);
                        }
                    }
                }                
            }
        }
        //---------------------------------------------------------------------------
        public virtual void Remove(string nameOfPaneSet)
        {
            // Titles are compared with ==, which for strings is an exact, case-sensitive match.
            // Only the first set with that title is removed, and the break also ends the loop over
            // m_paneSets right after Remove has changed it.
            foreach (MultiPaneSetBase set in m_paneSets)
            {
                if (set.GetTitle() == nameOfPaneSet)
                {
                    Remove(set); 
                    break; 
                }
            }
        }
        //---------------------------------------------------------------------------
        public virtual void SetMultiPaneDominance(MultiPaneSetBase set)
        {
            Logs.Dbg.Log(set, this, "SetMultiPaneDominance", "No pane set provided"); 
            if (set != null)
            {
                // The set is not checked against m_paneSets, so a set that belongs to another form
                // can be made dominant through this call too.
                set.SetMultiPaneDominance(true); 
            }
        }
        //---------------------------------------------------------------------------
        public virtual void SetMultiPaneDominance(string nameOfPaneSet)
        {
            // An unknown or empty name leaves dominance unchanged apart from the log entry.
            MultiPaneSetBase set = GetPaneSetNamed(nameOfPaneSet); 

            Logs.Dbg.Log(set, this, "SetMultiPaneDominance", "No pane set named '" + nameOfPaneSet + "' found"); 
            if (set != null)
            {
                set.SetMultiPaneDominance(true); 
            }
        }
        //---------------------------------------------------------------------------
        public MultiPaneSetBase GetPaneSetNamed(string name)
        {
            MultiPaneSetBase retSet = null;
        
            Logs.Dbg.Log(HelperClassBase.EmptyObject(name), this, "GetPaneSetNamed", "No name provided"); 
            // A name that HelperClassBase.EmptyObject treats as empty returns null without
            // searching. Otherwise the first set whose title matches exactly is returned, or null
            // when none does.
            if (! HelperClassBase.EmptyObject(name))
            {
                foreach (MultiPaneSetBase set in m_paneSets)
                {
                    if (set.GetTitle() == name)
                    {
                        retSet = set;
                        break; 
                    }
                }
            }
            return retSet; 
        }
        //---------------------------------------------------------------------------
        protected MultiPaneSetBaseCollection GetPaneSets()
        {
            // Returns the field itself, so a caller that changes this collection changes the
            // form's own list.
            return m_paneSets;
        }
        //---------------------------------------------------------------------------
        protected virtual MultiPaneSetBase GetDominantMultiPaneSet()
        {
            MultiPaneSetBase dominantMultiPaneSet = null;

            MultiPaneSetBaseCollection paneSets = GetPaneSets();  
            if (paneSets != null)
            {
                // Asks the collection which set is dominant, whereas GetDominantPaneSet finds it
                // by calling Dominant() on each set.
                dominantMultiPaneSet = m_paneSets.GetDominantMultiPaneSet();
            }
            return dominantMultiPaneSet; 
        }
        //---------------------------------------------------------------------------
        public virtual Rectangle GetClientRectangle()
        {
            // The form's inner client area, without the border and title bar.
            return this.ClientRectangle; 
        }
        //---------------------------------------------------------------------------
        private void OnResize(object sender, EventArgs e)
        {
            // Wired to the Resize event in InitializeComponent, so every change of form size
            // re-fits the panes.
            MovePanesToFit(); 
        }
        //-------------------------------------------------------------------
        public void MovePanesToFit()
        {
            if (m_paneSets != null)
            {
                m_paneSets.MovePanesToFitWithinExcept(this, null);
            }
        }

        //---------------------------------------------------------------------------
        public virtual void SendPaneEvent(PaneEventArgs e)
        {
            Logs.Dbg.Log(e, this, "SendPaneEvent", "No event arguments provided");
            if (e != null)
            {
                if (m_paneSets != null)
                {
                    MultiPaneSetBase[] paneSets = m_paneSets.ToArray();
                    for (int index = 0, setsLength = paneSets.Length; index < setsLength; index++)
                    {
                        MultiPaneSetBase paneSet = paneSets[index];

                        Logs.Dbg.Log(paneSet, this, "SendPaneEvent", "No pane set at " + index);
                        if (paneSet != null)
                        {
                            // Routing rule: an event raised by a parent form goes to every set,
                            // while one raised by a child pane goes only to the sets whose Has
                            // accepts its sender. With three sets, a menu click from this form
                            // reaches all three. An event from a pane in the second set reaches
                            // only that set, unless another set also claims the pane.
                            if (e.Sender is ParentMultiPaneFormBase || paneSet.Has(e.Sender))
                            {
                                Logs.Trc.Log(WinTrcDefinitions.TRC_MULTI_PANE_FORMS_EVENTS, this, "SendPaneEvent",
                                    "Sending " + e.EventType.ToString() + " event to " + HelperClassBase.ShortClassName(paneSet) + " pane set");

                                paneSet.SendPaneEvent(e);
                            }
                        }
                    }
                }
            }
        }
        //---------------------------------------------------------------------------
        public virtual MultiPaneSetBase GetParentPaneSet()
        {
            // A parent form is not inside a pane set, so PaneEventArgs built with this form as
            // sender report null for ParentPaneSet and its name, unless a subclass overrides this.
            return null; 
        }
        //---------------------------------------------------------------------------
        public virtual ParentMultiPaneFormBase GetParentForm()
        {
            // Returns null, so the ParentForm of an event sent by this form is null as well.
            return null; 
        }
        //---------------------------------------------------------------------------
        protected virtual void OnMenuItemClicked(object sender, EventArgs e)
        {
            // The click is wrapped with this form as sender, so SendPaneEvent broadcasts it to
            // every set. The original sender and EventArgs travel along for receivers that need
            // the clicked item.
            PaneEventArgs e2 = new PaneEventArgs(this, PaneEventType.MenuItem_Clicked);
            e2.OriginalSender = sender;
            e2.OriginalEventArgs = e;

            SendPaneEvent(e2);
        }
        //---------------------------------------------------------------------------
        protected virtual void OnButtonClicked(object sender, EventArgs e)
        {
            // Same wrapping as for menu items, with the Button_Clicked type.
            PaneEventArgs e2 = new PaneEventArgs(this, PaneEventType.Button_Clicked);
            e2.OriginalSender = sender;
            e2.OriginalEventArgs = e;

            SendPaneEvent(e2);
        }

        //---------------------------------------------------------------------------
        public virtual bool Has(MultiPaneSetBase paneSet)
        {
            bool retBool = false;   

            Logs.Dbg.Log(paneSet, this, "Has", "No pane set provided");
            if (paneSet != null)
            {
                // Only membership is checked, through the collection's own Contains.
                retBool = m_paneSets.Contains(paneSet);
            }
            return retBool; 
        }
        //---------------------------------------------------------------------------
        protected virtual void SendMenuItemClickedPaneEvent(object originalSender, EventArgs originalEventArgs)
        {
            // Builds the same event as OnMenuItemClicked but also writes a trace entry before
            // broadcasting it.
            PaneEventArgs e = new PaneEventArgs(this, PaneEventType.MenuItem_Clicked);
            e.OriginalSender = originalSender;
            e.OriginalEventArgs = originalEventArgs;

            Logs.Trc.Log(WinTrcDefinitions.TRC_MULTI_PANE_FORMS_EVENTS, this, "SendMenuItemClickedPaneEvent", 
                "Sending MenuItem_Clicked event to pane sets");

            this.SendPaneEvent(e);
        }
        //---------------------------------------------------------------------------
        protected virtual void SendButtonClickedPaneEvent(object originalSender, EventArgs originalEventArgs)
        {
            PaneEventArgs e = new PaneEventArgs(this, PaneEventType.Button_Clicked);
            e.OriginalSender = originalSender;
            e.OriginalEventArgs = originalEventArgs;

            SendPaneEvent(e);
        }
        //---------------------------------------------------------------------------
        public virtual MultiPaneSetBaseCollection PaneSets()
        {
            // Public access to the same collection that GetPaneSets returns, so changes through
            // either one affect this form.
            return m_paneSets; 
        }
        //---------------------------------------------------------------------------
        public virtual MultiPaneSetBase GetDominantPaneSet()
        {
            MultiPaneSetBase dominantMultiPaneSet = null;

            MultiPaneSetBaseCollection paneSets = PaneSets();  
            if (paneSets != null)
            {
                // Returns the first set in add order whose Dominant() is true, or null when none
                // is.
                foreach (MultiPaneSetBase paneSet in paneSets)
                {
                    if (paneSet.Dominant())
                    {
                        dominantMultiPaneSet = paneSet; 
                        break; 
                    } 
                }
            }
            return dominantMultiPaneSet; 
        }
        //---------------------------------------------------------------------------
        public virtual ChildMultiPaneFormBase GetDominantPane()
        {
            ChildMultiPaneFormBase dominantPane = null; 

            MultiPaneSetBase paneSet = GetDominantPaneSet(); 
            if (paneSet != null)
            {
                // null when no set is dominant; otherwise whatever DominantPane of that set
                // returns.
                dominantPane = paneSet.DominantPane();
            }
            return dominantPane; 
        }
        //---------------------------------------------------------------------------
        public virtual void SetMultiPaneDominanceTo(string paneSetName, string childPaneName) 
        {
            // Dominance goes to the pane itself, found by set title and then by pane title; if
            // either lookup fails, nothing changes.
            ChildMultiPaneFormBase pane = GetPane(paneSetName, childPaneName); 

            Logs.Dbg.Log(pane, this, "SetMultiPaneDominanceTo", "No pane named " + childPaneName + " found in " + paneSetName);
            if (pane != null)
            {
                pane.SetMultiPaneDominance(true); 
            }
        }
        //---------------------------------------------------------------------------
        public virtual ChildMultiPaneFormBase GetPane(string paneSetName, string childPaneName) 
        {
            ChildMultiPaneFormBase retChild = null; 

            Logs.Dbg.Log(EmptyObject(paneSetName), this, "GetPane", "No pane set name provided"); 
            // Both names must be non-empty. An empty set name, an unknown set or an empty pane
            // name all give null, and the pane is looked up by title inside that one set only.
            if (! EmptyObject(paneSetName))
            {
                MultiPaneSetBase paneSet = GetPaneSetNamed(paneSetName); 

                Logs.Dbg.Log(paneSet, this, "GetPane", "No pane set named " + paneSetName 
                    + " found in " + HelperClassBase.ShortClassName(this)); 
                if (paneSet != null)
                {
                    Logs.Dbg.Log(EmptyObject(childPaneName), this, "GetPane", "No child pane name provided"); 
                    if (! EmptyObject(childPaneName))
                    {
                        retChild = paneSet.GetChildPaneTitled(childPaneName); 
                    }
                }
            }
            return retChild; 
        }
        //---------------------------------------------------------------------------
        public virtual string GetTitle()
        {
            // As an entity the form has no title or image key, so these return null.
            return null; 
        }
        //---------------------------------------------------------------------------   
        public virtual string GetImageKey()
        {
            return null; 
        }
        //---------------------------------------------------------------------------
        public bool ShowInNavigationControls()
        {
            // Always false, and unlike GetTitle and GetImageKey this method is not virtual, so
            // subclasses cannot change it.
            return false; 
        }
        //---------------------------------------------------------------------------
        public virtual void OnRemergePanesToFrame()
        {
            // Forwards the remerge to each set in list order; the form does no remerging itself.
            MultiPaneSetBaseCollection paneSets = GetPaneSets(); 

            if (paneSets != null)
            {
                foreach (MultiPaneSetBase paneSet in paneSets)
                {
                    paneSet.OnRemergePanesToFrame(); 
                }
            }    
        }
        //---------------------------------------------------------------------------
        public bool HasSeparatedPanes()
        {
            bool bHasSeparatedPanes = false; 

            MultiPaneSetBaseCollection panesets = GetPaneSets(); 
            if (panesets != null)
            {
                // Stops at the first set that reports separated panes; false when there are no
                // sets.
                foreach (MultiPaneSetBase paneset in panesets)
                {
                    if (paneset.HasSeparatedPanes())
                    {   
                        bHasSeparatedPanes = true; 
                        break;
                    }
                }
            }
            return bHasSeparatedPanes; 
        }
        //---------------------------------------------------------------------------
        public ChildMultiPaneFormBase [] SeparatedPanes()
        {
            // Starts from null and appends each set's non-null array in list order, so the result
            // is null when no set returns an array.
            ChildMultiPaneFormBase [] retPanes = null;

            MultiPaneSetBaseCollection panesets = GetPaneSets(); 
            if (panesets != null)
            {
                foreach (MultiPaneSetBase paneset in panesets)
                {
                    ChildMultiPaneFormBase [] separatedPanes = paneset.SeparatedPanes(); 
                    if (separatedPanes != null)
                    {
                        retPanes = (ChildMultiPaneFormBase [])ArrayHelper.Append(retPanes, 
                            separatedPanes, typeof(ChildMultiPaneFormBase));
                    }
                }
            }
            return retPanes; 
        }
        //---------------------------------------------------------------------------
        public virtual ChildMultiPaneFormBase [] GetPanesTitled(string title)
        {
            // The search covers every set, unlike GetPane, which looks in one named set. Matches
            // from all sets are appended in list order, and the result is null for an empty title
            // or when nothing matches.
            ChildMultiPaneFormBase[] retPanes = null;  

            Logs.Dbg.Log(EmptyObject(title), this, "GetPanesTitled", "No title provided"); 
            if (!EmptyObject(title))
            {
                MultiPaneSetBase[] paneSets = PaneSets().ToArray(); 

                if (paneSets != null)
                {
                    foreach (MultiPaneSetBase paneSet in paneSets)
                    {
                        ChildMultiPaneFormBase[] panes = paneSet.GetChildPanesTitled(title); 
                        if (panes != null)
                        {
                            retPanes = (ChildMultiPaneFormBase [])ArrayHelper.Append(retPanes, panes, typeof(ChildMultiPaneFormBase)); 
                        }
                    }
                }
            }
            return retPanes; 
        }
        //---------------------------------------------------------------------------
        public virtual MultiPaneSetBase [] GetPaneSetsTitled(string title)
        {
            // Collects every set with exactly this title, while GetPaneSetNamed stops at the first
            // match. With two sets titled Mail, both come back in list order; an empty title or no
            // match gives null.
            MultiPaneSetBase[] retSets = null;

            Logs.Dbg.Log(EmptyObject(title), this, "GetPaneSetsTitled", "No title provided"); 
            if (!EmptyObject(title))
            {
                MultiPaneSetBase[] paneSets = PaneSets().ToArray();

                if (paneSets != null)
                {
                    foreach (MultiPaneSetBase set in paneSets)
                    {
                        if (set.GetTitle() == title)
                        {
                            retSets = (MultiPaneSetBase[])ArrayHelper.Append(retSets, set, typeof(MultiPaneSetBase)); 
                        }
                    }
                }
            }
            return retSets; 
        }
        #endregion

        #region Windows Forms Designer generated code

        //-------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container only on an explicit Dispose, then lets the base
            // class release the form.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 260);
            this.Name = "ParentMultiPaneFormBase";
            this.Text = "ParentMultiPaneFormBase";
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);

        }
        #endregion

   }
}
