/*
 * Finds Jimdo content: the first div with id content_area, else the general "content" lookup, else
 * base detection; footer and share-button blocks are removed from the chosen node before the base
 * cleanup.
 */
using System.Xml;
using MireTix.Discrete.General.Importer;
using MireTix.Helper.Xml;
using MireTix.Helper.Xslt;

namespace MireTix.Discrete.Jimdo.Importer
{
	internal class JimdoContentNodeDetector : GeneralContentNodeDetector
	{
		public JimdoContentNodeDetector(XmlDocument doc)
			: base(doc)
		{
		}

		public override XmlNode Detect()
		{
			XmlNode mainContentNode = Doc.SelectSingleNode(".//div[@id='content_area']");
			if (mainContentNode != null)
			{
				return RemoveNonContentStuff(mainContentNode);
			}
			return base.Detect();
		}

		protected override XmlNode RemoveNonContentStuff(XmlNode node)
		{
			if (node != null)
			{
				node.SelectNodes(".//*[@id='footer']").RemoveAll();
				// z:contains-ci is a custom XPath function that only resolves through the common
				// functions context.
				node.SelectNodes(
					".//div[z:contains-ci(@class,'sharebuttons')]",
					XPathHelper.GetCommonFunctionsContext()).RemoveAll();
			}
			return base.RemoveNonContentStuff(node);
		}
	}
}
