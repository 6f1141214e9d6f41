/*
 * WebToDate page importer that keeps GeneralPageImporter's flow but supplies a WebToDate article
 * importer for the page and a WebToDateContentNodeDetector built on the page's Doc.
 */
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Discrete.General.Importer;

namespace MireTix.Discrete.WebToDate.Importer
{
	sealed class WebToDatePageImporter : GeneralPageImporter
	{
		public WebToDatePageImporter(ImportedPage page)
			: base(page)
		{
		}


		protected override ArticleImporterBase GetArticleImporter()
		{
			return new WebToDateArticleImporter(Page);
		}


		protected override ContentNodeDetectorBase GetContentNodeDetector()
		{
			return new WebToDateContentNodeDetector(Doc);
		}
	}
}
