/*
 * Keeps one shared table of control color sets keyed by ColorSetType and lets callers read or
 * replace an entry by its type. The table is built the first time Instance is read and is seeded
 * from the standard array below, so every listed type has an entry from the start. GetColorSetFor
 * and SetColorSet are static front doors to that single table, so a replacement made through
 * SetColorSet is what every later GetColorSetFor call for that type returns.
 */
using System.Drawing;
using Common.ColorSets;
using Common.Logging;
using Common.Util;
using Common.BaseClasses;

namespace CommonWin.ColorSets
{
	/// <summary>
	/// Summary description for ControlColorSets.
	/// </summary>
	public class ControlColorSets : ColorSetHashtableBase
	{
		// ===============================================================
		// Static members 

		private static ControlColorSets m_instance = null;

		// ===============================================================
		// Data members
		private static ControlColorSet[] STANDARD_CONTROL_COLOR_SETS =
			new ControlColorSet[]	
		{
			// These colors sets are the 'standards'. By making an explicit
			// list, it easier to know all of the color sets that are in use.
			new ControlColorSet(ColorSetType.Default,		SystemColors.ControlText,		SystemColors.Control),
			new ControlColorSet(ColorSetType.Disabled,		SystemColors.InactiveCaptionText,	SystemColors.InactiveCaption),

			new ControlColorSet(ColorSetType.Required,		SystemColors.ControlText,		Color.Yellow),

			// Less-standard control sets
			new ControlColorSet(ColorSetType.LikeLabel,		SystemColors.WindowText,		SystemColors.Control),
			new ControlColorSet(ColorSetType.LikeTextBox,	SystemColors.WindowText,		SystemColors.Window),
			new ControlColorSet(ColorSetType.ControlPopup, 	SystemColors.WindowText,		SystemColors.Control)
		};

		// ===============================================================
		protected ControlColorSets() : base(STANDARD_CONTROL_COLOR_SETS)
		{
		}

		protected static ControlColorSets Instance
		{
			get
			{
				if (m_instance == null)
				{
					// Built only on first access; later reads return this same object.
					m_instance = new ControlColorSets();
				}
				return m_instance;
			}
		}

		public static ControlColorSet GetColorSetFor(ColorSetType type)
		{
			// The base indexer's result is cast back to ControlColorSet, which holds because
			// entries come from the standard array or from SetColorSet.
			return (ControlColorSet)Instance[type];
		}

		public static void SetColorSet(ControlColorSet colorSet)
		{
			if (colorSet != null)
			{
				// Uses the set's own Key as the slot, so a new set for an existing type replaces
				// the old one rather than adding a second entry.
				Instance[colorSet.Key] = colorSet;
			}
			else
			{
				// A null set changes nothing and is only logged.
				Logs.Dbg.Log("ControlColorSets", "SetColorSet", "No color set provided");
			}
		}	
		// ===============================================================
	}
}
