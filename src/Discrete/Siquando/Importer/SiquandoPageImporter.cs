/*
 * Imports a Siquando page. DetectArticles strips breadcrumbs and more elements from the whole
 * document, locates the content area and splits it with SiquandoRawArticleSplitter. If that yields
 * no article, the body's children become one article.
 */
using MireTix.Importer.Base;
using MireTix.Results;
using System.Xml;
using MireTix.Helper.Xml;
using MireTix.Helper.Xslt;

namespace MireTix.Discrete.Siquando.Importer
{
	internal class SiquandoPageImporter : PageImporterBase
	{
		public SiquandoPageImporter(ImportedPage page)
			: base(page)
		{
		}

		protected override ArticleImporterBase GetArticleImporter()
		{
			return new SiquandoArticleImporter(Page);
		}

		protected override ContentNodeDetectorBase GetContentNodeDetector()
		{
			return new SiquandoContentNodeDetector(Doc);
		}

		protected override XmlArticleCollection DetectArticles()
		{
			XmlArticleCollection articles = new XmlArticleCollection();

			// Cleaning runs on the whole document before detection, so removed elements can't
			// reach any article.
			CleanHtml(Doc);

			// A detector is built here directly, so overriding GetContentNodeDetector does not
			// change this path.
			XmlNode articleContainerNode = new SiquandoContentNodeDetector(Doc).Detect();
			if (articleContainerNode != null)
			{
				articles = new SiquandoRawArticleSplitter(Doc).Split(articleContainerNode);
			}

			// Covers both a missing content area and a split that found nothing.
			if (articles.Count <= 0)
			{
				// last thing for reading: just take the body node ...
				XmlNode body = Doc.SelectSingleNode("//body");
				if (body != null)
				{
					articles.Add(new XmlArticle(body.ChildNodes));
				}
			}

			return articles;
		}

		public override void CleanHtml(XmlNode contentNode)
		{
			if (contentNode != null)
			{
				contentNode.SelectNodes(".//*[@id='breadcrumbs' or @class='breadcrumbs']").RemoveAll();
				contentNode.SelectNodes(".//*[@id='more' or @class='more']").RemoveAll();
			}

			base.CleanHtml(contentNode);
		}
	}
}
