/*
 * Splits Jimdo content into articles by module divs: each div whose id matches cc-m- and a digit
 * becomes one article of its children, then DoCombineHeadlineAndContent runs.
 */
using System.Xml;
using MireTix.Discrete.General.Importer;
using MireTix.Helper.Xslt;
using MireTix.Importer.Base;

namespace MireTix.Discrete.Jimdo.Importer
{
	internal sealed class JimdoFlatArticleSplitter : GeneralFlatArticleSplitter
	{
		public JimdoFlatArticleSplitter(XmlDocument doc)
			: base(doc)
		{
		}

		public override XmlArticleCollection Split(XmlNode contentNode)
		{
			return doRawSplitting(contentNode).DoCombineHeadlineAndContent();
		}

		private static XmlArticleCollection doRawSplitting(XmlNode contentNode)
		{
			XmlArticleCollection xac = new XmlArticleCollection();
			XmlNodeList detected = contentNode.SelectNodes(".//div[z:is-regex-match(@id, 'cc-m-\\d')]", XPathHelper.GetCommonFunctionsContext());
			if (detected != null)
			{
				foreach (XmlNode n in detected)
				{
					// Module divs without children are skipped, so no empty articles appear.
					if (n.ChildNodes.Count > 0)
					{
						xac.Add(new XmlArticle(n.ChildNodes));
					}
				}
			}
			return xac;
		}
	}
}
