using System.Xml;
using System.Linq;
using System.Collections.Generic;
using MireTix.Helper.Xml;

namespace MireTix.Importer.Base
{
	internal abstract class ContentNodeDetectorBase
	{
		protected XmlDocument Doc { get; private set; }

		protected ContentNodeDetectorBase(XmlDocument doc)
		{
			Doc = doc;
		}

		public virtual XmlNode Detect()
		{
			XmlNode contentNode = detectContentNodeInBlockElement();
			if (contentNode == null)
			{
				contentNode = Doc.SelectSingleNode("//body");
				return RemoveNonContentStuff(contentNode);
			}
			return RemoveNonContentStuff(contentNode);
		}

		protected virtual XmlNode RemoveNonContentStuff(XmlNode node)
		{
			if( node == null )
			{
				return null;
			}

			return node;
		}

		private XmlNode detectContentNodeInBlockElement()
		{
			// get node of type h2-h6, from which we can detect our content-node
			XmlNode headlineNode = Doc.SelectSingleNode(".//h2 | .//h3 | .//h4 | .//h5 | .//h6");
			if (headlineNode == null)
			{
				headlineNode = Doc.SelectSingleNode(".//h1");
				if (headlineNode == null)
				{
					return null;
				}
			}

			XmlNode blockNode = headlineNode.ParentNode;
			while (blockNode != null && !blockNode.IsBlockElement())
			{
				blockNode = blockNode.ParentNode;
			}
			if (blockNode == null || (!blockNode.IsBlockElement()))
			{
				return null;
			}

			/* special handling for table elements ... 
			 * clone table is converted to div 
			 * all data cells is moved to this div */
			if (blockNode.IsName("table"))
			{
				XmlElement theDiv = Doc.CreateElement("div");
				XmlNodeList dataElementsList = blockNode.SelectNodes(".//th | .//td");
				if (dataElementsList != null && dataElementsList.Count > 0)
				{
					List<XmlNode> movingChilds = new List<XmlNode>();
					List<XmlNode> oldElementList = new List<XmlNode>();

					// collect all elements
					foreach (XmlNode dataCell in dataElementsList)
					{
						movingChilds.AddRange(dataCell.ChildNodes.Cast<XmlNode>());
						oldElementList.Add(dataCell);
					}

					// move the elements
					foreach (XmlNode tc in movingChilds)
					{
						XmlNode par = tc.ParentNode;
						if (par != null)
						{
							par.RemoveChild(tc);
						}
						if (!tc.IsNodeEmptyIncludingChilds())
						{
							theDiv.AppendChild(tc);
						}
					}

					// remove the old elements from the table-element
					foreach (XmlNode oldEl in oldElementList)
					{
						XmlNode par = oldEl.ParentNode;
						if (par != null)
						{
							par.RemoveChild(oldEl);
						}
					}
				}

				// set the new div instead of the table ...
				blockNode = theDiv;
			}

			return blockNode;
		}

	}
}
