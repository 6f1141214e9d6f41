/*
 * Plugs the WordPress article importer and content node detector into the general page import, and
 * finds articles by first running WordPressNestedArticleSplitter on the detected content node.
 */
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Discrete.General.Importer;

namespace MireTix.Discrete.WordPress.Importer
{
	sealed class WordPressPageImporter : GeneralPageImporter
	{
		public WordPressPageImporter(ImportedPage page)
			: base(page)
		{
		}


		protected override ArticleImporterBase GetArticleImporter()
		{
			return new WordPressArticleImporter(Page);
		}


		protected override ContentNodeDetectorBase GetContentNodeDetector()
		{
			return new WordPressContentNodeDetector(Doc);
		}


		protected override XmlArticleCollection DetectArticles()
		{
			var contentNode = GetContentNodeDetector().Detect();

			var articles = new WordPressNestedArticleSplitter(Doc).Split(contentNode);
			// Only an empty split result leads to the inherited detection; any nonzero count is
			// kept as found.
			if (articles.Count <= 0)
			{
				// apply default detection logic
				articles = base.DetectArticles();
			}

			return articles;
		}
	}
}
