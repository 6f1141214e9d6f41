/*
 * Splits a content node into flat articles. Split clones the node, finds the block parents of its
 * headlines, walks their children in order and opens a new article at each headline, div or p. The
 * raw articles are then passed to DoCombineHeadlineAndContent. A null content node yields an empty
 * collection.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using MireTix.Helper.Xml;
using MireTix.Importer.Base;

namespace MireTix.Discrete.General.Importer
{
	internal class GeneralFlatArticleSplitter
	{
		private readonly XmlDocument _doc;

		[DebuggerStepThrough]
		public GeneralFlatArticleSplitter(XmlDocument doc)
		{
			_doc = doc;
		}

		public virtual XmlArticleCollection Split(XmlNode contentNode)
		{
			if (contentNode == null)
			{
				return new XmlArticleCollection();
			}

			return doFirstRawSplitting(contentNode).DoCombineHeadlineAndContent();
		}

		#region split into articles

		private static XmlArticleCollection doFirstRawSplitting(XmlNode contentNode)
		{
			XmlArticleCollection xac = new XmlArticleCollection();
			if (contentNode != null)
			{
				// clone node to avoid modification of parent document
				XmlNode contentNodeClone = contentNode.CloneNode(true);

				// Without block parents around headlines, the clone's own children are split
				// instead.
				XmlNode[] detectedParents = doDetectHeadlineParents(contentNodeClone);
				if (detectedParents == null)
				{
					detectedParents = new[] { contentNodeClone };
				}

				XmlArticle currentArticle = null;

				foreach (XmlNode detectedParent in detectedParents)
				{
					foreach (XmlNode currentNode in detectedParent.ChildNodes)
					{
						bool newArticle;
						// Each h1–h6, div or p starts a new article, and other nodes join the open
						// one; children h2, text, p, span give [h2, text] and [p, span].
						switch (currentNode.Name.ToLowerInvariant())
						{
							case "h1":
							case "h2":
							case "h3":
							case "h4":
							case "h5":
							case "h6":
								newArticle = true;
								break;
							case "div":
							case "p":
								newArticle = true;
								break;
							default:
								newArticle = false;
								break;
						}

						// currentArticle carries over between parents, so leading inline nodes of
						// the next parent join the last article of the previous one.
						if (newArticle && currentArticle != null)
						{
							xac.Add(currentArticle);
							currentArticle = null;
						}
						if (currentArticle == null)
						{
							currentArticle = new XmlArticle();
						}

						currentArticle.ArticleNodes.Add(currentNode);
					}
				}

				if (currentArticle != null)
				{
					xac.Add(currentArticle);
					currentArticle = null;
				}
			}
			return xac;
		}

		private static XmlNode[] doDetectHeadlineParents(XmlNode contentNode)
		{
			// h2–h6 are preferred; h1 is used only when none of those exist.
			XmlNodeList detected = contentNode.SelectNodes(".//h2 | .//h3 | .//h4 | .//h5 | .//h6");
			if (detected == null || detected.Count <= 0)
			{
				detected = contentNode.SelectNodes(".//h1");
				if (detected == null)
				{
					return null;
				}
			}
			List<XmlNode> nodes = new List<XmlNode>();
			foreach (XmlNode head in detected)
			{
				XmlNode blockParentNode = head.GetBlockParentNode();
				// Several headlines in one block give that block only once, so its children aren't
				// split twice.
				if (blockParentNode != null && !nodes.Contains(blockParentNode))
				{
					nodes.Add(blockParentNode);
				}
			}
			if (nodes.Count > 0)
			{
				return nodes.ToArray();
			}

			return null;
		}

		#endregion
	}
}
