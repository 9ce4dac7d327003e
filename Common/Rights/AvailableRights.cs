namespace Common.Rights {
	using System.Collections;
	using Common.BaseClasses;
	using Common.Logging;
	using Common.Util;

	/// <summary>
	/// Exposes a class for maintaining a list of available company rights
	/// </summary>
	public class AvailableRights : BaseClass {	 
		
		/// <summary>
		/// Protected construction, used by the singleton
		/// </summary>
		protected AvailableRights()  {}

		/// <summary>
		/// Exposes this class as a singleton
		/// </summary>
		protected AvailableRights Instance  {
			get {
				if (m_instance == null) {
					m_instance = new AvailableRights();
				}
				return m_instance;
			}			
		}

		/// <summary>
		/// Sets or gets the current product
		/// </summary>
		public static object CurrentProduct  {
			// CurrentProduct is static and shared by all callers; GetCurrentProductAvailableRights
			// filters by it.
			set { m_currentProduct = value; }
			get { return m_currentProduct; }
		}

		/// <summary>
		/// Helper method to get a key from the right
		/// </summary>
		protected static string GetKey(AvailableRight right)  {
			string key = null;
			if (right != null) {
				// The key is the product text followed directly by the right name, e.g. product
				// "Sales" and name "Edit" give "SalesEdit"; Add detects duplicates by this key.
				key = right.Product.ToString()+right.Name;
			} else {
				Logs.Dbg.Log("AvailableRights", "GetKey", "No right provided");
			}
			return key;
		}

		/// <summary>
		/// Adds the specified right to the available list of rights for the currentProduct
		/// </summary>
		public static void Add(params AvailableRight[] rights)  {
			if (rights != null) {
				foreach (AvailableRight right in rights) {
					string key = GetKey(right);
					// When the key is already present, the right added first is kept and the later
					// one is only logged.
					if (!m_rights.ContainsKey(key)) {
						m_rights.Add(key, right);
					} else {
						Logs.Dbg.Log("AvailableRights", "Add", "There is already a right of that type ("+right.Product.ToString()+"/"+right.Name+") in the collection");
					}
				}
			} else {
				Logs.Dbg.Log("AvailableRights", "Add", "No right provided");
			}
		}

		/// <summary>
		/// Returns an array of all the available rights
		/// </summary>
		public static AvailableRight[] GetAllAvailableRights()  {
			// The result is null rather than an empty array when no rights are stored, so callers
			// must check for null.
			AvailableRight[] rightsArray = null;
			object[] values = HashtableHelper.GetValues(m_rights);
			if (values != null) {
				foreach (AvailableRight right in values) {
					rightsArray = (AvailableRight[])ArrayHelper.Append(rightsArray, right, typeof(AvailableRight));
				}
			}
			return rightsArray;
		}

		/// <summary>
		/// Returns an array of available rights for the specified product
		/// </summary>
		public static AvailableRight[] GetAvailableRightsFor(object product)  {
			AvailableRight[] rightsArray = null;
			if (product != null) {
				object[] values = HashtableHelper.GetValues(m_rights);
				if (values != null) {
					foreach (AvailableRight right in values) {
						// Products are compared by their ToString text, so an enum value and a
						// string holding its name count as the same product.
						if (right.Product.ToString() == product.ToString()) {
							rightsArray = (AvailableRight[])ArrayHelper.Append(rightsArray, right, typeof(AvailableRight));
						}
					}
				}
			} else {
				Logs.Dbg.Log("AvailableRights", "GetAvailableRightsFor", "No product specified");
			}
			return rightsArray;
		}

		/// <summary>
		/// Returns an array of available rights for the current product
		/// </summary>
		public static AvailableRight[] GetCurrentProductAvailableRights()  {	
			AvailableRight[] rightsArray = null;
			// With no current product the result is null, the same as when no rights match.
			if (m_currentProduct != null) {
				rightsArray = GetAvailableRightsFor(m_currentProduct);
			} else {
				Logs.Dbg.Log("AvailableRights", "GetCurrentProductAvailableRights", "No current product set - did you forget to set it?");
			}
			return rightsArray;
		}


		// Holds the singleton
		private static AvailableRights m_instance = null;

		// Contains the rights for this company
		private static Hashtable m_rights = new Hashtable();

		// Holds the current product
		private static object m_currentProduct = null;
	 }
 }
