namespace Common.PropertySets {
	/// <summary>
	/// Families of properties for use with XML documents, using an XML document
	/// and its subnodes as a backing store
	/// </summary>
	public class XmlDocumentPropertySet : PropertySetBase {
		
		/// <summary>
		/// Empty constructor, initializing the adapter only
		/// </summary>
		public XmlDocumentPropertySet() : base(new Common.PropertySets.Adapters.XmlDocumentPropertySetAdapter()) {}
		
		/// <summary>
		/// Constructor that initializes the XML document to use with
		/// this set, along with the XPath to the first properties family
		/// and the node name for all properties in the tried
		/// </summary>
		/// <param name="documentToUse">Document to use</param>
		/// <param name="xPathToParentOfProperties">XPath to first properties family</param>
		/// <param name="propertyElementName">Name of each element holding a property</param>
		public XmlDocumentPropertySet(System.Xml.XmlDocument documentToUse, string xPathToParentOfProperties, string propertyElementName) 
		: base(new Common.PropertySets.Adapters.XmlDocumentPropertySetAdapter(documentToUse, xPathToParentOfProperties, propertyElementName)) {}
		
		/// <summary>
		/// Returns an indexer property for all properties in this set,
		/// getting and setting values through the adapter
		/// </summary>
		public object this[string propertyName] {
			// Key lookup and value conversion are left entirely to the adapter; this indexer adds
			// no checks of its own.
			get { return Adapter.GetValue(propertyName); }
			set { Adapter.SetValue(propertyName, value); }
		}
		
		/// <summary>
		/// Property which returns the current XML document that this
		/// set is using as a backing store
		/// </summary>
		public System.Xml.XmlDocument Document {
			// The cast relies on the adapter being the XmlDocumentPropertySetAdapter that both
			// constructors pass to the base; an adapter of any other type throws
			// InvalidCastException here.
			get { return ((Common.PropertySets.Adapters.XmlDocumentPropertySetAdapter)Adapter).Document; }
			// Assigning a document swaps the backing store under every property read afterwards.
			set { ((Common.PropertySets.Adapters.XmlDocumentPropertySetAdapter)Adapter).Document = value; }
		}
	} // End XmlDocumentPropertySet
} // End Common.PropertySets
