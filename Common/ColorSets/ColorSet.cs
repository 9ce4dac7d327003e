/*
 * Pairs a key object with an array of colors; the key is fixed at construction while the colors
 * can be replaced. Subclasses supply name-value pairs through GetPropertyValuesToSet, which
 * PropertyValuesToSet exposes.
 */
using System.Drawing;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;

namespace Common.ColorSets {
	public class ColorSet : BaseClass {
		
		private	object	m_key;
		private	Color[]	m_colors;
		

		//----------   Constructors   ----------	

		public ColorSet(object key, params Color[] colors) : base() {
			Logs.Dbg.Log(key, this, "Constructor", "No key provided");
			m_key	=	key;
			m_colors	=	colors;
		}

		//----------   Accessors   ----------	
		
		public object Key {
			get { return m_key; }
		}
		
		//--------------------
		
		public Color[] Colors {
			set { m_colors	=	value; }
			get { return m_colors; }
		}
		
		//--------------------
		
		public NameValuePair[] PropertyValuesToSet {
			get	{ return GetPropertyValuesToSet(); }
		}
		
		
		//---------------------------------
		//----------   Methods   ----------
		//---------------------------------

		// to be implemented by subclass, if need be
		protected virtual NameValuePair[] GetPropertyValuesToSet() {
			// Null here means the base set has no property values to apply.
			return null;
		}
	}
}
