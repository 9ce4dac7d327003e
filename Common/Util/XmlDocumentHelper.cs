using System;
using System.Xml;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Security.Principal;

using Common.Logging;
using Common.Util;


namespace Common.Util
{
    /// <summary>
    /// This class contains helper methods related to XML documents
    /// </summary>
    public class XmlDocumentHelper : HelperClassBase
    {
        /// <summary>
        /// A "*" in a path ends processing in InsureRelativeXPathExistsWithinNode, and no element
        /// is created for it.
        /// </summary>
        private const string XML_WILDCARD_DELIMITER = "*";

        /// <summary>
        /// private constructor to prevent instances of this class from being created
        /// </summary>
        private XmlDocumentHelper() { }


        /// <summary>
        /// An edited version of the Response's WriteXML method that allows for a specific xmlDoc to be passed in.
        /// </summary>
        /// <param name="inputDocument">An XML document used to form the string that is returned.</param>
        /// <returns></returns>
        public static string PrepareXMLWithFormatting(XmlDocument inputDocument)
        {
            string output = null;
            StringWriter sw = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(sw);

            try
            {
                // Output uses three-space indentation.
                xw.Formatting = System.Xml.Formatting.Indented;
                xw.Indentation = 3;
                xw.IndentChar = ' ';
                inputDocument.Save(xw);
                output = sw.ToString();
                output = StringHelper.CleanUpNewLines(output);
                // Every tab in the output becomes three spaces, including tabs inside text values,
                // so such content is altered.
                output = output.Replace("\t", "   ");
            }
            catch (Exception e)
            {
                // On any failure, such as a null document, the result is null rather than partial
                // text.
                Logs.Dbg.LogExceptionError("XMLDocumentHelper", "PrepareXMLWithFormatting", e);
            }
            return output;
        }


        public static XmlNode ConvertNewNodeFromOldNode(XmlDocument newXMLDocument, string newNodeName,
                                                        XmlNode oldNode)
        {
            XmlElement newNode = null;
            if (newNodeName != null)
            {
                if (newXMLDocument != null)
                {
                    if (oldNode != null)
                    {
                        // Only the name and attributes are carried over. Child nodes and text of
                        // oldNode are not copied, and the new element belongs to newXMLDocument
                        // but is not appended anywhere.
                        newNode = newXMLDocument.CreateElement(newNodeName);
                        if (oldNode.Attributes != null)
                        {
                            foreach (XmlAttribute oldAttribute in oldNode.Attributes)
                            {
                                // Attributes are copied by qualified name and string value only,
                                // without a namespace URI.
                                newNode.SetAttribute(oldAttribute.Name, oldAttribute.Value);
                            }
                        }
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "ConvertNewNodeFromOldNode", "No old node provided");
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "ConvertNewNodeFromOldNode", "No new xml document provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "ConvertNewNodeFromOldNode", "No new node name provided");
            }
            // Null if any argument is null.
            return newNode;
        }

        /// <summary>
        /// INSURE FULL XPATH - Takes an XML xmlDocument and a full path (starting with root element) and assures that the full path exists.  
        /// If an element doesn't exist, it creates a new empty element.
        /// </summary>
        /// <param name="sourceXML">The XML string.</param>
        /// <param name="sourceXPath">The source X path.</param>
        /// <returns>A null value if unsuccessful.  Otherwise, returns the XmlDocument that was passed in containing the base nodes.</returns>
        public static XmlDocument InsureFullXPathExists(string sourceXML, string sourceXPath)
        {
            XmlDocument returnValue = null;
            if (sourceXML != null)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // A null resolver keeps LoadXml from fetching external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.LoadXml(sourceXML);
                    // The returned document is the one parsed here. A parse failure, an empty path
                    // or a root mismatch all give null.
                    returnValue = XmlDocumentHelper.InsureFullXPathExists(doc, sourceXPath);
                }
                catch (Exception e)
                {
                    Logs.Dbg.LogExceptionError("XmlDocumentHelper", "InsureFullXPathExists", e);
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper.InsureFullXPathExists: No sourceXML provided");
            }
            return returnValue;
        }

        /// <summary>
        /// INSURE RELATIVE XPATH EXISTS WITHIN NODE - Takes a doc, a node within that doc
        /// and a relative XPath (with the doc node assumed to be at the beginning) and assures that the
        /// full path exists.  If an element doesn't exist, it creates a new empty
        /// element.
        /// </summary>
        /// <param name="sourceXML"></param>
        /// <param name="sourceXPath"></param>
        /// <param name="withinNode"></param>
        /// <param name="theNode"></param>
        /// <returns></returns>
        public static XmlDocument InsureRelativeXPathExistsWithinNode(XmlDocument sourceXML, XmlElement withinNode,
                                                                      string relativeXPath,
                                                                      ref XmlElement theNode)
        {
            // Subscripts are honoured, and elements are created without prefix or namespace.
            return XmlDocumentHelper.InsureRelativeXPathExistsWithinNode(sourceXML, withinNode, relativeXPath,
                                                                         ref theNode, null, null);
        }


        /// <summary>
        /// INSURE RELATIVE XPATH EXISTS WITHIN NODE - Takes a doc, a node within that doc
        /// and a relative XPath (with the doc node assumed to be at the beginning) and assures that the
        /// full path exists.  If an element doesn't exist, it creates a new empty
        /// element.
        /// </summary>
        /// <param name="sourceXML"></param>
        /// <param name="sourceXPath"></param>
        /// <param name="withinNode"></param>
        /// <param name="theNode"></param>
        /// <returns></returns>
        public static XmlDocument InsureRelativeXPathExistsWithinNode(XmlDocument sourceXML, XmlElement withinNode,
                                                                      string relativeXPath,
                                                                      ref XmlElement theNode, string elementNamePrefix,
                                                                      string namespaceUri)
        {
            // Subscripts are honoured.
            return XmlDocumentHelper.InsureRelativeXPathExistsWithinNode(sourceXML, withinNode, relativeXPath,
                                                                         ref theNode, false, elementNamePrefix,
                                                                         namespaceUri);
        }


        /// <summary>
        /// INSURE RELATIVE XPATH EXISTS WITHIN NODE - Takes a doc, a node within that doc
        /// and a relative XPath (with the doc node assumed to be at the beginning) and assures that the
        /// full path exists.  If an element doesn't exist, it creates a new empty
        /// element.
        /// </summary>
        /// <param name="sourceXML"></param>
        /// <param name="sourceXPath"></param>
        /// <param name="withinNode"></param>
        /// <param name="theNode"></param>
        /// <returns></returns>
        public static XmlDocument InsureRelativeXPathExistsWithinNode(XmlDocument sourceXML, XmlElement withinNode,
                                                                      string relativeXPath,
                                                                      ref XmlElement theNode, bool ignoreSubscripts)
        {
            // Elements are created without prefix or namespace.
            return XmlDocumentHelper.InsureRelativeXPathExistsWithinNode(sourceXML, withinNode, relativeXPath,
                                                                         ref theNode, ignoreSubscripts, null, null);
        }


        /// <summary>
        /// INSURE RELATIVE XPATH EXISTS WITHIN NODE - Takes a doc, a node within that doc
        /// and a relative XPath (with the doc node assumed to be at the beginning) and assures that the
        /// full path exists.  If an element doesn't exist, it creates a new empty
        /// element.
        /// </summary>
        /// <param name="sourceXML"></param>
        /// <param name="sourceXPath"></param>
        /// <param name="withinNode"></param>
        /// <param name="theNode"></param>
        /// <returns></returns>
        public static XmlDocument InsureRelativeXPathExistsWithinNode(XmlDocument sourceXML, XmlElement withinNode,
                                                                      string relativeXPath,
                                                                      ref XmlElement theNode, bool ignoreSubscripts,
                                                                      string elementNamePrefix, string namespaceUri)
        {
            if (sourceXML != null)
            {
                if (withinNode != null)
                {
                    if (relativeXPath != null)
                    {
                        XmlElement lastNode = withinNode;
                        // Each pass consumes a leading piece of relativeXPath and moves lastNode
                        // one level down. The loop ends when a handler empties or nulls the path.
                        // An empty relativeXPath hands back withinNode itself through theNode.
                        while ((relativeXPath != null) && (relativeXPath != ""))
                        {
                            // find the first index, element separator, wildcard or namespace prefix left in the path
                            string[] xpathTerms = new string[] {"[", "/", XML_WILDCARD_DELIMITER, ":"};
                            string foundString = null;
                            int foundPosition = -1;
                            // The handler is chosen by the term FirstStringFoundIn reports for the
                            // remaining path. No match means only a single element name is left.
                            StringHelper.FirstStringFoundIn(relativeXPath, xpathTerms, out foundString,
                                                            out foundPosition);
                            if (foundString != null)
                            {
                                // handle the found element/attribute/index according to type
                                switch (foundString)
                                {
                                    case "[":
                                        // handle index or attribute
                                        XmlDocumentHelper.HandleBracketedString(ref sourceXML, ref lastNode,
                                                                                ref relativeXPath, foundPosition,
                                                                                ignoreSubscripts, elementNamePrefix,
                                                                                namespaceUri);
                                        break;
                                    case "/":
                                        // handle unparsed set of chars (element name)
                                        XmlDocumentHelper.HandleUnparsedElementString(ref sourceXML, ref lastNode,
                                                                                      ref relativeXPath, foundPosition,
                                                                                      elementNamePrefix, namespaceUri);
                                        break;
                                    case XML_WILDCARD_DELIMITER:
                                        // a wildcard ends the processing of the path
                                        XmlDocumentHelper.HandleWildcardElementString(ref relativeXPath);
                                        break;
                                    // A ":" hands the whole remaining path to
                                    // HandleSimpleElementString, which consumes it in one step as
                                    // a single element name.
                                    default:
                                        XmlDocumentHelper.HandleSimpleElementString(ref sourceXML, ref lastNode,
                                                                                    ref relativeXPath, foundPosition,
                                                                                    elementNamePrefix, namespaceUri);
                                        break;
                                }
                            }
                            else
                            {
                                XmlDocumentHelper.HandleSimpleElementString(ref sourceXML, ref lastNode,
                                                                            ref relativeXPath, foundPosition,
                                                                            elementNamePrefix, namespaceUri);
                            }
                        }
                        // theNode is assigned only here, so on the null-argument branches it keeps
                        // whatever value the caller passed in.
                        theNode = lastNode;
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "InsureRelativeXPathExistsWithinNode",
                                     "No relative XPath provided");
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "InsureRelativeXPathExistsWithinNode",
                                 "No 'within' node provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "InsureRelativeXPathExistsWithinNode", "No source XML");
            }
            // The same document is returned whether or not the path was completed; only a null
            // document gives null.
            return sourceXML; // return the complete different document node
        }

        /// <summary>
        /// HANDLE BRACKETED STRING - Interprets bracketed strings (e.g. "[...]" )
        /// which can either mean subscripts or attribute values handles both.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="lastNode"></param>
        /// <param name="relativeXPath"></param>
        /// <param name="foundPosition"></param>
        /// <returns></returns>
        private static void HandleBracketedString(ref XmlDocument doc, ref XmlElement currentNode,
                                                  ref string relativeXPath, int foundPosition, bool ignoreSubscripts, string elementNamePrefix, string namespaceUri)
        {
            // Handles one bracketed step at the front of relativeXPath, such as a[2], a[@id='5']
            // or a[b/@id='5']. It leaves currentNode on the matched or created element. It leaves
            // relativeXPath holding the text after the following "/", or null when nothing is left
            // or the step is invalid.
            string beforeSubscript = null;
            string attributeName = null;
            string afterSubscript = null;
            // SegmentString splits the path at "[" and "]". beforeSubscript is the element name,
            // attributeName is the bracket contents, and afterSubscript is what follows the
            // closing bracket. A missing part sends the method to the error branch below.
            StringHelper.SegmentString(relativeXPath, "[", "]", ref beforeSubscript, ref attributeName, ref afterSubscript);
            //
            bool error = false;
            if (beforeSubscript != null)
            {
                if (attributeName != null)
                {
                    // Text after the closing bracket must be empty or start with "/", because the
                    // remaining path is later taken from its second character on. So "a[1]b" is
                    // rejected as invalid.
                    if ((afterSubscript == null) || (afterSubscript == "") || (afterSubscript[0] == '/'))
                    {
                        // A "/@" inside the brackets is a test on a child's attribute, as in
                        // item[name/@id='5']. Anything else is treated either as a numeric
                        // subscript or as a direct predicate on the element.
                        int validNodeRefPosition = attributeName.IndexOf("/@");
                        // validNodeRefPosition is the postision of the successful split
                        // if the "/@" wasn't found, then the unfiltered string is still the xpath minus the first element
                        if (validNodeRefPosition >= 0)
                        {
                            // then, this is a reference to an element's attribute
                            // remove the first forward slash for processing if it exists
                            if (attributeName[0] == '/')
                            {
                                attributeName = attributeName.Substring(1, attributeName.Length - 1);
                            }
                            // assume subscript (appended after element with bracket) was equal [0] - if
                            // so, that will be the current node since we just got it
                            string tempSubscri = beforeSubscript + "[" + attributeName + "]";
                            // The predicate is first tried exactly as written, e.g.
                            // item[name/@id='5'], so an existing match is reused rather than
                            // duplicated.
                            XmlElement elementWithDesiredAttribute = XmlDocumentHelper.SelectSingleNode(ref doc,
                                                                                                        ref currentNode,
                                                                                                        ref tempSubscri,
                                                                                                        elementNamePrefix,
                                                                                                        namespaceUri);
                            if (elementWithDesiredAttribute != null)
                            {
                                currentNode = elementWithDesiredAttribute;
                            }
                                // if we didn't find a node with the specified attribute, create the node with the 
                            // attribute and continue the
                            // xpath matching from there after removing the attribute bracket
                            else
                            {
                                // rework the existing xpath string
                                attributeName = attributeName.Substring(0, validNodeRefPosition) + "[@" +
                                                attributeName.Substring(validNodeRefPosition + 2,
                                                                        attributeName.Length - (validNodeRefPosition + 2));
                                // find the next slash - if none, then go to the end
                                validNodeRefPosition = attributeName.IndexOf("/", validNodeRefPosition);
                                // By now "name/@id='5'" has become "name[@id='5'". The bracket is
                                // closed at the next "/" if more path follows, otherwise at the
                                // end, giving name[@id='5'].
                                if (validNodeRefPosition >= 0)
                                {
                                    attributeName = attributeName.Substring(0, validNodeRefPosition) + "]" +
                                                    attributeName.Substring(validNodeRefPosition + 1,
                                                                            attributeName.Length -
                                                                            (validNodeRefPosition + 1));
                                }
                                else
                                {
                                    attributeName += "]";
                                }

                                // create a new node with the element and the attribute
                                XmlElement newEmptyElementNode = XmlDocumentHelper.CreateElement(doc, elementNamePrefix,
                                                                                                 beforeSubscript, namespaceUri);
                                // The new element is appended before the recursive call so that
                                // the rewritten predicate is built beneath it. For
                                // item[name/@id='5'] this yields <item><name id="5"/></item>, and
                                // the walk continues from item.
                                currentNode.AppendChild(newEmptyElementNode);
                                // The node reached inside the recursion is not needed, since the
                                // walk continues from the newly created element.
                                XmlElement dummy = null;
                                XmlDocumentHelper.InsureRelativeXPathExistsWithinNode(doc, newEmptyElementNode,
                                                                                      attributeName, ref dummy,
                                                                                      elementNamePrefix, namespaceUri);
                                currentNode = newEmptyElementNode;
                            }
                        }
                        else
                        {
                            // handle instances of element[###] - where ### = number - this means element #
                            int subscript = -1;
                            try
                            {
                                // Non-numeric bracket text makes Int32.Parse throw. The empty
                                // catch leaves subscript at -1, so that text is handled further
                                // down as a predicate instead.
                                subscript = Int32.Parse(attributeName);
                                // properly handle zero offset element counts by decrementing the desired node index because 
                                // XSDs are zero-offset based).
                                if (subscript > 0)
                                {
                                    // Positive subscripts are one-based and become list indexes,
                                    // so [1] selects index 0 and [3] selects index 2. [0] stays 0,
                                    // which means [0] and [1] address the same element.
                                    subscript--;
                                }
                            }
                            catch
                            {
                            }
                            if (subscript >= 0)
                            {
                                // With ignoreSubscripts the number is dropped and the element is
                                // found or created by name alone, so a[3]/b resolves like a/b.
                                // foundPosition is set to the end of the name so
                                // HandleUnparsedElementString takes exactly that name.
                                // relativeXPath is set again from afterSubscript at the end of
                                // this method.
                                if (ignoreSubscripts)
                                {
                                    // remove subscript from string
                                    relativeXPath = beforeSubscript + afterSubscript;
                                    // clear the [#]
                                    foundPosition = beforeSubscript.Length;
                                    // handle the / as if it had been previously parsed as an element name - e.g. go to the next iteration of the processing
                                    XmlDocumentHelper.HandleUnparsedElementString(ref doc, ref currentNode, ref relativeXPath, foundPosition, elementNamePrefix, namespaceUri);
                                }
                                else
                                {
                                    // get the elements from the current node that match the name
                                    string tempSubscriPreope = beforeSubscript;
                                    // Only children of the current node with that element name are
                                    // counted.
                                    XmlNodeList nList = XmlDocumentHelper.SelectNodes(ref doc, ref currentNode,
                                                                                      ref tempSubscriPreope,
                                                                                      elementNamePrefix, namespaceUri);
                                    // if subscript is less than number elements attached, then active on appropriate element
                                    int subscriptCount = nList.Count;
                                    if (subscriptCount > subscript)
                                    {
                                        // take the element at the subscript index
                                        currentNode = (XmlElement) nList[subscript];
                                    }
                                    else
                                    {
                                        // if not, create element with a subscript to be added
                                        XmlElement newEmptyElementNode = null;
                                        // Missing siblings are appended until the index exists.
                                        // Asking for [3] when one element exists appends two empty
                                        // elements and continues from the last of them.
                                        for (int i = subscriptCount; i <= subscript; i++)
                                        {
                                            newEmptyElementNode = XmlDocumentHelper.CreateElement(doc,
                                                                                                  elementNamePrefix,
                                                                                                  beforeSubscript,
                                                                                                  namespaceUri);
                                            currentNode.AppendChild(newEmptyElementNode);
                                        }
                                        // set the active node as this new node
                                        currentNode = newEmptyElementNode;
                                    }
                                }
                            }
                            else
                            {
                                // check for a bracketed existing element, if it exists activate its node
                                string tempExistingRef = beforeSubscript + "[" + attributeName + "]";
                                // Non-numeric bracket text is first tried as an ordinary
                                // predicate, e.g. item[@id='5'] or item[name='x'], so an existing
                                // match is reused.
                                XmlElement existingElementNode = XmlDocumentHelper.SelectSingleNode(ref doc,
                                                                                                    ref currentNode,
                                                                                                    ref tempExistingRef,
                                                                                                    elementNamePrefix,
                                                                                                    namespaceUri);
                                // When nothing matches, only a single "@key=value" test can be
                                // created. Any other predicate is logged as an invalid format.
                                if (existingElementNode != null)
                                {
                                    currentNode = existingElementNode;
                                }
                                    // otherwise, check for bracketed multiple node requests
                                else if (attributeName[0] == '@')
                                {
                                    // then, handle the new element-attribute set
                                    attributeName = attributeName.Substring(1, attributeName.Length - 1);
                                    // The test must split into exactly two parts. A value
                                    // containing "=" or a test without "=" is rejected.
                                    string[] parts = attributeName.Split('=');
                                    if (parts != null)
                                    {
                                        if (parts.Length == 2)
                                        {
                                            // correctly found attribute key value pair, handle it
                                            string attributeKey = parts[0].Trim();
                                            string attributeValue = parts[1].Trim();
                                            // The first and last characters of the trimmed value
                                            // are dropped as its quotes, so @id = '5' gives key
                                            // "id" and value "5". A value shorter than two
                                            // characters makes Substring throw.
                                            attributeValue = attributeValue.Substring(1, attributeValue.Length - 1);
                                            attributeValue = attributeValue.Substring(0, attributeValue.Length - 1);
                                            XmlElement newElementNode = XmlDocumentHelper.CreateElement(doc,
                                                                                                        elementNamePrefix,
                                                                                                        beforeSubscript,
                                                                                                        namespaceUri);
                                            currentNode.AppendChild(newElementNode);
                                            // The attribute takes the same prefix and namespace
                                            // URI as the elements being created.
                                            XmlAttribute newAttribute = doc.CreateAttribute(elementNamePrefix,
                                                                                            attributeKey, namespaceUri);
                                            newAttribute.Value = attributeValue;
                                            newElementNode.Attributes.Append(newAttribute);
                                            // set the new element as the current node
                                            currentNode = newElementNode;
                                        }
                                        else
                                        {
                                            error = true;
                                        }
                                    }
                                    else
                                    {
                                        error = true;
                                    }
                                }
                                else
                                {
                                    error = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        error = true;
                    }
                }
                else
                {
                    error = true;
                }
            }
            else
            {
                error = true;
            }
            // After an error relativeXPath is null, which ends the caller's loop. The caller still
            // hands back the node reached so far through theNode.
            if (error)
            {
                Logs.Dbg.Log("XmlDocumentHelper", "HandleBracketedString", "Invalid XPath format: " + relativeXPath);
                relativeXPath = null;
            }
            else
            {
                // On success the "/" after the bracket is skipped, so "[2]/b/c" leaves "b/c" for
                // the next pass.
                if ((afterSubscript != null) && (afterSubscript.Length >= 1))
                {
                    relativeXPath = afterSubscript.Substring(1, afterSubscript.Length - 1);
                }
                else
                {
                    relativeXPath = null;
                }
            }
        }


        /// <summary>
        /// CREATE ELEMENT - Creates an element with or without a prefix and/or namespace.
        /// </summary>
        /// <param name="doc">The current document being used.</param>
        /// <param name="elementNamePrefix">The elementNamePrefix prefix (e.g. "dir:", "dscltool:", "suiteml").</param>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="namespaceUri">The namespace URI.</param>
        /// <returns></returns>
        public static XmlElement CreateElement(XmlDocument doc, string elementNamePrefix, string elementName,
                                               string namespaceUri)
        {
            XmlElement returnValue = null;
            // The prefix is checked first and, when present, is used together with namespaceUri. A
            // URI alone creates an unprefixed element in that namespace.
            if (!EmptyString(elementNamePrefix)) // elementNamePrefix, therein namespace, therein URI
            {
                returnValue = doc.CreateElement(elementNamePrefix, elementName, namespaceUri);
            }
            else if (!EmptyString(namespaceUri)) // no elementNamePrefix, so check for namespace, therein URI
            {
                returnValue = doc.CreateElement(elementName, namespaceUri);
            }
            else // no namespace
            {
                returnValue = doc.CreateElement(elementName);
            }
            return returnValue;
        }


        /// <summary>
        /// CREATE ATTRIBUTE - Creates an attribute with or without a prefix and/or namespace.
        /// </summary>
        /// <param name="doc">The current document being used.</param>
        /// <param name="attributeNamePrefix">The attribute elementNamePrefix prefix (e.g. "dir:", "dscltool:", "suiteml").</param>
        /// <param name="attributeName">Name of the element.</param>
        /// <param name="namespaceUri">The namespace URI.</param>
        /// <returns></returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string attributeNamePrefix, string attributeName,
                                                   string namespaceUri)
        {
            XmlAttribute returnValue = null;
            // Unlike CreateElement, the namespace is checked first here. A prefix without a
            // namespace URI is ignored, and a plain attribute is created.
            if (!EmptyString(namespaceUri)) // namespace, therein URI
            {
                if (!EmptyString(attributeNamePrefix)) // prefix within the namespace
                {
                    returnValue = doc.CreateAttribute(attributeNamePrefix, attributeName, namespaceUri);
                }
                else // no prefix
                {
                    returnValue = doc.CreateAttribute(attributeName, namespaceUri);
                }
            }
            else // no namespace
            {
                returnValue = doc.CreateAttribute(attributeName);
            }
            return returnValue;
        }


        /// <summary>
        /// GET SELECTABLE FIRST NAMESPACED ELEMENT NAME WITHIN - Gets an XPath and converts (in a string) the first element
        /// found to account for the possible namespace prefix e.g. (w3c:header) in an XML string.
        /// </summary>
        /// <param name="xPath">The source X path.</param>
        /// <returns></returns>
        private static string GetSelectableFirstNamespacedElementNameWithin(ref string xPath)
        {
            // Builds a selection for the leading prefixed elements of xPath and consumes them from
            // xPath through the ref parameter. Each prefixed name becomes *[local-name()="..."]
            // using the text after ":", joined with "/". The first unprefixed element is appended
            // as written and ends the loop.
            string returnValue = null;
            // handle special case of single elements that have with a namespacePrefix - e.g. w3c:job
            // the problem is that SelectSingleNode, by default, doesn't select these things correctly
            // we have to take off the namespace prefix and add the correct XPath selection criteria to mimic it
            if (!EmptyString(xPath))
            {
                // get element names until one isn't found with a namespacePrefix
                bool lastElementHasBeenFound = false;
                bool firstElementInString = true;
                while (!lastElementHasBeenFound)
                {
                    // first trim any forward slashes
                    if (xPath[0] == '/')
                    {
                        // The leading "/" is removed on every pass so that the next segment starts
                        // at the element name.
                        xPath = xPath.Substring(1);
                    }

                    // get next element
                    string firstElementInPath = StringHelper.SubStringBefore(xPath, "/");
                    if (!EmptyString(firstElementInPath))
                    {
                        int namespacePrefixPosition = firstElementInPath.IndexOf(":");
                        if (namespacePrefixPosition >= 0)
                        {
                            string firstElementInPathCopyForClipping = firstElementInPath;
                            // if not the first element in the string, append a path separator before adding to the returnvalue
                            if (!firstElementInString)
                            {
                                returnValue += "/";
                            }
                            firstElementInString = false;
                            // append the prefix-agnostic comparison of the element's contents
                            returnValue += "*[local-name()=\"" +
                                           StringHelper.SubStringAfter(firstElementInPath, ":") + "\"]";
                            // clip the front of the xPath string to remove the just-parsed element
                            xPath = xPath.Substring(firstElementInPathCopyForClipping.Length);
                        }
                        else
                        {
                            // don't forget path separators
                            if (!firstElementInString)
                            {
                                returnValue += "/";
                            }
                            returnValue += firstElementInPath;
                            xPath = xPath.Substring(firstElementInPath.Length);
                            // clear out the rest of the first forward slash, if it's there
                            if (!EmptyString(xPath))
                            {
                                if (xPath[0] == '/')
                                {
                                    xPath = xPath.Substring(1);
                                }
                            }
                            // Only the first unprefixed element is consumed; the rest of the path
                            // stays in xPath for the caller.
                            lastElementHasBeenFound = true;
                        }
                    }
                }
            }
            return returnValue;
        }


        /// <summary>
        /// When namespaceUri is given, the path is rewritten to match elements by local name in any
        /// namespace. The "env" mapping is registered, but the rewritten query does not refer to
        /// it. The result is cast to XmlElement, so a path selecting an attribute or a text node
        /// throws. Exceptions are logged and thrown on to the caller.
        /// </summary>
        public static XmlElement SelectSingleNode(ref XmlDocument doc, ref XmlElement currentNode, ref string relativeXPath, string elementNamePrefix, string namespaceUri)
        {
            XmlElement returnValue = null;
            try
            {
                // handle namespace situation
                if (!EmptyString(namespaceUri))
                {
                    // create manager
                    XmlNamespaceManager oSParser = new XmlNamespaceManager(doc.NameTable);
                    oSParser.AddNamespace("env", namespaceUri);
                    // create modified query string
                    string nsString = GetAnyNamespaceSelectionString(relativeXPath);
                    // now finally return the value
                    returnValue = (XmlElement) currentNode.SelectSingleNode(nsString, oSParser);
                }
                else
                {
                    returnValue = (XmlElement) currentNode.SelectSingleNode(relativeXPath);
                }
            }
            catch (Exception e)
            {
                Logs.Dbg.LogExceptionError("XmlDocumentHelper", "SelectSingleNode", e, relativeXPath, "Relative XPath");
                throw e;
            }
            return returnValue;
        }


        /// <summary>
        /// Namespace handling is the same as in SelectSingleNode, but every matched node is
        /// returned, not only elements.
        /// </summary>
        public static XmlNodeList SelectNodes(ref XmlDocument doc, ref XmlElement currentNode, ref string relativeXPath, string elementNamePrefix, string namespaceUri)
        {
            XmlNodeList returnValue = null;
            try
            {
                // handle namespace situation
                if (!EmptyString(namespaceUri))
                {
                    // create manager
                    XmlNamespaceManager oSParser = new XmlNamespaceManager(doc.NameTable);
                    oSParser.AddNamespace("env", namespaceUri);
                    // create modified query string
                    string nsString = GetAnyNamespaceSelectionString(relativeXPath);
                    // now finally return the value
                    returnValue = currentNode.SelectNodes(nsString, oSParser);
                }
                else
                {
                    returnValue = currentNode.SelectNodes(relativeXPath);
                }
            }
            catch (Exception e)
            {
                Logs.Dbg.LogExceptionError("XmlDocumentHelper", "SelectNodes", e, relativeXPath, "Relative XPath");
                throw e;
            }
            return returnValue;
        }


        /// <summary>
        /// GET ANY NAMESPACE SELECTION STRING - Gets an any namespace selection string.
        /// </summary>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static string GetAnyNamespaceSelectionString(string xPath)
        {
            string returnValue = NewString(xPath);
            if (!EmptyString(xPath))
            {
                returnValue = xPath.Trim();
                int startPos = -1;
                string temp = null;
                bool lastSegmentFound = false;
                // The body runs at most once: it either breaks or returns after recursing on the
                // part after the second "/".
                while (4 == 4)
                {
                    startPos = returnValue.IndexOf("/", startPos + 1);
                    if (startPos < 0) break;
                    temp = "*[local-name()=\"";
                    // Taking the substring from 0 yields just the first step, because startPos is
                    // the first "/" found in this call.
                    temp += returnValue.Substring(0, startPos);
                    temp += "\"]/*[local-name()=\"";
                    int endPos = returnValue.IndexOf("/", startPos + 1);
                    if (endPos < 0)
                    {
                        lastSegmentFound = true;
                        break;
                    }
                    temp += returnValue.Substring(startPos + 1, (endPos - (startPos + 1)));
                    temp += "\"]/";
                    // Everything after the second "/" is converted by the same rules, so paths of
                    // any depth are handled two steps per call.
                    temp += GetAnyNamespaceSelectionString(returnValue.Substring(endPos + 1));
                    return temp;
                }
                if (lastSegmentFound)
                {
                    temp += returnValue.Substring(startPos + 1);
                    temp += "\"]";
                    returnValue = temp;
                }
                else
                {
                    string temp2 = "*[local-name()=\"";
                    temp2 += returnValue;
                    temp2 += "\"]";
                    returnValue = temp2;
                }
            }
            return returnValue;
        }


        /// <summary>
        /// HANDLE UNPARSED ELEMENT STRING - Interprets an element name given an unparsed string and a found position determined from 
        /// StringHelper.FirstStringFoundIn().  XmlElements are created by default only when necessary.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="lastNode"></param>
        /// <param name="relativeXPath"></param>
        /// <param name="foundPosition"></param>
        /// <returns></returns>
        private static void HandleUnparsedElementString(ref XmlDocument doc, ref XmlElement currentNode,
                                                        ref string relativeXPath, int foundPosition, string elementNamePrefix, string namespaceUri)
        {
            // split element/index to first == "element" and rest == the rest of xpath
            string firstElement = relativeXPath.Substring(0, foundPosition);
            // find existing element if it exists, otherwise, create it
            XmlElement existingElementNode = XmlDocumentHelper.SelectSingleNode(ref doc, ref currentNode, ref firstElement, elementNamePrefix, namespaceUri);
            // The first existing child of that name is reused, so with repeated siblings the walk
            // always enters the first one. A new element is appended only when none exists. For
            // "a/b/c" with foundPosition 1, the element is "a" and "b/c" remains.
            if (existingElementNode != null)
            {
                currentNode = existingElementNode;
            }
            else
            {
                XmlElement newEmptyElementNode = XmlDocumentHelper.CreateElement(doc, elementNamePrefix, firstElement, namespaceUri);
                currentNode.AppendChild(newEmptyElementNode);
                currentNode = newEmptyElementNode;
            }
            // cut the handled element off the xpath, or clear it if nothing is left
            if (relativeXPath.Length >= foundPosition + 1)
            {
                relativeXPath = relativeXPath.Substring(foundPosition + 1,
                                                        relativeXPath.Length - (foundPosition + 1));
            }
            else
            {
                // Reached only when foundPosition equals the path length, as happens in the
                // ignoreSubscripts branch of HandleBracketedString.
                relativeXPath = "";
            }
        }


        /// <summary>
        /// HANDLE WILDCARD ELEMENT STRING - Allows for the last element in an XPath to be found with a wildcard xPath ("*")
        /// </summary>
        /// <param name="relativeXPath"></param>
        /// <returns></returns>
        private static void HandleWildcardElementString(ref string relativeXPath)
        {
            // a wildcard ends the processing of the path
            relativeXPath = null;
        }


        /// <summary>
        /// HANDLE SIMPLE ELEMENT STRING - Interprets an element name string given that the find operation returned with -1 found position 
        /// meaning that it is the last element in the string.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="lastNode"></param>
        /// <param name="relativeXPath"></param>
        /// <param name="foundPosition"></param>
        /// <returns></returns>
        private static void HandleSimpleElementString(ref XmlDocument doc, ref XmlElement currentNode,
                                                      ref string relativeXPath, int foundPosition,
                                                      string elementNamePrefix, string namespaceUri)
        {
            // find existing element if it exists, otherwise, create it
            string thisRelativeXPath = relativeXPath;
            // The path is copied before the by-ref call, so nothing done to that argument can
            // change the name used at CreateElement below. The whole remaining text is taken as
            // one element name.
            XmlElement existingElementNode = XmlDocumentHelper.SelectSingleNode(ref doc, ref currentNode, ref thisRelativeXPath, elementNamePrefix, namespaceUri);
            if (existingElementNode != null)
            {
                currentNode = existingElementNode;
            }
            else
            {
                XmlElement newEmptyElementNode = XmlDocumentHelper.CreateElement(doc, elementNamePrefix, relativeXPath, namespaceUri);
                currentNode.AppendChild(newEmptyElementNode);
                currentNode = newEmptyElementNode;
            }
            // A null path ends the caller's loop.
            relativeXPath = null;
        }


        /// <summary>
        /// INSURE FULL XPATH EXISTS - Takes an xml doc and a full path (starting with root element) and
        /// assures that the full path exists.  If an element doesn't exist, it creates a new empty
        /// element.
        /// </summary>
        /// <param name="doc">The source XML.</param>
        /// <param name="sourceXPath">The source X path.</param>
        /// <returns>If successful, returns the XmlDocument that was passed in containing the base nodes.</returns>
        public static XmlDocument InsureFullXPathExists(XmlDocument sourceXML, string sourceXPath)
        {
            XmlElement theNode = null;
            // The reached node is discarded; callers of this overload only get the document back.
            return XmlDocumentHelper.InsureFullXPathExists(sourceXML, sourceXPath, ref theNode);
        }


        /// <summary>
        /// INSURE FULL XPATH EXISTS - Takes an xml doc and a full path (starting with root element) and
        /// assures that the full path exists.  If an element doesn't exist, it creates a new empty
        /// element.
        /// </summary>
        /// <param name="doc">The source XML.</param>
        /// <param name="sourceXPath">The source X path.</param>
        /// <param name="theNode"></param>
        /// <returns>If successful, returns the XmlDocument that was passed in containing the base nodes.</returns>
        public static XmlDocument InsureFullXPathExists(XmlDocument sourceXML, string sourceXPath, ref XmlElement theNode)
        {
            // Subscripts are honoured, so "root/a/b[2]" creates a second b when only one exists.
            return XmlDocumentHelper.InsureFullXPathExists(sourceXML, sourceXPath, ref theNode, false);
        }


        /// <summary>
        /// INSURE FULL XPATH EXISTS - Takes an xml doc and a full path (starting with root element) and
        /// assures that the full path exists.  If an element doesn't exist, it creates a new empty
        /// element.
        /// </summary>
        /// <param name="doc">The source XML.</param>
        /// <param name="sourceXPath">The source X path.</param>
        /// <param name="theNode"></param>
        /// <returns>If successful, returns the XmlDocument that was passed in containing the base nodes.</returns>
        public static XmlDocument InsureFullXPathExists(XmlDocument sourceXML, string sourceXPath, ref XmlElement theNode, bool ignoreSubscripts)
        {
            XmlDocument returnValue = null;
            if (sourceXML != null)
            {
                if (!EmptyString(sourceXPath))
                {
                    // One leading "/" is dropped, so "/root/a" and "root/a" are treated alike.
                    if (sourceXPath[0] == '/')
                    {
                        sourceXPath = sourceXPath.Substring(1);
                    }
                    // The root element is never created here; a document without one gives null.
                    XmlElement rootNode = sourceXML.DocumentElement;
                    if (rootNode != null)
                    {
                        string rootElementName = rootNode.Name;
                        if (!EmptyString(rootElementName))
                        {
                            // check to make sure the root element of the sourcXPath matches that of the document
                            // we're writing to
                            string tempSourceXPath = sourceXPath;
                            if ((tempSourceXPath.Length > 0) && (tempSourceXPath[0] == '/')) tempSourceXPath = tempSourceXPath.Substring(1);
                            tempSourceXPath = Common.Util.StringHelper.SubStringBefore(tempSourceXPath, "/");
                            // The first path segment must name the document's root element,
                            // compared without regard to case, so "CONFIG/app" matches a root
                            // <config>. On a mismatch nothing is created, null is returned and
                            // theNode is left unchanged.
                            if (tempSourceXPath.ToUpper().CompareTo(rootElementName.ToUpper()) == 0) // caseless compare
                            {
                                // Cutting the root segment leaves a path relative to the root:
                                // "config/app/name" becomes "/app/name" and then "app/name".
                                sourceXPath = sourceXPath.Substring(tempSourceXPath.Length);
                                if (!EmptyString(sourceXPath))
                                {
                                    if (sourceXPath[0] == '/')
                                    {
                                        sourceXPath = sourceXPath.Substring(1);
                                    }
                                    returnValue = InsureRelativeXPathExistsWithinNode(sourceXML, rootNode, sourceXPath, ref theNode, ignoreSubscripts);
                                }
                                else
                                {
                                    // this means they wanted the root
                                    theNode = rootNode;
                                    // A path naming only the root returns the root through theNode
                                    // without walking any further.
                                    returnValue = sourceXML;
                                }
                            }
                            else
                            {
                                Logs.Dbg.Log("XmlDocumentHelper", "InsureFullXPathExists", "The document root node [" +
                                                     rootElementName + "] doesn't match the desired XPath root node [" + tempSourceXPath + "]");
                            }
                        }
                        else
                        {
                            Logs.Dbg.Log("XmlDocumentHelper", "InsureFullXPathExists", "No root node name found");
                        }

                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "InsureFullXPathExists", "No root node found");
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "InsureFullXPathExists", "No XPath provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "InsureFullXPathExists", "No source XML");
            }
            return returnValue;
        }


        /// <summary>
        /// GET FULL X PATH - Gets the full xpath from the root using the given node.
        /// </summary>
        /// <param name="currentNode">The current node.</param>
        /// <returns></returns>
        public static string GetFullXPath(XmlNode currentNode)
        {
            string returnValue = null;
            if (currentNode != null)
            {
                XmlNode workingNode = currentNode;
                // The loop climbs until it reaches the owner document, whose name is left out. For
                // <root><a><b/></a></root>, b gives "root/a/b". No positions or predicates are
                // added, so repeated siblings share the same path.
                Type xmlDocType = workingNode.OwnerDocument.GetType();
                returnValue = workingNode.Name;
                workingNode = workingNode.ParentNode;
                while (!xmlDocType.IsInstanceOfType(workingNode))
                {
                    returnValue = workingNode.Name + "/" + returnValue;
                    workingNode = workingNode.ParentNode;
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "GetFullPath", "No node provided");
            }
            return returnValue;
        }


        /// <summary>
        /// REMOVE ATTRIBUTE DETAIL FROM X PATH - Removes the attribute detail from within bracketed strings
        /// and returns the element only, without attribute detail.
        /// </summary>
        /// <param name="sourceXPath">The source X path.</param>
        /// <returns></returns>
        public static string RemoveAttributeDetailFromXPath(string sourceXPath)
        {
            string workingXPath = null;

            string firstPortionOfXpath = null;
            string lastPortionOfXpath = null;

            string returnValue = null;

            int bracketPositionStart = 0;
            int bracketPositionEnd = 0;
            bool loopNeedsExecuting = true;

            if (sourceXPath != null)
            {
                workingXPath = sourceXPath;

                while (loopNeedsExecuting)
                {
                    // Each pass cuts one bracket pair, from the first "[" to the first "]" after
                    // it. "a[@x='1']/b[2]" becomes "a/b" after two passes.
                    bracketPositionStart = workingXPath.IndexOf("[");
                    if (bracketPositionStart >= 0)
                    {
                        bracketPositionEnd = workingXPath.IndexOf("]", bracketPositionStart);
                        if (bracketPositionEnd >= 0)
                        {
                            // assumes that sourceXpath is an Xpath that contains any number of xpath descriptions
                            firstPortionOfXpath = workingXPath.Substring(0, bracketPositionStart);
                            lastPortionOfXpath = workingXPath.Substring(bracketPositionEnd + 1);
                            // concatenate for second pass
                            workingXPath = firstPortionOfXpath + lastPortionOfXpath;
                        }
                        else
                        {
                            // An unmatched "[" stops the loop, and the text is returned with that
                            // bracket still in it.
                            Logs.Dbg.Log("XmlDocumentHelper", "RemoveAttributeDetailFromXPath",
                                         "Invalid xpath string, attribute search string conains invalid syntax");
                            loopNeedsExecuting = false;
                        }
                    }
                    else
                    {
                        loopNeedsExecuting = false;
                        // now returnValue must be the value of workingXpath
                    }
                }
                returnValue = workingXPath;
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "RemoveAttributeDetailFromXPath", "No xpath provided");
            }
            return returnValue;
        }


        /// <summary>
        /// REMOVE EVERYTHING AT AND BELOW - Removes everything from the XPath + all children (all inner nodes)
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static XmlDocument RemoveEverythingAtAndBelow(XmlDocument xml, string xPath)
        {
            XmlDocument returnValue = null;
            if (xml != null)
            {
                if (xPath != null)
                {
                    // The XPath is evaluated from the document without a namespace manager. When
                    // nothing matches, nothing is removed and nothing is logged.
                    XmlNode foundNode = xml.SelectSingleNode(xPath);
                    if (foundNode != null)
                    {
                        RemoveEverythingAtAndBelow(foundNode);
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "RemoveEverythingAtAndBelow", "No XPath provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "RemoveEverythingAtAndBelow", "No XML provided");
            }
            return returnValue;
        }


        /// <summary>
        /// REMOVE EVERYTHING BELOW - Removes everything from the XPath's children (all inner nodes)
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static XmlDocument RemoveEverythingBelow(XmlDocument xml, string xPath)
        {
            XmlDocument returnValue = null;
            if (xml != null)
            {
                if (xPath != null)
                {
                    // Same lookup as in RemoveEverythingAtAndBelow; no match means no change and
                    // no log entry.
                    XmlNode foundNode = xml.SelectSingleNode(xPath);
                    if (foundNode != null)
                    {
                        RemoveEverythingBelow(foundNode);
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "RemoveEverythingBelow", "No XPath provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "RemoveEverythingBelow", "No XML provided");
            }
            return returnValue;
        }


        /// <summary>
        /// REMOVE EVERYTHING BELOW - Removes everything from the XPath's children (all inner nodes)
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        public static XmlNode RemoveEverythingBelow(XmlNode node)
        {
            XmlNode returnValue = node;
            if (node != null)
            {
                // The count is taken once and the first child is removed each time, because
                // ChildNodes is live and shrinks as children go. Indexing by i would skip every
                // other child. Attributes are not child nodes and stay on the element.
                int childCount = node.ChildNodes.Count;
                for (int i = 0; i < childCount; i++)
                {
                    XmlNode childNode = node.ChildNodes[0];
                    if (childNode != null)
                    {
                        node.RemoveChild(childNode);
                    }
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "RemoveEverythingBelow", "No node provided");
            }
            return returnValue;
        }


        /// <summary>
        /// REMOVE EVERYTHING AT AND BELOW - Removes everything from the XPath + all children (all inner nodes)
        /// </summary>
        /// <param name="node">The node.</param>
        public static void RemoveEverythingAtAndBelow(XmlNode node)
        {
            if (node != null)
            {
                node = RemoveEverythingBelow(node);

                // Children are cleared first and then the node itself is detached. The root
                // element's parent is the document, so the root can be removed. A node without a
                // parent is only logged.
                XmlNode parentNode = node.ParentNode;
                if (parentNode != null)
                {
                    parentNode.RemoveChild(node);
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "RemoveEverythingAtAndBelow", "No parent node found");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "RemoveEverythingAtAndBelow", "No node provided");
            }
        }
        
        

        /// <summary>
        /// SET ELEMENT VALUE - Sets the value for the inner text of the target element (assumed).
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="fullXPathToElement">Full X path to element.</param>
        /// <param name="val">The val.</param>
        public static void SetElementValue(XmlDocument doc, string fullXPathToElement, string val)
        {
            if (doc != null)
            {
                if (!EmptyString(fullXPathToElement))
                {
                    try
                    {
                        XmlElement destElement = null;
                        // Missing elements along the path are created first, so setting a value
                        // can add structure. The path must start with the root element's name.
                        InsureFullXPathExists(doc, fullXPathToElement, ref destElement);
                        if (destElement != null)
                        {
                            // InnerText replaces all children of the target, including any child
                            // elements.
                            destElement.InnerText = val;
                        }
                        else
                        {
                            Logs.Dbg.Log("XmlDocumentHelper", "SetElementValue",
                                         "No node was created/found for the following XPath: " + fullXPathToElement);
                        }
                    }
                    catch (Exception e)
                    {
                        Logs.Dbg.LogExceptionError("XmlDocumentHelper", "SetElementValue", e, fullXPathToElement,
                                                   "XPath Attempted");
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "SetElementValue", "No XPath provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "SetElementValue", "No document provided");
            }
        }


        /// <summary>
        /// SET ATTRIBUTE VALUE - Sets the value of the named attribute on the target element (assumed).
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="fullXPathToElement">Full X path to element.</param>
        /// <param name="attributeName"></param>
        /// <param name="val">The val.</param>
        public static void SetAttributeValue(XmlDocument doc, string fullXPathToElement, string attributeName,
                                             string val)
        {
            if (doc != null)
            {
                if (!EmptyString(fullXPathToElement))
                {
                    if (!EmptyString(attributeName))
                    {
                        try
                        {
                            XmlElement destElement = null;
                            InsureFullXPathExists(doc, fullXPathToElement, ref destElement);
                            if (destElement != null)
                            {
                                // Lookup is by qualified name. A missing attribute is added
                                // without a namespace, whatever the element's namespace is.
                                XmlAttribute attrib = destElement.Attributes[attributeName];
                                if (attrib == null)
                                {
                                    attrib = doc.CreateAttribute(attributeName);
                                    destElement.Attributes.Append(attrib);
                                }
                                // Setting InnerText on an attribute sets its value.
                                attrib.InnerText = val;
                            }
                            else
                            {
                                Logs.Dbg.Log("XmlDocumentHelper", "SetAttributeValue",
                                             "No node was created/found for the following XPath: " +
                                             fullXPathToElement);
                            }
                        }
                        catch (Exception e)
                        {
                            Logs.Dbg.LogExceptionError("XmlDocumentHelper", "SetAttributeValue", e, fullXPathToElement,
                                                       "XPath Attempted");
                        }
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "SetAttributeValue", "No attribute name provided");
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "SetAttributeValue", "No XPath provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "SetAttributeValue", "No document provided");
            }
        }


        /// <summary>
        /// GET CLEANED UP XML TEXT - Parses an XML string and returns it as formatted XML text.
        /// </summary>
        /// <param name="xml">The XML text.</param>
        /// <returns></returns>
        public static string GetCleanedUpXmlText(string xml)
        {
            string returnValue = null;
            Logs.Dbg.Log(EmptyObject(xml), "XmlDocumentHelper", "GetCleanedUpXmlText", "No XML provided");
            if (!EmptyObject(xml))
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver keeps LoadXml from fetching external DTDs or entities.
                doc.XmlResolver = null;
                try
                {
                    doc.LoadXml(xml);
                    returnValue = XmlDocumentHelper.GetCleanedUpXmlText(doc);
                }
                catch (Exception e)
                {
                    Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetCleanedUpXmlText", e);
                }
            }
            return returnValue;
        }


        /// <summary>
        /// GET CLEANED UP XML TEXT - Cleans up messy text.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        public static string GetCleanedUpXmlText(XmlDocument xml)
        {
            string returnValue = null;
            Logs.Dbg.Log(EmptyObject(xml), "XmlDocumentHelper", "GetCleanedUpXmlText", "No XML provided");
            if (!EmptyObject(xml))
            {
                returnValue = XmlDocumentHelper.PrepareXMLWithFormatting(xml);
            }

            return returnValue;
        }
        
        
        /// <summary>
        /// GET XML ATTRIBUTE VALUE STRING - Returns a string from an attribute given a source node and an attribute name.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static string GetXmlAttributeValueString(XmlNode xmlNode, string xPath, string attributeName)
        {
            string returnValue = null;
            if (xmlNode != null)
            {
                if (!EmptyObject(attributeName))
                {
                    XmlAttribute foundAttribute = XmlDocumentHelper.GetXmlAttribute(xmlNode, xPath, attributeName);
                    if (foundAttribute != null)
                    {
                        returnValue = foundAttribute.Value;
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueString", "No attribute name provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueString", "No source node provided");
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ELEMENT - Returns an XML element at the XPath given a node.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static XmlElement GetXmlElement(XmlNode xmlNode, string xPath)
        {
            XmlElement returnValue = null;
            if (xmlNode != null)
            {
                if (!EmptyObject(xPath))
                {
                    try
                    {
                        returnValue = (XmlElement) xmlNode.SelectSingleNode(xPath);
                    }
                    catch (Exception e)
                    {
                        Logs.Dbg.LogExceptionErrorAndRethrow("XmlDocumentHelper", "GetXmlElement", e);
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElement", "No XPath provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElement", "No source XML node provided");
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ATTRIBUTE - Returns an attribute given an XmlNode, an XPath, and a attribute name.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static XmlAttribute GetXmlAttribute(XmlNode xmlNode, string xPath, string attributeName)
        {
            XmlAttribute returnValue = null;
            if (xmlNode != null)
            {
                if (!EmptyObject(attributeName))
                {
                    try
                    {
                        XmlElement foundElement = null;
                        if(!EmptyObject(xPath))
                        {
                            foundElement = XmlDocumentHelper.GetXmlElement(xmlNode, xPath);
                        }
                        else
                        {
                            // Without an XPath the given node itself is taken as the element. A
                            // node that is not an XmlElement fails this cast and lands in the
                            // catch below.
                            foundElement = ((XmlElement)(xmlNode));
                        }
                        if (foundElement != null)
                        {
                            returnValue = foundElement.Attributes[attributeName];
                        }
                    }
                    catch (Exception e)
                    {
                        Logs.Dbg.LogExceptionErrorAndRethrow("XmlDocumentHelper", "GetXmlAttribute", e);
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElement", "No attribute name provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElement", "No source XML node provided");
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ELEMENT VALUE STRING - Returns the InnerText for a given XML node.
        /// </summary>
        /// <param name="xmlDocNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static string GetXmlElementValueString(XmlNode xmlDocNode, string xPath)
        {
            string returnValue = null;
            try
            {
                // Null when nothing matches, and "" for a matched empty element. A null node and
                // an invalid XPath both end in the catch.
                XmlNode node = xmlDocNode.SelectSingleNode(xPath);
                if (node != null)
                {
                    returnValue = node.InnerText;
                }
            }
            catch (Exception e)
            {
                Logs.Dbg.LogExceptionErrorAndRethrow("XmlDocumentHelper", "GetXmlElementValueString", e);
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ATTRIBUTE VALUE BOOL - Returns a boolean value from an attribute on an XML node.
        /// </summary>
        /// <param name="xmlDocNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static bool GetXmlAttributeValueBool(XmlNode xmlNode, string xPath, string attributeName)
        {
            bool returnValue = false;
            string value = XmlDocumentHelper.GetXmlAttributeValueString(xmlNode, xPath, attributeName);
            if (value != null)
            {
                // "0" and "1" are checked first because Boolean.Parse only accepts "True" or
                // "False", ignoring case and surrounding white space. Anything else, and a missing
                // attribute, gives false, so absent and false look the same.
                if (value == "0") returnValue = false;
                else if (value == "1") returnValue = true;
                else
                {
                    try
                    {
                        returnValue = Boolean.Parse(value);
                    }
                    catch (Exception e)
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueBool",
                                     "Unable to parse '" + value + "' - Exception generated:");
                        Logs.Dbg.Indent();
                        Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlAttributeValueBool", e);
                        Logs.Dbg.UnIndent();
                    }
                }
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ELEMENT VALUE BOOL - Returns a boolean value from an XML node.
        /// </summary>
        /// <param name="xmlDocNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static bool GetXmlElementValueBool(XmlNode xmlDocNode, string xPath)
        {
            bool returnValue = false;
            string value = XmlDocumentHelper.GetXmlElementValueString(xmlDocNode, xPath);
            if (value != null)
            {
                // Same parsing rules as GetXmlAttributeValueBool.
                if (value == "0") returnValue = false;
                else if (value == "1") returnValue = true;
                else
                {
                    try
                    {
                        returnValue = Boolean.Parse(value);
                    }
                    catch (Exception e)
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElementValueBool",
                                     "Unable to parse '" + value + "' - Exception generated:");
                        Logs.Dbg.Indent();
                        Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlElementValueBool", e);
                        Logs.Dbg.UnIndent();
                    }
                }
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ELEMENT VALUE INT - Returns an integer from an XML node value.
        /// </summary>
        /// <param name="xmlDocNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static int GetXmlElementValueInt(XmlNode xmlDocNode, string xPath)
        {
            // -1 marks a missing or unparseable value, so a stored -1 cannot be told apart from a
            // failure. Parsing follows the current culture.
            int returnValue = -1;
            string value = XmlDocumentHelper.GetXmlElementValueString(xmlDocNode, xPath);
            if (value != null)
            {
                try
                {
                    returnValue = Int32.Parse(value);
                }
                catch (Exception e)
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElementValueInt",
                                 "Unable to parse '" + value + "' - Exception generated:");
                    Logs.Dbg.Indent();
                    Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlElementValueInt", e);
                    Logs.Dbg.UnIndent();
                }
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ELEMENT VALUE DATE TIME - Returns a DateTime from an XML node value.
        /// </summary>
        /// <param name="xmlDocNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static DateTime GetXmlElementValueDateTime(XmlNode xmlDocNode, string xPath)
        {
            // DateTime.MaxValue marks a missing or unparseable value. DateTime.Parse follows the
            // current culture, so the same text can read differently on other machines.
            DateTime returnValue = DateTime.MaxValue;
            string value = XmlDocumentHelper.GetXmlElementValueString(xmlDocNode, xPath);
            if (value != null)
            {
                try
                {
                    returnValue = DateTime.Parse(value);
                }
                catch (Exception e)
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElementValueDateTime",
                                 "Unable to parse '" + value + "' - Exception generated:");
                    Logs.Dbg.Indent();
                    Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlElementValueDateTime", e);
                    Logs.Dbg.UnIndent();
                }
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ATTRIBUTE VALUE DATE TIME - Returns a Date Time given an XmlNode, an XPath, and an attribute name.
        /// </summary>
        /// <param name="xmlDocNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static DateTime GetXmlAttributeValueDateTime(XmlNode xmlDocNode, string xPath, string attributeName)
        {
            // Same sentinel and culture rules as GetXmlElementValueDateTime.
            DateTime returnValue = DateTime.MaxValue;
            string value = XmlDocumentHelper.GetXmlAttributeValueString(xmlDocNode, xPath, attributeName);
            if (value != null)
            {
                try
                {
                    returnValue = DateTime.Parse(value);
                }
                catch (Exception e)
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueDateTime",
                                 "Unable to parse '" + value + "' - Exception generated:");
                    Logs.Dbg.Indent();
                    Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlAttributeValueDateTime", e);
                    Logs.Dbg.UnIndent();
                }
            }
            return returnValue;
        }
        

        /// <summary>
        /// GET XML ATTRIBUTE VALUE INT - Returns an integer from an attribute of a node given an XmlNode, XPath and attribute name.
        /// </summary>
        /// <param name="xmlDocNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static int GetXmlAttributeValueInt(XmlNode xmlDocNode, string xPath, string attributeName)
        {
            // Same -1 sentinel as GetXmlElementValueInt.
            int returnValue = -1;
            string value = XmlDocumentHelper.GetXmlAttributeValueString(xmlDocNode, xPath, attributeName);
            if (value != null)
            {
                try
                {
                    returnValue = Int32.Parse(value);
                }
                catch (Exception e)
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueInt",
                                 "Unable to parse '" + value + "' - Exception generated:");
                    Logs.Dbg.Indent();
                    Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlAttributeValueInt", e);
                    Logs.Dbg.UnIndent();
                }
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ATTRIBUTE VALUE STRINGS - Returns all attribs for an XML XPath given a node and an attribute name.
        /// </summary>
        /// <param name="xmlNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static string[] GetXmlAttributeValueStrings(XmlNode xmlNode, string xPath, string attributeName)
        {
            string[] returnValue = null;
            if (xmlNode != null)
            {
                if (!EmptyObject(attributeName))
                {
                    XmlAttribute[] foundAttributes = XmlDocumentHelper.GetXmlAttributes(xmlNode, xPath, attributeName);
                    if (foundAttributes != null)
                    {
                        int attributeCount = foundAttributes.Length;
                        for (int i = 0; i < attributeCount; i++)
                        {
                            XmlAttribute attribute = foundAttributes[i];
                            if (attribute != null)
                            {
                                returnValue = (string[]) ArrayHelper.Append(returnValue, attribute.Value, typeof (string));
                            }
                            else
                            {
                                Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueStrings", "No attribute at " + i);
                            }
                        }
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueStrings", "No attribute name provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueStrings", "No source node provided");
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ATTRIBUTES - Returns all XmlAttributes given a start node, an XPath and an attribute name
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static XmlAttribute[] GetXmlAttributes(XmlNode xmlNode, string xPath, string attributeName)
        {
            XmlAttribute[] returnValue = null;
            if (xmlNode != null)
            {
                if (!EmptyObject(attributeName))
                {
                    try
                    {
                        // Unlike GetXmlAttribute, an empty xPath does not fall back to the node
                        // itself, and the result stays null.
                        if (!EmptyObject(xPath))
                        {
                            XmlElement[] foundElements = XmlDocumentHelper.GetXmlElements(xmlNode, xPath);
                            if (foundElements != null)
                            {
                                int nodeCount = foundElements.Length;
                                for (int i = 0; i < nodeCount; i++)
                                {
                                    XmlElement element = foundElements[i];
                                    if (element != null)
                                    {
                                        XmlAttribute attribute = null;
                                        try
                                        {
                                            attribute = element.Attributes[attributeName];
                                        }
                                        catch(Exception e)
                                        {
                                            Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlAttributes", e);
                                        }
                                        // Elements lacking the attribute are skipped, so result
                                        // positions do not line up with the matched elements. With
                                        // no hits the result is null, not an empty array.
                                        if (attribute != null)
                                        {
                                            returnValue = (XmlAttribute[])ArrayHelper.Append(returnValue, attribute,
                                                                                             typeof (XmlAttribute));
                                        }
                                    }
                                    else
                                    {
                                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributes", "No element at " + i);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logs.Dbg.LogExceptionErrorAndRethrow("XmlDocumentHelper", "GetXmlAttributes", e);
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributes", "No attribute name provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributes", "No source XML node provided");
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ELEMENTS - Returns all XmlElements given a start node and an XPath
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static XmlElement[] GetXmlElements(XmlNode xmlNode, string xPath)
        {
            XmlElement[] returnValue = null;
            if (xmlNode != null)
            {
                if (!EmptyObject(xPath))
                {
                    try
                    {
                        XmlNodeList nodes = xmlNode.SelectNodes(xPath);
                        if (nodes != null)
                        {
                            int nodeCount = nodes.Count;
                            for (int i = 0; i < nodeCount; i++)
                            {
                                XmlNode node = nodes[i];
                                if (node != null)
                                {
                                    // Only element matches are kept; text, attribute and other
                                    // nodes are logged and skipped. The result is null rather than
                                    // an empty array when nothing qualifies.
                                    if (node is XmlElement)
                                    {
                                        XmlElement element = (XmlElement) node;
                                        returnValue = (XmlElement[]) ArrayHelper.Append(returnValue, element,
                                                                                        typeof (XmlElement));
                                    }
                                    else
                                    {
                                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElements", "The node at " + i +
                                                                                    " isn't an XmlElement, it's a(n) " +
                                                                                    ShortClassName(node) + " instead");
                                    }
                                }
                                else
                                {
                                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElements", "No node at " + i);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logs.Dbg.LogExceptionErrorAndRethrow("XmlDocumentHelper", "GetXmlElements", e);
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElements", "No XPath provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElements", "No source XML node provided");
            }
            return returnValue;
        }
        


        /// <summary>
        /// GET XML ATTRIBUTE VALUE INTS - Returns all attributes at XPath given a node and an attribute name.
        /// </summary>
        /// <param name="xmlNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static int[] GetXmlAttributeValueInts(XmlNode xmlNode, string xPath, string attributeName)
        {
            int[] returnValue = null;
            string[] strings = XmlDocumentHelper.GetXmlAttributeValueStrings(xmlNode, xPath, attributeName);
            if (strings != null)
            {
                int stringCount = strings.Length;
                for (int i = 0; i < stringCount; i++)
                {
                    string value = strings[i];
                    if (value != null)
                    {
                        // An unparseable value is still appended, as -1, so index i in the result
                        // matches the i-th attribute string.
                        int parsed = -1;
                        try
                        {
                            parsed = Int32.Parse(value);
                        }
                        catch (Exception e)
                        {
                            Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlAttributeValueInts", e);
                        }
                        returnValue = (int[]) ArrayHelper.Append(returnValue, parsed, typeof (int));
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueInts", "No string at " + i);
                    }
                }
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ATTRIBUTE VALUE DATE TIMES - Returns all attributes at XPath given a node and an attribute name.
        /// </summary>
        /// <param name="xmlNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static DateTime[] GetXmlAttributeValueDateTimes(XmlNode xmlNode, string xPath, string attributeName)
        {
            DateTime[] returnValue = null;
            string[] strings = XmlDocumentHelper.GetXmlAttributeValueStrings(xmlNode, xPath, attributeName);
            if (strings != null)
            {
                int stringCount = strings.Length;
                for (int i = 0; i < stringCount; i++)
                {
                    string value = strings[i];
                    if (value != null)
                    {
                        // An unparseable value is appended as DateTime.MaxValue, which keeps
                        // result positions aligned with the strings.
                        DateTime parsed = DateTime.MaxValue;
                        try
                        {
                            parsed = DateTime.Parse(value);
                        }
                        catch (Exception e)
                        {
                            Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlAttributeValueDateTimes", e);
                        }
                        returnValue = (DateTime[])ArrayHelper.Append(returnValue, parsed, typeof(DateTime));
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueDateTimes", "No string at " + i);
                    }
                }
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ATTRIBUTE VALUE BOOLS - Gets all matching bool values given an XML node, an XPath and an attribute name.
        /// </summary>
        /// <param name="xmlNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public static bool[] GetXmlAttributeValueBools(XmlNode xmlNode, string xPath, string attributeName)
        {
            bool[] returnValue = null;
            string[] strings = XmlDocumentHelper.GetXmlAttributeValueStrings(xmlNode, xPath, attributeName);
            if (strings != null)
            {
                int stringCount = strings.Length;
                for (int i = 0; i < stringCount; i++)
                {
                    string s = strings[i];
                    if (s != null)
                    {
                        bool value = false;
                        try
                        {
                            // "1" is true and "0" is false without calling Boolean.Parse. A parse
                            // failure appends false, so positions stay aligned.
                            value = (s == "1") || (s != "0" && Boolean.Parse(s));
                        }
                        catch (Exception e)
                        {
                            Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlAttributeValueBools", e);
                        }
                        returnValue = (bool[])ArrayHelper.Append(returnValue, value, typeof(bool));
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlAttributeValueBools", "No string at " + i);
                    }
                }
            }
            return returnValue;
        }



        /// <summary>
        /// GET XML ELEMENT VALUE STRINGS - Gets all strings given a XMLNode and an XPath
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static string[] GetXmlElementValueStrings(XmlNode xmlNode, string xPath)
        {
            string[] returnValue = null;
            if (xmlNode != null)
            {
                // InnerText joins all descendant text, so an element with children yields their
                // combined text.
                XmlElement[] elements = XmlDocumentHelper.GetXmlElements(xmlNode, xPath);
                if (elements != null)
                {
                    int nodeCount = elements.Length;
                    for (int i = 0; i < nodeCount; i++)
                    {
                        XmlElement element = elements[i];
                        if (element != null)
                        {
                            returnValue = (string[])ArrayHelper.Append(returnValue, element.InnerText, typeof(string));
                        }
                        else
                        {
                            Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElementValueStrings", "No element at " + i);
                        }
                    }
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElementValueStrings", "No source node provided");
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ELEMENT VALUE INTS - Gets all matching int values given an XML node and an XPath.
        /// </summary>
        /// <param name="xmlNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static int[] GetXmlElementValueInts(XmlNode xmlNode, string xPath)
        {
            int[] returnValue = null;
            string[] strings = XmlDocumentHelper.GetXmlElementValueStrings(xmlNode, xPath);
            if (strings != null)
            {
                int stringCount = strings.Length;
                for (int i = 0; i < stringCount; i++)
                {
                    string value = strings[i];
                    if (value != null)
                    {
                        // Unparseable values become -1 but are still appended, keeping positions
                        // aligned with the matched elements.
                        int parsed = -1;
                        try
                        {
                            parsed = Int32.Parse(value);
                        }
                        catch (Exception e)
                        {
                            Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlElementValueInts", e);
                        }
                        returnValue = (int[])ArrayHelper.Append(returnValue, parsed, typeof(int));
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElementValueInts", "No string at " + i);
                    }
                }
            }
            return returnValue;
        }


        /// <summary>
        /// GET XML ELEMENT VALUE DATE TIMES - Gets all matching DateTime values given an XML node and an XPath.
        /// </summary>
        /// <param name="xmlNode">The XML document node.</param>
        /// <param name="xPath">The X path.</param>
        /// <returns></returns>
        public static DateTime[] GetXmlElementValueDateTimes(XmlNode xmlNode, string xPath)
        {
            DateTime[] returnValue = null;
            string[] strings = XmlDocumentHelper.GetXmlElementValueStrings(xmlNode, xPath);
            if (strings != null)
            {
                int stringCount = strings.Length;
                for (int i = 0; i < stringCount; i++)
                {
                    string value = strings[i];
                    if (value != null)
                    {
                        // Unparseable values become DateTime.MaxValue but are still appended.
                        DateTime parsed = DateTime.MaxValue;
                        try
                        {
                            parsed = DateTime.Parse(value);
                        }
                        catch (Exception e)
                        {
                            Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlElementValueDateTimes", e);
                        }
                        returnValue = (DateTime[])ArrayHelper.Append(returnValue, parsed, typeof(DateTime));
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElementValueDateTimes", "No string at " + i);
                    }
                }
            }
            return returnValue;
        }

        public static bool[] GetXmlElementValueBools(XmlNode xmlNode, string xPath)
        {
            bool[] returnValue = null;
            string[] strings = XmlDocumentHelper.GetXmlElementValueStrings(xmlNode, xPath);
            if (strings != null)
            {
                int stringCount = strings.Length;
                for (int i = 0; i < stringCount; i++)
                {
                    string s = strings[i];
                    if (s != null)
                    {
                        bool value = false;
                        try
                        {
                            // Same "1"/"0" handling as GetXmlAttributeValueBools; a failure
                            // appends false.
                            value = (s == "1") || (s != "0" && Boolean.Parse(s));
                        }
                        catch (Exception e)
                        {
                            Logs.Dbg.LogExceptionError("XmlDocumentHelper", "GetXmlElementValueBools", e);
                        }
                        returnValue = (bool[])ArrayHelper.Append(returnValue, value, typeof(bool));
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "GetXmlElementValueBools", "No string at " + i);
                    }
                }
            }
            return returnValue;
        }


        /// <summary>
        /// WRITE ENCRYPTED XML FILE - Writes an XML document to disk as an encrypted file (the XmlDocument itself is
        /// encrypted - it is not merely an xml document with encrypted contents).
        /// </summary>
        /// <param name="fullPath">The full path - passed in as a URI (with or without the file:// prefix).</param>
        /// <param name="doc">The doc.</param>
        /// <param name="password">The password.</param>
        public static void WriteEncryptedXmlFile(Uri fullPath, XmlDocument doc, string password)
        {
            // Checks run in the order password, document, path. The first missing one is logged
            // and nothing is written.
            if (!HelperClassBase.EmptyObject(password))
            {
                if (doc != null)
                {
                    if (fullPath != null)
                    {
                        // OuterXml is the whole document as one string, including the XML
                        // declaration when there is one.
                        string outerXML = doc.OuterXml;
                        EncryptionHelper.WriteEncryptedFile(fullPath, outerXML, password);
                    }
                    else
                    {
                        Logs.Dbg.Log("XmlDocumentHelper", "WriteEncryptedXmlFile", "No file/path provided");
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "WriteEncryptedXmlFile", "No XML document provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "WriteEncryptedXmlFile", "No password provided");
            }
        }

        /// <summary>
        /// READ ENCRYPTED XML FILE - Reads an encrypted xml file (the XmlDocument itself is encrypted - it is not merely
        /// an xml document with encrypted contents), decrypts it and loads it as an XmlDocument.
        /// </summary>
        /// <param name="fullPath">The full path - passed in as a URI (with or without the file:// prefix).</param>
        /// <param name="password">The password.</param>
        public static XmlDocument ReadEncryptedXmlFile(Uri fullPath, string password)
        {
            XmlDocument returnValue = null;
            if (!HelperClassBase.EmptyObject(password))
            {
                if (fullPath != null)
                {
                    try
                    {
                        string str = EncryptionHelper.ReadEncryptedFile(fullPath, password);
                        // The document exists before LoadXml runs, so text that decrypts but does
                        // not parse yields this empty document rather than null. A failure inside
                        // ReadEncryptedFile leaves the result null.
                        returnValue = new XmlDocument();
                        // As elsewhere, a null resolver keeps loading from reaching external
                        // resources.
                        returnValue.XmlResolver = null;
                        returnValue.LoadXml(str);
                    }
                    catch (Exception e)
                    {
                        Logs.Dbg.LogExceptionError("XmlDocumentHelper", "ReadEncryptedXmlFile", e);
                    }
                }
                else
                {
                    Logs.Dbg.Log("XmlDocumentHelper", "WriteEncryptedXmlFile", "No file/path provided");
                }
            }
            else
            {
                Logs.Dbg.Log("XmlDocumentHelper", "WriteEncryptedXmlFile", "No password provided");
            }
            return returnValue;
        }

    }
}
