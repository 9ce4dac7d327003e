/*
 * Describes one right offered for listing: the product it belongs to, its name and description,
 * and the underlying right object. The three-argument constructor uses the name as the underlying
 * right. Equality and hashing use only the product and the name. ToString gives the name.
 */
using Common.BaseClasses;
using Common.Logging.Logs;
using Common.Util;

namespace Common.Rights
{
	/// <summary>
	/// Used for listing available rights for public consumption... 
	/// </summary>
	public class AvailableRight : BaseClass
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------
		public AvailableRight(object product, string name, string description, object actualRight)
		{
			// The product and the actual right are stored as given; only the strings go through
			// NewString.
			m_product		= product;
			m_name			= NewString(name);
			m_description	= NewString(description);
			m_right			= actualRight;
		}

		public AvailableRight(object product, string name, string description)
		{
			m_product		= product;
			m_name			= NewString(name);
			m_description	= NewString(description);
			// With no separate right object, the name itself serves as the actual right.
			m_right			= NewString(name);
		}
		//--------------------------------------------------------------------

		// Properties
		// ----------
		public object Product
		{
			get {return m_product;}
		}
		//--------------------------------------------------------------------

		// Properties
		// ----------
		public string Name
		{
			get {return NewString(m_name);}
		}
		//--------------------------------------------------------------------
		// Properties
		// ----------
		public string Description
		{
			get {return NewString(m_description);}
		}
		//--------------------------------------------------------------------
		// Properties
		// ----------
		public object ActualRight
		{
			get {return m_right;}
		}
		//--------------------------------------------------------------------

		//-------------
		// Overrides
		//-------------

		public override string ToString()
		{
			// Lists and combo boxes that call ToString show the right's name.
			return Name;
		}

		// Two rights are equal when they share the product and the name...
		public override bool Equals(object obj)
		{
			bool ret = false;

			// The product is compared with == on object, which is reference identity, and the name
			// is compared by string value; the description plays no part, so two rights for the
			// same product object named "Edit" are equal even with different descriptions.
			if (obj is AvailableRight)
			{
				// Cast it...
				AvailableRight right = (AvailableRight)obj;

				// Test to see if their the same...
				if (right.m_product == m_product && right.m_name == m_name)
				{
					ret = true;
				}
			}

			return ret;
		}
		//--------------------------------------------------------------------
		public override int GetHashCode()
		{
			// Combines the two fields that Equals compares with XOR, and a null field counts as 0,
			// so a right with no product hashes to its name's hash.
			return (m_product == null ? 0 : m_product.GetHashCode()) ^ (m_name == null ? 0 : m_name.GetHashCode());
		}
		//--------------------------------------------------------------------

		// _dumping/debugging
		// ------------------
		public override string Dump ( Indentation indenter, string prefix)
		{
			string ret = null;
			
			indenter.Indent();

			// Writes one indented line such as "Edit(<product text>/<description>)" followed by
			// NL; no base dump is included.
			ret += indenter.IndentString() + Name + "(" + GetToStringFrom(m_product) + "/" + m_description + ")" + NL;
			
			indenter.UnIndent();
			return ret;
		}
		//--------------------------------------------------------------------
		
		// Members
		// -------
		private object			m_product		= null;
		private string			m_name			= null;
		private string			m_description	= null;
		private object			m_right			= null;
		//--------------------------------------------------------------------
	}
}
