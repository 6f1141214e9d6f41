/*
 * Typo3 page importer that keeps GeneralPageImporter's flow but supplies a Typo3ArticleImporter
 * for the page and a Typo3ContentNodeDetector built on the page's Doc.
 */
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Discrete.General.Importer;

namespace MireTix.Discrete.Typo3.Importer
{
	sealed class Typo3PageImporter : GeneralPageImporter
	{
		public Typo3PageImporter(ImportedPage page)
			: base(page)
		{
		}


		protected override ArticleImporterBase GetArticleImporter()
		{
			return new Typo3ArticleImporter(Page);
		}


		protected override ContentNodeDetectorBase GetContentNodeDetector()
		{
			return new Typo3ContentNodeDetector(Doc);
		}
	}
}
