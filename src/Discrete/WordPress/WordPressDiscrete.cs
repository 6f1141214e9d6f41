/*
 * Binds CmsType.WordPress to its own page importer, menu parser and HTML parser. It claims a page
 * only when CmsTypeDetector reports that type for the page's markup. Each Create method builds a
 * new instance on every call.
 */
using MireTix.Discrete.General;
using MireTix.Discrete.WordPress.HtmlParser;
using MireTix.Discrete.WordPress.Importer;
using MireTix.Discrete.WordPress.MenuParser;
using MireTix.Importer.Base;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Html;
using MireTix.Parser.Menu;
using MireTix.Results;
using ObriZo.ContentDetectionShared;

namespace MireTix.Discrete.WordPress
{
    internal sealed class WordPressDiscrete : GeneralDiscrete
    {
        public WordPressDiscrete(HtmlImportConfiguration importConfiguration)
            : base(importConfiguration)
        { }

        public override bool IsSuitableForHtml(string htmlContent)
        {
            return CmsTypeDetector.Detect(htmlContent) == CmsType.WordPress;
        }

        public override CmsType CmsType
        {
            get { return CmsType.WordPress; }
        }

        public override PageImporterBase CreateImporter(ImportedPage page)
        {
            return new WordPressPageImporter(page);
        }

        public override MenuParserBase CreateMenuParser()
        {
            return new WordPressMenuParser(ImportConfiguration, this);
        }

        public override HtmlParserBase CreateHtmlParser()
        {
            return new WordPressHtmlParser();
        }

        /// <summary>
        /// Accepts every link whatever its URI or type, so ResourceParser keeps every local link it
        /// finds and, when asked, every http or https link.
        /// </summary>
        public override bool WantFollowUri(System.Uri absoluteUri, UriType linkType)
        {
            return true;
        }
    }
}
