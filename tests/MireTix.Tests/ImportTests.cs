/*
 * Tests the import end to end against small saved sites under Sites next to the test binaries. It
 * also tests pieces the import relies on: link extraction, resource de-duplication, outer XML,
 * XPath helper functions and CMS detection. SiteBuilderTests reuses SitePath and Import. The
 * General site holds an index page with two child pages, an image, a PDF and a two-level menu.
 * Several tests assert exact counts and orders from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using MireTix.Discrete.General;
using MireTix.Discrete.WebToDate;
using MireTix.Helper.Xml;
using MireTix.Helper.Xslt;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;
using ObriZo.ContentDetectionShared;
using Xunit;

namespace MireTix.Tests
{
    public class ImportTests
    {
        internal static string SitePath(string site)
        {
            return Path.Combine(AppContext.BaseDirectory, "Sites", site);
        }

        internal static HtmlImportResult Import(string site)
        {
            return new Htmlmporter(new HtmlImportConfiguration { SourceFolderPath = SitePath(site) }).Import();
        }

        [Fact]
        public void ImportBuildsPageTreeMenuArticlesAndResources()
        {
            var result = Import("General");

            var index = Assert.Single(result.RootPages);
            Assert.Equal("Home", index.Title);
            Assert.Equal("The example site", index.Description);
            Assert.Equal("example, site", index.Keywords);
            Assert.Equal("Handmade", index.Generator);
            Assert.Equal(new[] { "about.html", "team.html" }, index.ChildPages.Select(p => p.FileName));
            // Three pages in all, although about.html is linked from two places.
            Assert.Equal(3, result.AllPages.Count);

            // about.html is reached as "about.html" and, from the team page, as "../about.html".
            var about = index.ChildPages[0];
            // Finding the second spelling on the same page object shows that both links were
            // merged into one page rather than imported twice.
            Assert.Contains(about.VirtualUris, u => u.OriginalUrl == "../about.html");

            Assert.Equal(new[] { "logo.png:Image", "prices.pdf:File" },
                result.AllResources.Select(r => r.FileName + ":" + r.Type));

            Assert.Equal(new[] { "Welcome", "Downloads" }, index.Articles.Select(a => a.Heading));
            var welcome = index.Articles[0];
            Assert.Contains("Hello, see", welcome.HtmlContent);
            // onclick attributes do not survive into article HTML.
            Assert.DoesNotContain("onclick", welcome.HtmlContent);
            Assert.Equal("logo.png", Assert.Single(welcome.LinkedRessources).FileName);
            Assert.Empty(welcome.LinkedOthers);
            Assert.Same(about, Assert.Single(welcome.LinkedPages));
            Assert.Equal("prices.pdf", Assert.Single(index.Articles[1].LinkedRessources).FileName);

            Assert.Equal(new[] { "Home", "About" }, result.Menu.RootItems.Select(i => i.Link.LinkText));
            var team = Assert.Single(result.Menu.RootItems[1].ChildItems);
            Assert.Equal("Team", team.Link.LinkText);
            Assert.Same(result.Menu.RootItems[1], team.Parent);
            // Two root items plus the Team item nested under About.
            Assert.Equal(3, result.Menu.AllItems.Count);
        }

        [Fact]
        public void AddDistinctReturnsTheResourceWithTheSameUri()
        {
            var result = Import("General");
            var logo = result.AllResources[0];

            // A new resource with the logo's absolute URI but a null follow checker and base URI.
            var again = new ImportedResource(result, new UriResourceInformation(null, "logo.png", logo.Uri.AbsoluteUri, null, UriType.Resource, "img", null));

            // AddDistinct finds the existing logo through equality on the absolute URI and returns
            // it, so the count stays at the two resources the import found.
            Assert.Same(logo, result.AllResources.AddDistinct(again));
            Assert.Equal(2, result.AllResources.Count);
        }

        [Fact]
        public void SafeGetOuterXmlKeepsAnElementWithoutChildren()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<p>Logo <img src='logo.png'/></p>");

            // An element with no children still serializes as a self-closed tag with its
            // attribute.
            Assert.Equal("<img src=\"logo.png\" />", doc.SelectSingleNode("//img").SafeGetOuterXml());
        }

        [Fact]
        public void FolderWithoutIndexPageIsRefused()
        {
            var importer = new Htmlmporter(new HtmlImportConfiguration { SourceFolderPath = SitePath("General/team") });

            // Assert.Throws requires exactly Exception, not a subclass.
            var error = Assert.Throws<Exception>(() => importer.Import());
            Assert.Equal("No index.html or index.htm found in source folder.", error.Message);
        }

        [Fact]
        public void ImportRaisesEventsForPagesAndResources()
        {
            var importer = new Htmlmporter(new HtmlImportConfiguration { SourceFolderPath = SitePath("General") });
            var parsing = new List<string>();
            var resources = new List<string>();
            var imported = new List<string>();
            importer.ParsingPage += (s, e) => parsing.Add(Path.GetFileName(e.Uri.AbsoluteUri.LocalPath));
            importer.ProcessingResource += (s, e) => resources.Add(Path.GetFileName(e.Uri.AbsoluteUri.LocalPath));
            importer.ImportedPage += (s, e) => imported.Add(e.Page.FileName);

            importer.Import();

            // Parsing and resource events are compared as sorted distinct names, so their order
            // and any repeats do not matter. ImportedPage must fire exactly once per page, in the
            // order index, about, team.
            Assert.Equal(new[] { "about.html", "index.html", "team.html" }, parsing.Distinct().OrderBy(n => n));
            Assert.Equal(new[] { "logo.png", "prices.pdf" }, resources.Distinct().OrderBy(n => n));
            Assert.Equal(new[] { "index.html", "about.html", "team.html" }, imported);
        }

        /// <summary>
        /// Covers each case ResourceParser handles: an anchor, a script link, a mail link and an
        /// empty href that are all dropped, a link wrapping an image, an external link, an iframe,
        /// and a link whose path contains printable.
        /// </summary>
        const string LinkMarkup =
            "<p><a href=\"#top\">Top</a><a href=\"javascript:void(0)\">Script</a><a href=\"mailto:a@example.com\">Mail</a><a href=\"\">None</a></p>" +
            "<p><a href=\"page.html\">Page <img src=\"pic.jpg\" /></a><a href=\"http://example.com/x.html\">Out</a></p>" +
            "<iframe src=\"frame.htm\"></iframe><a href=\"sub/printable/page.html\">Print</a>";

        static List<UriResourceInformation> extractLinks(IParserFollowChecker followChecker, bool includeExternalLinks)
        {
            var page = new UriResourceInformation(followChecker, "index.html", new Uri("file:///site/index.html"),
                new Uri("file:///site/"), UriType.Content, null, null);
            return new ResourceParser(new HtmlImportConfiguration(), followChecker, page, LinkMarkup, 1000)
                .ExtractLinksFromHtml(includeExternalLinks);
        }

        [Fact]
        public void ResourceParserSkipsAnchorsScriptsAndMailAndKeepsExternalLinksOnlyForMenus()
        {
            var followAll = new GeneralDiscrete(new HtmlImportConfiguration());

            var crawl = extractLinks(followAll, false);
            // The link comes before the image inside it. LinkText is filled for a elements, null
            // for the img and empty for the iframe; both show as a trailing space.
            Assert.Equal(new[] { "a page.html Content Page", "img pic.jpg Resource ", "iframe frame.htm Content ", "a sub/printable/page.html Content Print" },
                crawl.Select(l => l.ElementName + " " + l.OriginalUrl + " " + l.LinkType + " " + l.LinkText));
            Assert.Equal("file:///site/sub/printable/page.html", crawl[3].AbsoluteUri.AbsoluteUri);

            var menu = extractLinks(followAll, true);
            Assert.Equal(UriType.Unknown, menu.Single(l => l.OriginalUrl == "http://example.com/x.html").LinkType);
            // The external link adds one to the four local links.
            Assert.Equal(5, menu.Count);
        }

        [Fact]
        public void ResourceParserLeavesOutWhatTheFollowCheckerRefuses()
        {
            // WebToDateDiscrete refuses the printable link, leaving page.html, pic.jpg and
            // frame.htm.
            var links = extractLinks(new WebToDateDiscrete(new HtmlImportConfiguration()), false);

            Assert.DoesNotContain(links, l => l.OriginalUrl.Contains("printable"));
            Assert.Equal(3, links.Count);
        }

        [Theory]
        [InlineData("//*[z:starts-with-ci(@class, 'nav')]", "a")]
        [InlineData("//*[z:equals-ci(name(), 'B')]", "b")]
        [InlineData("//*[z:contains-ci(@class, 'MAIN')]", "a")]
        [InlineData("//*[z:is-non-empty(@title)]", "b")]
        [InlineData(@"//*[z:is-regex-match(@id, 'content[0-9]*\b')]", "b")]
        [InlineData("//*[z:is-regex-match(*/@id, '^first$')]", "r")]
        public void CommonFunctionsMatchCaseInsensitivelyAndOnTheFirstNode(string xpath, string expected)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<r><a class='Nav Main' id='first' title=''/><b id='content12' title='x'/></r>");

            var nodes = doc.SelectNodes(xpath, XPathHelper.GetCommonFunctionsContext());

            Assert.Equal(expected, string.Join(",", nodes.Cast<XmlNode>().Select(n => n.Name)));
        }

        [Theory]
        [InlineData("<meta name=\"generator\" content=\"Joomla! 1.5\" />", CmsType.Joomla)]
        [InlineData("<meta name=\"creator\" content=\"SIQUANDO Web\" />", CmsType.Siquando)]
        [InlineData("<meta name=\"generator\" content=\"WordPress 6\" /><meta name=\"creator\" content=\"Siquando\" />", CmsType.WordPress)]
        [InlineData("<meta name=\"generator\" content=\"Notepad\" />", CmsType.Unknown)]
        internal void DetectorReadsGeneratorBeforeCreator(string head, CmsType expected)
        {
            // The third case shows that a generator meta wins over a creator meta naming another
            // type.
            Assert.Equal(expected, CmsTypeDetector.Detect("<html><head>" + head + "</head><body></body></html>"));
        }
    }
}
