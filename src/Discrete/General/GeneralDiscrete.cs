/*
 * Fallback discrete for pages where no specific CMS matches: it accepts any HTML, reports
 * CmsType.Unknown and supplies the generic importer and parsers. The CMS-specific discretes derive
 * from it and override detection and the factory methods they need.
 */
using System;
using MireTix.Discrete.Base;
using MireTix.Discrete.General.Importer;
using MireTix.Discrete.General.HtmlParser;
using MireTix.Discrete.General.MenuParser;
using MireTix.Importer.Base;
using MireTix.Main;
using MireTix.Parser.Html;
using MireTix.Parser.Menu;
using MireTix.Results;
using ObriZo.ContentDetectionShared;
using MireTix.Parser;

namespace MireTix.Discrete.General
{
    internal class GeneralDiscrete : DiscreteBase
	{
        public GeneralDiscrete(HtmlImportConfiguration importConfiguration)
			: base(importConfiguration)
		{
		}

        public override bool IsSuitableForHtml(string htmlContent)
        {
            // Accepting every page makes this the catch-all entry at the end of the factory's
            // candidate list, so the factory's loop finds at least this one.
            return true;
        }

        public override CmsType CmsType
        {
            // Unknown makes the factory count each pick of this object and cache it only once more
            // than 50 such picks have happened.
            get { return CmsType.Unknown; }
        }

        /// <summary>
        /// Erstellt eine Instanz des HTML-Importers.
        /// </summary>
        public override PageImporterBase CreateImporter(ImportedPage page)
        {
            return new GeneralPageImporter(page);
        }
		
		/// <summary>
		/// Erstellt eine Instanz des Menü-Parsers für das jeweilige CMS.
		/// </summary>
        public override MenuParserBase CreateMenuParser()
        {
            return new GeneralMenuParser(this.ImportConfiguration, this);
        }

        /// <summary>
        /// Erstellt eine Instanz des HTML-Parsers für das jeweilige CMS.
        /// </summary>
        public override HtmlParserBase CreateHtmlParser()
        {
            return new GeneralHtmlParser();
        }

        public override bool WantFollowUri(Uri absoluteUri, UriType linkType)
        {
            return true;
        }
    }
}
