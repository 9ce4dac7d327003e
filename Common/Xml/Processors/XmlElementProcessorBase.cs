namespace Common.Xml.Processors {
	/// <summary>
	/// Base class for an XML element processor, which simply
	/// walks through an element and its children (recursively)
	/// calling [Derived].Process() for each.
	/// </summary>
	public abstract class XmlElementProcessorBase : XmlProcessorBase {
		
		/// <summary>
		/// Associated attribute processors
		/// </summary>
		private XmlAttributeProcessorBase[] m_attributeProcessors;
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public XmlElementProcessorBase()
			: base() { }
		
		/// <summary>
		/// Constructor which accepts associated attribute processors
		/// </summary>
		/// <param name="processors">Attribute processors to use</param>
		public XmlElementProcessorBase(XmlAttributeProcessorBase[] processors)
			: this() {
			m_attributeProcessors = processors;
		}
		
		/// <summary>
		/// Processes the XML element node passed in
		/// </summary>
		/// <param name="element">XML element to process</param>
		/// <returns>
		/// TRUE if processing was successful, 
		/// FALSE if not or if processing should not 
		/// continue after this call completes
		/// </returns>
		protected virtual bool Process(ref System.Xml.XmlElement element) { return true; }
		
		/// <summary>
		/// Determines if we should process the given element
		/// </summary>
		/// <param name="element">
		/// Element we would like to process
		/// </param>
		/// <returns>
		/// True if we can/should use this process on the element passed in
		/// </returns>
		protected virtual bool ShouldProcess(System.Xml.XmlElement element) {
			return true;
		}
		
		/// <summary>
		/// Processes all child contained in the given XML element node
		/// </summary>
		/// <param name="parent">Document processing this element</param>
		/// <param name="element">XML element to process</param>
		/// <returns>
		/// TRUE if processing was successful,
		/// FALSE if not or if processing should not continue after this
		/// call completes
		/// </returns>
		protected virtual bool ProcessChildNodes(XmlDocumentProcessor parent, 
			ref System.Xml.XmlElement element) {

			// A null parent or element returns FALSE, which stops the caller's walk. An element
			// with no child elements yields TRUE.
			bool processingResult = false;

			Common.Logging.Logs.Dbg.Log(parent, this, "ProcessChildNodes", "No document processor provided");
			if (parent != null) {
				Common.Logging.Logs.Dbg.Log(element, this, "ProcessChildNodes", "No element provided");
				if (element != null) {
					processingResult = true;
					
					// The count is taken once, so children added during the walk beyond this count
					// are not visited. XmlNodeList returns null for an index past its current end,
					// and the null check below absorbs that when children are removed.
					int nodeCount = element.ChildNodes.Count; 
					for (int i = 0; i < nodeCount; ++i) {
						System.Xml.XmlNode curNode = element.ChildNodes[i];
						Common.Logging.Logs.Dbg.Log(curNode, this, "ProcessChildNodes", "No node at " + i);
						if (curNode != null) {
							if (curNode is System.Xml.XmlElement) {
								// Process the child node
								System.Xml.XmlElement nodeAsElement = (System.Xml.XmlElement)curNode;
								// This calls the public virtual overload, so the walk recurses
								// through every descendant element with this processor's
								// overrides. Reassigning nodeAsElement through ref changes only
								// this local; the child list keeps the original node.
								processingResult = Process(parent, ref nodeAsElement);
								
								// Bail if we are to stop processing
								if (!processingResult) { break; }
								
								// Else just keep on truckin :-)
							} // End if we can process this child node
						} // End if we have a child node
					} // End walking through child nodes
				} // End if we have an element
			} // End if we have a parent document processor

			return processingResult;
			
		} // End ProcessChildNodes()
		
		/// <summary>
		/// Processes the XML element node passed in<BR />
		/// Provided:<BR />
		/// <UL>
		/// <LI>
		/// [Derived].Process() has returned TRUE,
		/// THEN processing continues, otherwise
		/// it will stop
		/// </LI>
		/// </UL>
		/// </summary>
		/// <param name="parent">Document processing this element</param>
		/// <param name="element">XML element to process</param>
		/// <returns>
		/// TRUE if processing was successful, 
		/// FALSE if not or if processing should not continue after this
		/// call completes
		/// </returns>
		public virtual bool Process(XmlDocumentProcessor parent, 
			ref System.Xml.XmlElement element) {
			bool processingResult = false;

			Common.Logging.Logs.Dbg.Log(parent, this, "Process", "No document processor provided");
			if (parent != null) {
				Common.Logging.Logs.Dbg.Log(element, this, "Process", "No element provided");
				if (element != null) {
					processingResult = true;
					
					// First, check to see if we should process this
					// element with the process that we have
					if (ShouldProcess(element)) {
						// Process(ref element) may replace the element, and the children and
						// attributes below are then taken from the replacement. A FALSE from
						// ShouldProcess skips only this call, not the walk over children and
						// attributes.
						processingResult = Process(ref element);
					}
					
					// Process the child elements before the attributes
					if (processingResult) { processingResult = ProcessChildNodes(parent, ref element); }
					
					// Process any attributes of this element
					if (processingResult) {
						// The count is fixed on entry, so attributes added while processing are
						// not visited.
						int attributeCount = element.Attributes.Count;
						for (int i = 0; i < attributeCount; ++i) {
							System.Xml.XmlAttribute curAttribute = element.Attributes[i];
							Common.Logging.Logs.Dbg.Log(curAttribute, this, "Process", "No attribute at " + i);
							if (curAttribute != null) {
								// Process the attribute
								processingResult = Process(parent, ref curAttribute);
								
								// Bail if we should stop processing
								if (!processingResult) { break; }
								
								// Else just keep on truckin' :-)
							} // End if we have an attribute
						} // End walking through attributes
					} // End if we should NOT stop processing
				} // End if I have an element
									
				
			} // End if we can process

			return processingResult;
			
		} // End Process()
		
		/// <summary>
		/// Processes the attribute as per the defined attribute process
		/// </summary>
		/// <param name="parent">Document processing this element</param>
		/// <param name="attribute">Attribute to process</param>
		/// <returns>
		/// TRUE to continue processing, 
		/// FALSE to quit processing
		/// </returns>
		protected virtual bool Process(XmlDocumentProcessor parent, 
			ref System.Xml.XmlAttribute attribute) {

			bool processingResult = false;

			Common.Logging.Logs.Dbg.Log(attribute, this, "Process", "No attribute provided");
			if (attribute != null) {
				processingResult = true;

				// With no attribute processors, for instance after the default constructor, every
				// attribute succeeds. Each processor gets the same attribute in array order; the
				// first FALSE skips the rest and is returned to the element walk.
				if (!Common.Util.HelperClassBase.EmptyArray(m_attributeProcessors)) {
					// Walk the processors, processing as we can...
					int processorCount = m_attributeProcessors.Length; 
					for (int i = 0; i < processorCount; ++i) {
						XmlAttributeProcessorBase curProcessor = m_attributeProcessors[i];

						Common.Logging.Logs.Dbg.Log(curProcessor, this, "Process", "No attribute processor at " + i);
						if (curProcessor != null) {
							// Just do it :-)
							processingResult = curProcessor.Process(parent, attribute);

							// But be sure to bail if we need to stop
							if (!processingResult) { break; }

							// Else just keep on truckin :-)
						} // End if we have an attribute processor
					} // End walking through attribute processor
				} // End if we have any attribute processors
			} // End if we have an attribute

			return processingResult;
			
		} // End Process()
		
		/// <summary>
		/// Removes all attributes from the element handed to this
		/// function
		/// </summary>
		/// <param name="element">Element of interest to remove the attributes from</param>
		protected void RemoveAllAttributesFrom(ref System.Xml.XmlElement element) {
			Common.Logging.Logs.Dbg.Log(element, this, "RemoveAllAttributesFrom", "No element provided");
			if (element != null) {
				// Remove all attributes from the element
				element.Attributes.RemoveAll();
			} // End if we have an element to remove attributes from
		} // End RemoveAllAttributesFrom()
		
		/// <summary>
		/// Adds a new attribute to the element indicated, setting the
		/// value as indicated
		/// </summary>
		/// <param name="element">Element to be updated with new attribute</param>
		/// <param name="attributeName">Name of the attribute to create</param>
		/// <param name="attributeValue">Value to set in the attribute</param>
		/// <returns>
		/// TRUE if the call resulted in a new attribute, FALSE
		/// if not
		/// </returns>
		protected bool AddAttributeTo(ref System.Xml.XmlElement element, string attributeName, string attributeValue) {
			bool retVal = false;

			Common.Logging.Logs.Dbg.Log(element, this, "AddAttributeTo", "No element provided");
			if (element != null) {
				Common.Logging.Logs.Dbg.Log(attributeName, this, "AddAttributeTo", "No attribute name provided");
				if (attributeName != null) {
					System.Xml.XmlAttribute attribute = null;
					
					// See if we already have this attribute; we want to update,
					// not re-create in that case
					try { attribute = element.Attributes[attributeName]; } 
					catch { }
					
					// No attribute yet -- create it!
					if (attribute == null) {
						// The name lookup above gives null when the attribute is absent, so an
						// existing attribute is updated in place rather than created twice.
						System.Xml.XmlDocument doc = GetDocument(element);
						Common.Logging.Logs.Dbg.Log(doc, this, "AddAttributeTo", "No parent document found");
						if (doc != null) {
							try {
								// CreateAttribute throws on an invalid name. That is logged, and
								// the method returns FALSE with the element unchanged.
								attribute = doc.CreateAttribute(attributeName);
							} catch (System.Exception eCreate) {
								Common.Logging.Logs.Dbg.LogExceptionError(this, "AddAttributeTo", eCreate);
							}
						} // End if we have a parent document
					} // End if we did not find the attribute

					// Add in the attribute value and append -- the resulting behavior will
					// be an update on the same attribute that existed (if any) or a new
					// attribute that was just created as a result of the above code
					if (attribute != null) {
						attribute.Value = attributeValue;
						element.Attributes.Append(attribute);
						retVal = true;
					} // End if we have an attribute
				} // End if we have an attribute name
			} // End if we have an element
				
			return retVal;
		} // End AddAttributeTo()
		
	} // End XmlElementProcessorBase
} // End Common.Xml.Processors
