/*
 * Plugs Contao parts into the general page import by supplying a Contao article importer for the
 * page and a Contao content detector over its document.
 */
using MireTix.Discrete.General.Importer;
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Helper.Xml;
using MireTix.Helper.Xslt;

namespace MireTix.Discrete.Contao.Importer
{
	internal sealed class ContaoPageImporter : GeneralPageImporter
	{
		public ContaoPageImporter(ImportedPage page)
			: base(page)
		{
		}

		protected override ArticleImporterBase GetArticleImporter()
		{
			return new ContaoArticleImporter(Page);
		}

		protected override ContentNodeDetectorBase GetContentNodeDetector()
		{
			return new ContaoContentNodeDetector(Doc);
		}
	}
}
