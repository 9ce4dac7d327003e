namespace Common.ServiceImplementations {
	/// <summary>
	/// Encapsulates a result which will be communicated back from a web service method
	/// to the client.  Includes the following methods:
	/// <UL>
	/// <LI>
	/// SetResultAt(int index, System.Xml.XmlElement resultElement)
	/// Allows you to specifically set any number of resfults in the returned
	/// data's Results section
	/// </LI>
	/// <LI>
	/// SetResultAt(int index, string resukltValue)
	/// Allows you to specifically set any number of results in the
	/// returned data's Results section
	/// </LI>
	/// <LI>
	/// GetResultAt(index)
	/// Allows you to retrieve a result at the given index
	/// </LI>
	/// </UL>
	/// <BR />
	/// Note that you do not have to pass in your own errors, counters, status codes,
	/// etc, as this information is automatically incorporated into all Common.Server.* responses
	/// wherein the Common.Client.* specifically detects and removes them.
	/// </summary>
	public sealed class WebServiceMethodResult : Common.BaseClasses.BaseClass {
		
		/// <summary>
		/// Encapsulates the standard, outcome-certain responses for an XML data payload
		/// </summary>
		public enum SuccessType {
			/// <summary>
			/// Written into the XML by name and parsed back by name, so the names matter to clients
			/// and the numeric values do not.
			/// </summary>
			Failed = -1, 
			Successful = 1
		}; // End SuccessType enumeration

		
		/// <summary>
		/// Constants relating to the XML document the SOAP service will return
		/// when programmers call any webservice method from a library from Common.Sample.component.* 
		/// groups.
		/// </summary>
		public const string RESULTS_ELEMENT_NAME = "Results";
		private const string ROOT_ELEMENT_NAME = "Root";
		private const string RESPONSE_ELEMENT_NAME = "Response";
		private const string RESULT_ELEMENT_NAME = "Result";
		private const string SUCCESS_TYPE_ATTRIBUTE_NAME = "SuccessType";
		private const string XPATH_TO_RESPONSE_ELEMENT = ROOT_ELEMENT_NAME + "/" + RESPONSE_ELEMENT_NAME;
		/// <summary>
		/// Same path as the Response element. SetStoredResultsIntoXml clears every child of this
		/// element, not just Results.
		/// </summary>
		private const string XPATH_TO_RESULTS_ELEMENT_PARENT = ROOT_ELEMENT_NAME + "/" + RESPONSE_ELEMENT_NAME;
		private const string XPATH_TO_RESULTS_ELEMENT = ROOT_ELEMENT_NAME + "/" + RESPONSE_ELEMENT_NAME + "/" + RESULTS_ELEMENT_NAME;
		private const string XPATH_TO_RESULT_ELEMENT = ROOT_ELEMENT_NAME + "/" + RESPONSE_ELEMENT_NAME + "/" + RESULTS_ELEMENT_NAME + "/" + RESULT_ELEMENT_NAME;
		/// <summary>
		/// Equal to XPATH_TO_RESULTS_ELEMENT: the SuccessType attribute sits on Results.
		/// GetSuccessTypeFromXml reads it through XPATH_TO_RESULTS_ELEMENT, so the two paths must
		/// stay equal.
		/// </summary>
		private const string XPATH_TO_SUCCESS_TYPE_ELEMENT = ROOT_ELEMENT_NAME + "/" + RESPONSE_ELEMENT_NAME + "/" + RESULTS_ELEMENT_NAME;
		/// <summary>
		/// ErrorDescription and DebugDescription are children of Results beside the Result
		/// elements. Only "Result" children are selected as indexed results, so these never take up
		/// an index.
		/// </summary>
		private const string XPATH_TO_ERROR_DESCRIPTION = ROOT_ELEMENT_NAME + "/" + RESPONSE_ELEMENT_NAME + "/" + RESULTS_ELEMENT_NAME + "/ErrorDescription";
		private const string XPATH_TO_DEBUG_DESCRIPTION = ROOT_ELEMENT_NAME + "/" + RESPONSE_ELEMENT_NAME + "/" + RESULTS_ELEMENT_NAME + "/DebugDescription";
		
		
		/// <summary>
		/// Determines the SuccessType of this object
		/// </summary>
		private SuccessType m_successType = WebServiceMethodResult.SuccessType.Successful;
		
		/// <summary>
		/// An XML document, containing all the goodies returned as part
		/// of this result
		/// </summary>
		private System.Xml.XmlDocument m_document;
		
		/// <summary>
		/// XmlElement, holding associated results
		/// </summary>
		private System.Xml.XmlElement m_resultsElement;
		
		/// <summary>
		/// Holds the error description, in case of failure
		/// </summary>
		private string m_errorDescription;

		/// <summary>
		/// Holds the debug description, in case of failure
		/// </summary>
		private string m_debugDescription;

		
		/// <summary>
		/// Gets the success code of this object
		/// </summary>
		public SuccessType SuccessCode {
			get { return m_successType; }
		}
		
		/// <summary>
		/// Gets the containing results associated with 
		/// this web service method result
		/// </summary>
		public System.Xml.XmlElement AssociatedResults {
			get { return m_resultsElement; }
		}

		/// <summary>
		/// Gets the error description inside this result.  Only
		/// valid on Common.Server.* datasets.  Note that there
		/// won't be anything here more often than not... only
		/// present when an error actually occurs.
		/// </summary>
		public string ErrorDescription {
			get { return NewString(m_errorDescription); }
		}

		/// <summary>
		/// Gets the debug description inside this result.  Only
		/// valid on Common.Server.* datasets.  Note that there
		/// won't be anything here more often than not... only
		/// present when an error actually occurs.
		/// </summary>
		public string DebugDescription {
			get { return NewString(m_debugDescription); }
		}

		/// <summary>
		/// Retrives the string value of an associated XML element
		/// </summary>
		/// <param name="xPathToElement">XPath to element to retrieve</param>
		/// <returns>String value of the XML element</returns>
		private string GetXmlElementValueString(string xPathToElement) {
			return Common.Util.XmlDocumentHelper.GetXmlElementValueString(m_document, xPathToElement);
		}
		
		/// <summary>
		/// Sets the string value of an associated XML element
		/// </summary>
		/// <param name="xPathToElement">XPath to element to retrieve</param>
		/// <param name="newValue">New value to set into the given XML element</param>
		private void SetXmlElementValueString(string xPathToElement, string newValue) {
			Common.Util.XmlDocumentHelper.SetElementValue(m_document, xPathToElement, newValue);
		}
		
		/// <summary>
		/// Retrives the string value of an associated XML element's attribute
		/// </summary>
		/// <param name="xPathToParentElement">XPath to element owning attribute to retrieve</param>
		/// <param name="attributeName">Name of attribute to retrieve</param>
		/// <returns>String value of the XML element attribute</returns>
		private string GetXmlAttributeValueString(string xPathToParentElement, string attributeName) {
			return Common.Util.XmlDocumentHelper.GetXmlAttributeValueString(m_document, xPathToParentElement, attributeName);
		}
		
		/// <summary>
		/// Sets the string value of an associated XML element's attribute
		/// </summary>
		/// <param name="xPathToParentElement">XPath to element owning attribute to retrieve</param>
		/// <param name="attributeName">Name of attribute to retrieve</param>
		/// <param name="newValue">New value to set into the given XML element attribute</param>
		private void SetXmlAttributeValueString(string xPathToParentElement, string attributeName, string newValue) {
			Common.Util.XmlDocumentHelper.SetAttributeValue(m_document, xPathToParentElement, attributeName, newValue);
		}
		
		/// <summary>
		/// Constructor which allows for success information to be passed to the
		/// consumer using this web service method result
		/// </summary>
		/// <param name="success">Success information</param>		
		public WebServiceMethodResult(SuccessType success) {
			m_successType = success;
			// Builds Root/Response/Results carrying the SuccessType attribute, with no Result
			// entries.
			SetXmlValuesFromAttributes();
		}
		
		/// <summary>
		/// Constructor which passes a decimal value in to the result
		/// </summary>
		/// <param name="result">Result to provide</param>
		public WebServiceMethodResult(decimal result) {
			m_successType = WebServiceMethodResult.SuccessType.Successful;
			// The decimal is written with the current culture's formatting at index 0. SetResultAt
			// also writes the SuccessType attribute.
			this.SetResultAt(0, result.ToString());
		} // End WebServiceMethodResult constructor
		
		/// <summary>
		/// Constructor which loads itself from an XML string provided
		/// </summary>
		/// <param name="xml">XML document string provided</param>
		public WebServiceMethodResult(string xml) {
			Common.Logging.Logs.Dbg.Log(EmptyObject(xml), this, "Constructor", "No XML string provided");
			// With null or empty text no document is created: ToString gives "" and every
			// GetResultAt returns null. Malformed XML makes LoadXml throw an XmlException out of
			// the constructor.
			if (!EmptyObject(xml)) {
				m_document = new System.Xml.XmlDocument();
				m_document.LoadXml(xml);
				SetAttributesFromXml();
			}
		} // End WebServiceMethodResult constructor
		
		/// <summary>
		/// Constructor which loads itself from an XML document provided
		/// </summary>
		/// <param name="xml">XML document provided</param>
		public WebServiceMethodResult(System.Xml.XmlDocument xml) {
			Common.Logging.Logs.Dbg.Log(EmptyObject(xml), this, "Constructor", "No XML provided");
			if (!EmptyObject(xml)) {
				// The caller's document is kept by reference, not copied. Later SetResultAt calls
				// change the caller's document too.
				m_document = xml;
				SetAttributesFromXml();
			}
		} // End WebServiceMethodResult constructor

		/// <summary>
		/// Constructor which loads itself from a dataset provided
		/// </summary>
		/// <param name="dataSet">Dataset to load</param>
		public WebServiceMethodResult(System.Data.DataSet dataSet) {
			Common.Logging.Logs.Dbg.Log(dataSet, this, "Constructor", "No dataset provided");
			if (dataSet != null) {
				m_successType = WebServiceMethodResult.SuccessType.Successful;
				string dataSetXmlDocument = dataSet.GetXml();
				// The DataSet's XML goes in as InnerXml of result 0, so GetDataSetResultAt(0) can
				// read it back through InnerXml.
				this.SetResultAt(0, dataSetXmlDocument);
				SetXmlValuesFromAttributes();
			}
		} // End WebServiceMethodResult constructor
		
		/// <summary>
		/// Constructor which takes an exception and converts it to a
		/// failed result
		/// </summary>
		/// <param name="exceptionThatResulted">Exception that resulted in this result</param>
		public WebServiceMethodResult(System.Exception exceptionThatResulted) {
			Common.Logging.Logs.Dbg.Log(EmptyObject(exceptionThatResulted), this, "Constructor", "No exception provided");
			if (!EmptyObject(exceptionThatResulted)) {
				// The exception message becomes ErrorDescription. The longer text from
				// ExceptionHelper becomes DebugDescription.
				m_successType = WebServiceMethodResult.SuccessType.Failed;
				m_errorDescription = exceptionThatResulted.Message;
				m_debugDescription = Common.Util.ExceptionHelper.GetUsefulDescription(exceptionThatResulted);
				SetXmlValuesFromAttributes();
			}
		} // End WebServiceMethodResult constructor

		/// <summary>
		/// Constructor which takes an exception and converts it
		/// to a failed result, including the success type desired
		/// </summary>
		/// <param name="success">Success type for result</param>
		/// <param name="exceptionThatResulted">Exception to capture</param>
		public WebServiceMethodResult(SuccessType success, System.Exception exceptionThatResulted) {
			Common.Logging.Logs.Dbg.Log(EmptyObject(exceptionThatResulted), this, "Constructor", "No exception provided");
			if (!EmptyObject(exceptionThatResulted)) {
				// The caller chooses the success type, so an exception can still travel with a
				// Successful result. A null exception leaves the default Successful.
				m_successType = success;
				m_errorDescription = exceptionThatResulted.Message;
				m_debugDescription = Common.Util.ExceptionHelper.GetUsefulDescription(exceptionThatResulted);
				SetXmlValuesFromAttributes();
			}
		} // End WebServiceMethodResult constructor
		
		
		/// <summary>
		/// Returns the string form of this object
		/// </summary>
		/// <returns>String form of this object</returns>
		/// <remarks>
		/// Returns the complete XML document contents
		/// </remarks>
		public override string ToString() {
			string retVal = null;
			
			if (!EmptyObject(m_document)) {
				retVal = m_document.OuterXml;
			} else {
				retVal = "";
			}
			
			return retVal;
		} // End ToString()
		
		/// <summary>
		/// Sets all attributes from the XML document
		/// </summary>
		private void SetAttributesFromXml() {
			// A document without the SuccessType attribute loads as Failed, even when Results is
			// present.
			m_successType = GetSuccessTypeFromXml();
			m_resultsElement = Common.Util.XmlDocumentHelper.GetXmlElement(m_document, XPATH_TO_RESULTS_ELEMENT);
			m_errorDescription = GetXmlElementValueString(XPATH_TO_ERROR_DESCRIPTION);
			m_debugDescription = GetXmlElementValueString(XPATH_TO_DEBUG_DESCRIPTION);
		} // End SetAttributesFromXml()

		/// <summary>
		/// Gets the success type enumeration from the XML document
		/// </summary>
		/// <returns>SuccessType enumeration from the XML document</returns>
		private SuccessType GetSuccessTypeFromXml() {
			// A missing or empty attribute counts as Failed. The cast expects GetValueFromName to
			// hand back a boxed SuccessType.
			SuccessType retVal = SuccessType.Failed;
			
			string xmlSuccessType = GetXmlAttributeValueString(XPATH_TO_RESULTS_ELEMENT, SUCCESS_TYPE_ATTRIBUTE_NAME);
			Common.Logging.Logs.Dbg.Log(EmptyObject(xmlSuccessType), this, "GetSuccessTypeFromXml", "No SuccessType found in the XML document");
			if (!EmptyObject(xmlSuccessType)) {
				retVal = (SuccessType)Common.Util.EnumHelper.GetValueFromName(typeof(SuccessType), xmlSuccessType);
			}
			
			return retVal;
		} // End GetSuccessTypeFromXml()
		
		/// <summary>
		/// Sets all attribute values into the XML document
		/// </summary>
		private void SetXmlValuesFromAttributes() {
			// The order matters. With no stored results element, SetStoredResultsIntoXml drops
			// Results and recreates it empty. The descriptions are written after that so they are
			// not removed with it.
			SetSuccessTypeIntoXml();
			SetStoredResultsIntoXml();
			SetErrorDescriptionIntoXml();
			SetDebugDescriptionIntoXml();
		} // End SetXmlValuesFromAttribtes()
		
		/// <summary>
		/// This function insures that the root element, response element and
		/// results element exists
		/// </summary>
		private void InsureXmlDocumentHasMajorElements() {
			// We need a new XML document before we begin
			if (m_document == null) {
				m_document = new System.Xml.XmlDocument();
				// Every document built here starts as a bare Root. The XPath helper then adds
				// Response and Results beneath it.
				m_document.LoadXml("<Root />");
			}
			
			// Blind insure over the XPath to ensure we have more than our
			// default structure for an XML document
			InsureXPathExistsInDocument(XPATH_TO_RESULTS_ELEMENT);
		} // End InsureXmlDocumentHasMajorElements()

		/// <summary>
		/// This function insures that any path to an element exists *without
		/// affecting anything else*.  However, if no XML document exists to
		/// alter, then one is created with only the <Root /> element inside of it,
		/// and the process begins from there.
		/// </summary>
		/// <param name="xPath">XPath returned element to be affected</param>
		private void InsureXPathExistsInDocument(string xPath) {

			Common.Logging.Logs.Dbg.Log(EmptyObject(xPath), this, "InsureXPathExistsInDocument", "No XPath provided");
			if (!EmptyObject(xPath)) {
				// No XML?  We can still create one from scratch!
				if (m_document == null) {
					m_document = new System.Xml.XmlDocument();
				}
			} // End if we have an XPath

			m_document = Common.Util.XmlDocumentHelper.InsureFullXPathExists(m_document, xPath);
		} // End InsureXpathdExistsInDocument()

		/// <summary>
		/// Sets the value of the constant XPATH_TO_SUCCESS_TYPE_ELEMENT
		/// into the XML document to contain the SuccessType currently
		/// identified by this result
		/// </summary>
		private void SetSuccessTypeIntoXml() {
			InsureXmlDocumentHasMajorElements();
			// InsureXmlDocumentHasMajorElements guarantees Results exists before its attribute is
			// written.
			Common.Util.XmlDocumentHelper.SetAttributeValue(m_document, XPATH_TO_SUCCESS_TYPE_ELEMENT, SUCCESS_TYPE_ATTRIBUTE_NAME, m_successType.ToString());
		} // End SetSuccessTypeIntoXml()

		/// <summary>
		/// Sets the state of any stored results into the XML document
		/// </summary>
		private void SetStoredResultsIntoXml() {
			InsureXmlDocumentHasMajorElements();
			Common.Logging.Logs.Dbg.Log(m_document, this, "SetStoredResultsIntoXml", "No XML document available");
			if (m_document != null) {
				System.Xml.XmlElement associatedResultsParent = (System.Xml.XmlElement)m_document.SelectSingleNode(XPATH_TO_RESULTS_ELEMENT_PARENT);
				Common.Logging.Logs.Dbg.Log(associatedResultsParent, this, "SetStoredResultsIntoXml", "Failed to create associated results element parent node");
				if (associatedResultsParent != null) {
					// Remove any existing results element
					while (associatedResultsParent.HasChildNodes) { associatedResultsParent.RemoveChild(associatedResultsParent.ChildNodes[0]); }
					
					// Append our new results to the associated results node
					if (m_resultsElement != null) {
						// m_resultsElement must belong to m_document. AppendChild throws
						// ArgumentException for a node created by another XmlDocument.
						associatedResultsParent.AppendChild(m_resultsElement);
					} // End if we have results to serialize
					
					// Reset the success type
					SetSuccessTypeIntoXml();
				} // End if we have an associated results parent
			} // End if we have a file to use		
		} // End SetStoredResultsIntoXml()
		
		/// <summary>
		/// Gets an decimal value for the given result based on the zero-based
		/// index of results available to this result
		/// </summary>
		/// <param name="index">Zero-based index of results available</param>
		/// <returns>Associated result requested</returns>
		public decimal GetDecimalResultAt(int index) {
			// -1 is returned when there is no result at the index, so it cannot be told apart from
			// a stored value of -1.
			decimal retVal = new decimal(-1);
			System.Xml.XmlElement resultElement = GetResultAt(index);
			Common.Logging.Logs.Dbg.Log(resultElement, this, "", "No XmlElement found at " + index);
			if (resultElement != null) {
				retVal = Common.Converter.Values.Value.AsDecimal(resultElement.InnerText);
			}

			return retVal;
		} // End GetDecimalResultAt()
		
		/// <summary>
		/// Gets an element for the given result based on the zero-based
		/// index of results available to this result
		/// </summary>
		/// <param name="index">Zero-based index of results available</param>
		/// <returns>Associated result requested</returns>
		public System.Xml.XmlElement GetResultAt(int index) {
			System.Xml.XmlElement retVal = null;
			if (m_document != null) {
				// Only Result elements directly under Root/Response/Results are counted. The
				// description elements are skipped.
				System.Xml.XmlNodeList results = m_document.SelectNodes(XPATH_TO_RESULT_ELEMENT);
				if (results != null) {
					int totalNodes = results.Count;
					// An index at or beyond the count gives null, not an exception.
					if (index < totalNodes) {
						retVal = (System.Xml.XmlElement)results[index];
					} // End requesting within bounds
				} // End if we have results
			} // End if we have an XML document
			
			return retVal;
		} // End GetResultAt(index)

		/// <summary>
		/// Sets the result specified into the given position.
		/// </summary>
		/// <param name="index">Zero-based index to set</param>
		/// <param name="resultElement">Result element to associated at the given index</param>
		public void SetResultAt(int index, System.Xml.XmlElement resultElement) {
			if (m_document == null) {
				InsureXmlDocumentHasMajorElements();
			}
			
			if (m_resultsElement == null) {
				// Cached on first use. Later calls append to and replace children of this same
				// element.
				m_resultsElement = (System.Xml.XmlElement)m_document.SelectSingleNode(XPATH_TO_RESULTS_ELEMENT);
				Common.Logging.Logs.Dbg.Log(m_resultsElement, this, "SetResultAt", "No results element created");
			}
			
			// Make sure no prior result exists at the desired index
			System.Xml.XmlElement resultToReplace = null;
			
			System.Xml.XmlNodeList existingResults = m_resultsElement.SelectNodes(RESULT_ELEMENT_NAME);
			
			// Pad with empty results up to the desired index
			while (existingResults.Count < index + 1) {
				System.Xml.XmlElement newResult = m_document.CreateElement(RESULT_ELEMENT_NAME);
				m_resultsElement.AppendChild(newResult);
				resultToReplace = newResult;
				
				// Get the new list of results for processing below
				existingResults = m_resultsElement.SelectNodes(RESULT_ELEMENT_NAME);
			}
			
			// Reached without padding, which means the index already exists and its current
			// element is replaced in place.
			if (resultToReplace == null) {
				resultToReplace = (System.Xml.XmlElement)existingResults[index];
			}
			
			// Replace the existing node with the one specified
			m_resultsElement.ReplaceChild(resultElement, resultToReplace);
			
			// Update the element back into the result set!
			SetStoredResultsIntoXml();
		} // End SetResultAt(int, XmlElement)
		
		/// <summary>
		/// Sets the result specified into the given position.
		/// </summary>
		/// <param name="index">Zero-based index to set</param>
		/// <param name="resultValue">Result value as a string that should reside in the associated result at the given index</param>
		public void SetResultAt(int index, string resultValue) {
			if (m_document == null) {
				InsureXmlDocumentHasMajorElements();
			}
			
			System.Xml.XmlElement resultElement = m_document.CreateElement(RESULT_ELEMENT_NAME);
			// InnerXml parses the value as markup, so a DataSet's XML becomes child elements. Text
			// with a bare '<' or '&' throws an XmlException.
			resultElement.InnerXml = resultValue;
			SetResultAt(index, resultElement);
		} // End SetResultAt(int index, string resultValue)

		/// <summary>
		/// Retrieves the result at the index specified - assuming one already exists.
		/// </summary>
		/// <param name="index">Index of the result to retrieve</param>
		/// <returns>
		/// Result at the position requested, or NULL if one does not currently
		/// exist
		/// </returns>
		public string GetResultElementStringAt(int index) {
			string retVal = null;
			
			System.Xml.XmlElement resultElement = GetResultAt(index);
			if (resultElement != null) {
				// InnerXml, not InnerText, so markup stored through SetResultAt(int, string) comes
				// back unchanged.
				retVal = resultElement.InnerXml;
			}
			
			return retVal;
		}
		
		/// <summary>
		/// Return a string description of this object
		/// </summary>
		/// <param name="indenter">Indenter to use</param>
		/// <param name="prefix">Prefix to all dumped lines (completely ignored--NULL is fine)</param>
		/// <returns>String description of this object</returns>
		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix) {
			string retVal = base.Dump(indenter, prefix);
			indenter.Indent();

			retVal += Common.Util.LoggingHelper.Dump(indenter, Common.Util.XmlDocumentHelper.GetCleanedUpXmlText(m_document), "XML");
			
			indenter.UnIndent();
			return retVal;
		} // End Dump()
		
		/// <summary>
		/// Sets the value of the constant XPATH_TO_ERROR_DESCRIPTION into the XML document to
		/// contain the error description currently held by this result.
		/// </summary>
		private void SetErrorDescriptionIntoXml() {
			InsureXmlDocumentHasMajorElements();
			if (!EmptyObject(m_errorDescription)) {
				InsureXPathExistsInDocument(XPATH_TO_ERROR_DESCRIPTION);
				System.Xml.XmlElement errorDescNode = (System.Xml.XmlElement)m_document.SelectSingleNode(XPATH_TO_ERROR_DESCRIPTION);
				Common.Logging.Logs.Dbg.Log(errorDescNode, this, "SetErrorDescriptionIntoXml", "Failed to create error description node");
				if (errorDescNode != null) {
					errorDescNode.InnerText = m_errorDescription;
				} // End if we have an error description node
			} else {
				System.Xml.XmlElement errorDescNode = (System.Xml.XmlElement)m_document.SelectSingleNode(XPATH_TO_ERROR_DESCRIPTION);
				if (errorDescNode != null) {
					// An empty description removes any existing node, so no stale error text
					// survives a rewrite.
					errorDescNode.ParentNode.RemoveChild(errorDescNode);
				}
			}
		} // End SetErrorDescriptionIntoXml()
		
		/// <summary>
		/// Sets the value of the constant XPATH_TO_DEBUG_DESCRIPTION into the XML document to
		/// contain the debug description currently held by this result.
		/// </summary>
		private void SetDebugDescriptionIntoXml() {
			InsureXmlDocumentHasMajorElements();
			if (!EmptyObject(m_debugDescription)) {
				InsureXPathExistsInDocument(XPATH_TO_DEBUG_DESCRIPTION);
				System.Xml.XmlElement errorDescNode = (System.Xml.XmlElement)m_document.SelectSingleNode(XPATH_TO_DEBUG_DESCRIPTION);
				Common.Logging.Logs.Dbg.Log(errorDescNode, this, "SetDebugDescriptionIntoXml", "Failed to create debug description node");
				if (errorDescNode != null) {
					errorDescNode.InnerText = m_debugDescription;
				} // End if we have a debug description node
			} else {
				System.Xml.XmlElement errorDescNode = (System.Xml.XmlElement)m_document.SelectSingleNode(XPATH_TO_DEBUG_DESCRIPTION);
				if (errorDescNode != null) {
					// Same rule as the error description: an empty debug text removes the node.
					errorDescNode.ParentNode.RemoveChild(errorDescNode);
				}
			}
		} // End SetDebugDescriptionIntoXml()

		/// <summary>
		/// This function will load the given dataset based on the first
		/// available result in this object
		/// </summary>
		/// <param name="dataSet">Dataset to load</param>
		public void LoadDataSetFromDataSetResult(ref System.Data.DataSet dataSet) {
			
			Common.Logging.Logs.Dbg.Log(dataSet, this, "LoadDataSetFromDataSetResult", "No dataset provided");

			if (dataSet != null) {
				// Only result 0 is read. ReadXml merges into the caller's DataSet instead of
				// replacing it, and parse errors propagate from here.
				string xmlText = GetResultElementStringAt(0);

				Common.Logging.Logs.Dbg.Log(EmptyObject(xmlText), this, "LoadDataSetFromDataSetResult", "No XML found in response:");
				Common.Logging.Logs.Dbg.Indent(EmptyObject(xmlText));
				Common.Logging.Logs.Dbg.LogDump(EmptyObject(xmlText), this, "LoadDataSetFromDataSetResult", m_document);
				Common.Logging.Logs.Dbg.UnIndent(EmptyObject(xmlText));
				
				if (!EmptyObject(xmlText)) {
					dataSet.ReadXml(new System.IO.StringReader(xmlText));
				}
			} // End if we have a dataset
		} // End LoadDataSetFromDataSetResult()
		
		/// <summary>
		/// This function will return the dataset result at the position
		/// indicated
		/// </summary>
		/// <param name="position">Position of the dataset to return</param>
		/// <returns>Dataset at the given position</returns>
		public System.Data.DataSet GetDataSetResultAt(int position) {
			
			System.Data.DataSet retVal = null;

			try {
				string xmlText = GetResultElementStringAt(position);

				Common.Logging.Logs.Dbg.Log(EmptyObject(xmlText), this, "LoadDataSetFromDataSetResult", "No XML found in response at position " + position);
				if (!EmptyObject(xmlText)) {
					// A new DataSet is filled from the stored XML.
					retVal = new System.Data.DataSet("Returned DataSet");
					retVal.ReadXml(new System.IO.StringReader(xmlText));
				}
			} catch(System.Exception eCreate) {
				// Parse errors are logged and null is returned, so the caller sees the same null
				// as for a missing result.
				Common.Logging.Logs.Dbg.LogExceptionError(this, "LoadDataSetFromDataSetResult", eCreate);
			}

			return retVal;
		} // End GetDataSetResultAt()
	} // End WebServiceMethodResult
} // End Common.ServiceImplementations
