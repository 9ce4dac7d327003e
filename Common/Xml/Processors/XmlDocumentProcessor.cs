/*
 * Applies a configurable chain of element processors to the root element of an XML document.
 * Process(XmlDocument) clones the input and hands the clone's root to Process(XmlElement), so the
 * caller's document is not passed to the processors. It returns the clone only when the chain
 * succeeds, and otherwise returns null. The processor array can be set, appended to or cleared
 * between runs.
 */
using System.Xml;
using Common.Logging.Logs;
using Common.Util;

namespace Common.Xml.Processors
{
	/// <summary>
	/// This class processes the XML document given to it by performing a pluggable set of
	/// actions upon its root element.
	/// </summary>
	public class XmlDocumentProcessor : XmlProcessorBase
	{
		//
		// Constants

		private const string DESC = "XML Document Processor" ;

		// 
		// Members

		XmlElementProcessorBase[] m_elementProcessors ;

		//
		// Constructors

		public XmlDocumentProcessor()
		{
		}

		public XmlDocumentProcessor(XmlElementProcessorBase[] elementProcessors)
		{
			m_elementProcessors = elementProcessors ;
		}

		//
		// Accessors

		public void Add(XmlElementProcessorBase[] elementProcessors)
		{
			// Appends to the current array through ArrayHelper.Append, while Set replaces the
			// array and ClearElementProcessors empties it.
			m_elementProcessors = (XmlElementProcessorBase[]) ArrayHelper.Append( m_elementProcessors, elementProcessors, typeof(XmlElementProcessorBase) ) ;
		}

		public void Set(XmlElementProcessorBase[] elementProcessors)
		{
			m_elementProcessors = elementProcessors ;
		}

		public void ClearElementProcessors()
		{
			m_elementProcessors = null ;
		}
		//
		// Others

		public virtual XmlDocument Process(XmlDocument doc)
		{
			XmlDocument rc = null ;

			Dbg.Log(doc, this, "Process", "No document provided") ;

			if (doc != null)
			{
				// We will only function on a copy of the document we are given
				XmlDocument copiedDocument = (XmlDocument) doc.Clone() ;

				Dbg.Log(copiedDocument, this, "Process", "Failed to clone document") ;

				if (copiedDocument != null)
				{
					XmlElement rootElement = copiedDocument.DocumentElement ;

					Dbg.Log(rootElement, this, "Process", "No document element found") ;

					if (rootElement != null)
					{
						bool success = Process( rootElement ) ;

						if (success)
						{
							// A failed chain returns null, discarding the partly processed clone.
							rc = copiedDocument ;
						}
					}
				}
			}

			return rc ;
		}

		public virtual bool Process(XmlElement element)
		{
			bool rc = false ;

			Dbg.Log(element, this, "Process", "No element provided") ;

			if (element != null)
			{
				// Defaults to true, so an element with no processors configured counts as success.
				rc = true ;

				if ( ! HelperClassBase.EmptyArray( m_elementProcessors ) )
				{
					for (int i = 0, n = m_elementProcessors.Length; i < n; i++) 
					{
						XmlElementProcessorBase processor = m_elementProcessors[i] ;

						Dbg.Log(processor, this, "Process", "No processor at " + i) ;

						if (processor != null)
						{
							// The element is passed by ref, so a processor may replace it and
							// later processors see the replacement; null entries are skipped, and
							// the first false result stops the chain and is returned.
							rc = processor.Process(this, ref element) ;

							if ( ! rc )
							{
								break ;
							}
						}
					}
				}
			}

			return rc ;
		}

		public override string GetDescription()
		{
			return DESC ;
		}
	}
}
