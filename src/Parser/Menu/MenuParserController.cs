/*
 * Reads the index page, lets its markup choose the discrete, and parses the menu with that
 * discrete's parsers.
 */
using MireTix.Discrete.Base;
using MireTix.Helper;
using MireTix.Main;
using MireTix.Parser.Html;

namespace MireTix.Parser.Menu
{
    /// <summary>
    /// Reads the site's menu from the index page through the discrete's parsers.
    /// </summary>
    internal static class MenuParserController
    {
        public static Results.Menu ParseMenu(HtmlImportResult result, UriResourceInformation index)
        {
            // The same preprocessed text feeds both the discrete choice and the document build, so
            // both see identical markup.
            string content = HtmlParserBase.ParseInput(StringFromFileReader.ReadAllText(index.AbsoluteUri.LocalPath));
            DiscreteBase discrete = DiscreteFactory.CreateDiscrete(result.ImportConfiguration, content);
            var doc = discrete.CreateHtmlParser().CreateDocument(content);
            return discrete.CreateMenuParser().ParseFromPage(index, doc);
        }
    }
}
