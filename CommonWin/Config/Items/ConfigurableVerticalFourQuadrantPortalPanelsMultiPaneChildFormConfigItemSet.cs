/*
 * Keeps the portal panels of a form in four groups (top, left, right, bottom), stored as four
 * local-machine string-array configuration items keyed by the camel-cased product name and form
 * title. Callers can write a group as live panels, which are turned into descriptors, or as
 * descriptors directly; the only getters return descriptor arrays. AllPanelDescriptors joins the
 * groups in top, left, right, bottom order. Title lookup and in-place replacement search in that
 * same order, so the first group that holds a title wins.
 */
using System.Resources;
using System.Drawing.Printing;
using System.Windows.Forms;
using Common.BaseClasses;
using Common.Config;
using Common.Config.Items;
using Common.Logging;
using Common.Util;
using CommonWin.Controls;
using CommonWin.Controls.PortalPanels;
using CommonWin.Forms;
using CommonWin.Util;

namespace CommonWin.Config.Items {
	public class ConfigurableVerticalFourQuadrantPortalPanelsMultiPaneChildFormConfigItemSet : ConfigurationItemSet {
		/// <summary>
		/// Each group has an item name, used as the key for GetDescriptorValues and SetValues, and
		/// a prefix that is handed to its StringArrayConfigurationItem.
		/// </summary>
		private const string TOP_PANELS = "TopPanels";
		private const string TOP_PANELS_PREFIX = "TopPanel";
		private const string LEFT_PANELS = "LeftPanels";
		private const string LEFT_PANELS_PREFIX = "LeftPanel";
		private const string RIGHT_PANELS = "RightPanels";
		private const string RIGHT_PANELS_PREFIX = "RightPanel";
		private const string BOTTOM_PANELS = "BottomPanels";
		private const string BOTTOM_PANELS_PREFIX = "BottomPanel";
		
		
		/// <summary>
		/// The storage key is built once here from the product name and form.Text, so renaming the
		/// form later does not move its stored panels. Two forms with the same title under one
		/// product share the same four items.
		/// </summary>
		public ConfigurableVerticalFourQuadrantPortalPanelsMultiPaneChildFormConfigItemSet(FormBase form) : base(new ConfigurationItem[]{
				new StringArrayConfigurationItem(TOP_PANELS, ConfigSettingType.LOCAL_MACHINE, new StringKeyMultipleKey(StringHelper.GetCamelCasedVersionOf(ApplicationHelper.ProductName(), true), StringHelper.GetCamelCasedVersionOf(form.Text, true)), TOP_PANELS_PREFIX), 
				new StringArrayConfigurationItem(LEFT_PANELS, ConfigSettingType.LOCAL_MACHINE, new StringKeyMultipleKey(StringHelper.GetCamelCasedVersionOf(ApplicationHelper.ProductName(), true), StringHelper.GetCamelCasedVersionOf(form.Text, true)), LEFT_PANELS_PREFIX), 
				new StringArrayConfigurationItem(RIGHT_PANELS, ConfigSettingType.LOCAL_MACHINE, new StringKeyMultipleKey(StringHelper.GetCamelCasedVersionOf(ApplicationHelper.ProductName(), true), StringHelper.GetCamelCasedVersionOf(form.Text, true)), RIGHT_PANELS_PREFIX), 
				new StringArrayConfigurationItem(BOTTOM_PANELS, ConfigSettingType.LOCAL_MACHINE, new StringKeyMultipleKey(StringHelper.GetCamelCasedVersionOf(ApplicationHelper.ProductName(), true), StringHelper.GetCamelCasedVersionOf(form.Text, true)), BOTTOM_PANELS_PREFIX)
		}) {
		}
		
		/// <summary>
		/// Starts from null and appends each non-null group in turn; if all four groups are null
		/// the result stays null rather than an empty array. For example, top [A, B], left null,
		/// right [C] and bottom null gives [A, B, C].
		/// </summary>
		public PortalPanelDescriptor[] AllPanelDescriptors {
			get {
				PortalPanelDescriptor[] descriptors = null;
				
				PortalPanelDescriptor[] panels = this.TopPanelDescriptors;
				if (panels != null) {
					descriptors = (PortalPanelDescriptor[])ArrayHelper.Append(descriptors, panels, typeof(PortalPanelDescriptor));
				}
				
				panels = this.LeftPanelDescriptors;
				if (panels != null) {
					descriptors = (PortalPanelDescriptor[])ArrayHelper.Append(descriptors, panels, typeof(PortalPanelDescriptor));
				}
				
				panels = this.RightPanelDescriptors;
				if (panels != null) {
					descriptors = (PortalPanelDescriptor[])ArrayHelper.Append(descriptors, panels, typeof(PortalPanelDescriptor));
				}
				
				panels = this.BottomPanelDescriptors;
				if (panels != null) {
					descriptors = (PortalPanelDescriptor[])ArrayHelper.Append(descriptors, panels, typeof(PortalPanelDescriptor));
				}

				return descriptors;
			}
		}
		
		/// <summary>
		/// These setters are write-only: they turn the panels into descriptors through
		/// SetPortalPanels and do not keep the panel objects.
		/// </summary>
		public PortalPanelBase[] TopPanels {
			set {
				SetPortalPanels(TOP_PANELS, value);
			}
		}
		
		public PortalPanelBase[] LeftPanels {
			set {
				SetPortalPanels(LEFT_PANELS, value);
			}
		}
		
		public PortalPanelBase[] RightPanels {
			set {
				SetPortalPanels(RIGHT_PANELS, value);
			}
		}
		
		public PortalPanelBase[] BottomPanels {
			set {
				SetPortalPanels(BOTTOM_PANELS, value);
			}
		}
		
		/// <summary>
		/// Reads and writes go straight through the base class under TOP_PANELS; the getter casts
		/// the base result to a descriptor array.
		/// </summary>
		public PortalPanelDescriptor[] TopPanelDescriptors {
			get {
				return (PortalPanelDescriptor[])GetDescriptorValues(TOP_PANELS, typeof(PortalPanelDescriptor));
			}
			set {
				SetValues(TOP_PANELS, value);
			}
		}
		
		public PortalPanelDescriptor[] LeftPanelDescriptors {
			get {
				return (PortalPanelDescriptor[])GetDescriptorValues(LEFT_PANELS, typeof(PortalPanelDescriptor));
			}
			set {
				SetValues(LEFT_PANELS, value);
			}
		}
		
		public PortalPanelDescriptor[] RightPanelDescriptors {
			get {
				return (PortalPanelDescriptor[])GetDescriptorValues(RIGHT_PANELS, typeof(PortalPanelDescriptor));
			}
			set {
				SetValues(RIGHT_PANELS, value);
			}
		}
		
		public PortalPanelDescriptor[] BottomPanelDescriptors {
			get {
				return (PortalPanelDescriptor[])GetDescriptorValues(BOTTOM_PANELS, typeof(PortalPanelDescriptor));
			}
			set {
				SetValues(BOTTOM_PANELS, value);
			}
		}
		
		/// <summary>
		/// Builds one descriptor per panel, appending each in the original order, so three panels
		/// give three descriptors at matching indexes. A null array and an empty array both leave
		/// descriptors null, so SetValues receives null in either case.
		/// </summary>
		protected void SetPortalPanels(string name, PortalPanelBase[] panels) {
			PortalPanelDescriptor[] descriptors = null;
			if (panels != null) {
				PortalPanelDescriptor descriptor;
				foreach (PortalPanelBase panel in panels) {
					descriptor = new PortalPanelDescriptor(panel);
					descriptors = (PortalPanelDescriptor[])ArrayHelper.Append(descriptors, descriptor, typeof(PortalPanelDescriptor));
				}
			}
			SetValues(name, descriptors);
		}
		
		/// <summary>
		/// Returns null when the panel is null or its title is empty; otherwise the match is by
		/// title only, not by panel identity.
		/// </summary>
		public PortalPanelDescriptor GetDescriptorFor(PortalPanelBase panel) {
			PortalPanelDescriptor descriptor = null;
			
			Logs.Dbg.Log(panel, this, "GetDescriptorFor", "No panel provided");
			if (panel != null) {
				string title = panel.Title;
				Logs.Dbg.Log(this.EmptyObject(title), this, "GetDescriptorFor", "No title in panel");
				if (!(this.EmptyObject(title))) {
					descriptor = GetDescriptorByTitle(title);
				}
			}
			
			return descriptor;
		}
		
		/// <summary>
		/// Walks the joined list from AllPanelDescriptors and stops at the first match. A title
		/// that appears in both the top and bottom groups therefore resolves to the top one. It
		/// returns null for an empty title or when nothing matches.
		/// </summary>
		public PortalPanelDescriptor GetDescriptorByTitle(string title) {
			PortalPanelDescriptor descriptor = null;
			
			Logs.Dbg.Log(this.EmptyObject(title), this, "GetDescriptorByTitle", "No title provided");
			if (!(this.EmptyObject(title))) {
				PortalPanelDescriptor[] descriptors = this.AllPanelDescriptors;
				if (descriptors != null) {
					foreach (PortalPanelDescriptor fdescriptor in descriptors) {
						// String == compares by value, ordinally and case-sensitively, so "Sales"
						// does not match "sales".
						if (fdescriptor.Title == title) {
							descriptor = fdescriptor;
							break;
						}
					}
				}
			}

			return descriptor;
		}
		
		/// <summary>
		/// Wraps the live panel in a fresh descriptor and replaces the stored entry whose title
		/// matches the panel's title.
		/// </summary>
		public void SetDescriptorIfItExists(PortalPanelBase panel) {
			Logs.Dbg.Log(panel, this, "SetDescriptorIfItExists", "No panel provided");
			if (panel != null) {
				PortalPanelDescriptor descriptor = new PortalPanelDescriptor(panel);
				SetDescriptorIfItExists(descriptor);
			}
		}
		
		/// <summary>
		/// Uses the descriptor's own title as the lookup key, so it does nothing when that title is
		/// empty.
		/// </summary>
		public void SetDescriptorIfItExists(PortalPanelDescriptor descriptor) {
			Logs.Dbg.Log(descriptor, this, "SetDescriptorIfItExists", "No descriptor provided");
			if (descriptor != null) {
				string title = descriptor.Title;
				Logs.Dbg.Log(this.EmptyObject(title), this, "SetDescriptorIfItExists", "No title found in descriptor");
				if (!this.EmptyObject(title)) {
					SetDescriptorIfItExists(title, descriptor);
				}
			}
		}
		
		/// <summary>
		/// Replaces, in place, the first entry whose title equals title, searching top, then left,
		/// right and bottom, and skipping null entries. It never adds an entry: if no group holds
		/// the title, nothing changes. The stored value is descriptor as given, even if its own
		/// title differs from the key. For example, with top [A, B] and left [C], passing "C" finds
		/// no match in top, then swaps left index 0, leaving left [d].
		/// </summary>
		public void SetDescriptorIfItExists(string title, PortalPanelDescriptor descriptor) {
			Logs.Dbg.Log(this.EmptyObject(title), this, "SetDescriptorIfItExists", "No title provided");
			if (!(this.EmptyObject(title))) {
				Logs.Dbg.Log(descriptor, this, "SetDescriptorIfItExists", "No descriptor provided");
			
				if (descriptor != null) {
					bool found = false;
					
					PortalPanelDescriptor[] branchDescriptors;
					PortalPanelDescriptor branchDescriptor;
					
					branchDescriptors = this.TopPanelDescriptors;
					if (branchDescriptors != null) {
						int limit = branchDescriptors.Length;
						for (int i=0; i<limit; ++i) {
							branchDescriptor = branchDescriptors[i];
							Logs.Dbg.Log(branchDescriptor, this, "SetDescriptorIfItExists", "No top panel descriptor at " + i);
							if ((branchDescriptor != null) && (branchDescriptor.Title == title)) {
								branchDescriptors[i] = descriptor;
								// The whole modified array is passed back through the group's
								// setter so that the change goes through SetValues.
								this.TopPanelDescriptors = branchDescriptors;
								found = true;
								break;
							}
						}
					}
	
					// Later groups are searched only while nothing has been replaced, so at most
					// one entry changes per call.
					if (!found) {
						branchDescriptors = this.LeftPanelDescriptors;
						if (branchDescriptors != null) {
							int limit = branchDescriptors.Length;
							for (int i=0; i<limit; ++i) {
								branchDescriptor = branchDescriptors[i];
								Logs.Dbg.Log(branchDescriptor, this, "SetDescriptorIfItExists", "No left panel descriptor at " + i);
								if ((branchDescriptor != null) && (branchDescriptor.Title == title)) {
									branchDescriptors[i] = descriptor;
									this.LeftPanelDescriptors = branchDescriptors;
									found = true;
									break;
								}
							}
						}
					}
	
					if (!found) {
						branchDescriptors = this.RightPanelDescriptors;
						if (branchDescriptors != null) {
							int limit = branchDescriptors.Length;
							for (int i=0; i<limit; ++i) {
								branchDescriptor = branchDescriptors[i];
								Logs.Dbg.Log(branchDescriptor, this, "SetDescriptorIfItExists", "No right panel descriptor at " + i);
								if ((branchDescriptor != null) && (branchDescriptor.Title == title)) {
									branchDescriptors[i] = descriptor;
									this.RightPanelDescriptors = branchDescriptors;
									found = true;
									break;
								}
							}
						}
					}
	
					if (!found) {
						branchDescriptors = this.BottomPanelDescriptors;
						if (branchDescriptors != null) {
							int limit = branchDescriptors.Length;
							for (int i=0; i<limit; ++i) {
								branchDescriptor = branchDescriptors[i];
								Logs.Dbg.Log(branchDescriptor, this, "SetDescriptorIfItExists", "No bottom panel descriptor at " + i);
								if ((branchDescriptor != null) && (branchDescriptor.Title == title)) {
									branchDescriptors[i] = descriptor;
									this.BottomPanelDescriptors = branchDescriptors;
									found = true;
									break;
								}
							}
						}
					}
				}
			}
		}
	}
}
