/*
 * Joomla page importer that keeps GeneralPageImporter's flow but supplies a JoomlaArticleImporter
 * for the page and a JoomlaContentNodeDetector built on the page's Doc.
 */
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Discrete.General.Importer;

namespace MireTix.Discrete.Joomla.Importer
{
	sealed class JoomlaPageImporter : GeneralPageImporter
	{
		public JoomlaPageImporter(ImportedPage page)
			: base(page)
		{
		}


		protected override ArticleImporterBase GetArticleImporter()
		{
			return new JoomlaArticleImporter(Page);
		}


		protected override ContentNodeDetectorBase GetContentNodeDetector()
		{
			return new JoomlaContentNodeDetector(Doc);
		}
	}
}
