/*
 * Drupal page importer that keeps GeneralPageImporter's whole flow and only swaps in a
 * DrupalArticleImporter built on the same page.
 */
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Discrete.General.Importer;

namespace MireTix.Discrete.Drupal.Importer
{
	sealed class DrupalPageImporter : GeneralPageImporter
	{
		public DrupalPageImporter(ImportedPage page)
			: base(page)
		{
		}


		protected override ArticleImporterBase GetArticleImporter()
		{
			return new DrupalArticleImporter(Page);
		}
	}
}
