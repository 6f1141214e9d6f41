/*
 * Adds Contao-specific behaviour to the import. It claims a page only when CmsTypeDetector reports
 * Contao, and then supplies the Contao page importer, menu parser and HTML parser. It derives from
 * GeneralDiscrete, so anything not overridden falls back to the generic implementation.
 */
using System;
using MireTix.Discrete.Base;
using MireTix.Discrete.Contao.Importer;
using MireTix.Discrete.Contao.HtmlParser;
using MireTix.Discrete.Contao.MenuParser;
using MireTix.Discrete.General;
using MireTix.Importer.Base;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Html;
using MireTix.Parser.Menu;
using MireTix.Results;
using ObriZo.ContentDetectionShared;

namespace MireTix.Discrete.Contao
{
	internal sealed class ContaoDiscrete : GeneralDiscrete
	{
		public ContaoDiscrete(HtmlImportConfiguration importConfiguration)
			: base(importConfiguration)
		{

		}

        public override bool IsSuitableForHtml(string htmlContent)
        {
            // Contao is tested first in each detector pass, so a page with any Contao marker is
            // reported as Contao even if it also matches later CMS checks.
            return CmsTypeDetector.Detect(htmlContent) == CmsType.Contao;
        }

		public override CmsType CmsType
		{
			get { return CmsType.Contao; }
		}

        /// <summary>
        /// Erstellt defaultmässig eine Instanz des Page-ImportersBase.
        /// </summary>
        /// <param name="page">Diese Parameter dürfen im Aufruf NICHT Null sein.</param>
        public override PageImporterBase CreateImporter(ImportedPage page)
        {
            return new ContaoPageImporter(page);
        }
		
		public override MenuParserBase CreateMenuParser()
		{
			return new ContaoMenuParser(this.ImportConfiguration, this);
		}

        public override MireTix.Parser.Html.HtmlParserBase CreateHtmlParser()
        {
            return new ContaoHtmlParser();
        }

		public override bool WantFollowUri(System.Uri absoluteUri, UriType linkType)
		{
			// No link is filtered out: every URI and link type is accepted for crawling.
			return true;
		}
	}
}
