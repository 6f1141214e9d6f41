/*
 * Walks a page's markup with SgmlReader as a flat stream of nodes and turns each link attribute
 * into a UriResourceInformation resolved against the page's URI. A link is classed Content by its
 * extension, Resource if it is another local file, or Unknown if it is http or https and external
 * links are wanted. Each link must then pass FollowChecker. An a or area element is held open
 * until its end tag so that its text can be collected. It still lands in the list ahead of the
 * links nested inside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Sgml;
using MireTix.Main;
using MireTix.Parser.Html;

namespace MireTix.Parser
{
    /// <summary>
    ///     Extracts the links of a page's markup (href of a and area, src of img, frame, iframe and embed),
    ///     resolved against the page's URI, in document order.
    /// </summary>
    internal class ResourceParser
    {
        /// <summary>
        ///     The extensions that Htmlmporter imports as pages.
        /// </summary>
        static readonly string[] ContentExtensions = { ".php", ".html", ".htm", ".aspx", ".asp", ".xml", ".xhtml" };

        /// <summary>
        /// Names are compared after the reader lowercases them, so an IMG tag in the markup is
        /// found.
        /// </summary>
        static readonly string[] LinkElementNames = { "a", "area", "img", "frame", "iframe", "embed" };

        public ResourceParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker,
            UriResourceInformation page, string html, int maximumLoopCount)
        {
            ImportConfiguration = importConfiguration;
            FollowChecker = followChecker;
            Page = page;
            Html = html;
            MaximumLoopCount = maximumLoopCount;
        }

        public HtmlImportConfiguration ImportConfiguration { get; private set; }
        public IParserFollowChecker FollowChecker { get; private set; }
        public UriResourceInformation Page { get; private set; }
        public string Html { get; private set; }
        public int MaximumLoopCount { get; private set; }

        /// <summary>
        ///     Returns the links to local files; with <paramref name="includeExternalLinks" />
        ///     also those that leave the site (http, https), typed <see cref="UriType.Unknown" />.
        /// </summary>
        public List<UriResourceInformation> ExtractLinksFromHtml(bool includeExternalLinks)
        {
            var links = new List<UriResourceInformation>();
            // The reader only reads the first top-level element, so all markup gets one root.
            using (var reader = new SgmlReader())
            {
                reader.DocType = "HTML";
                reader.Dtd = HtmlParserBase.HtmlDtd;
                reader.IgnoreDtd = true;
                reader.CaseFolding = CaseFolding.ToLower;
                reader.InputStream = new StringReader("<div>" + Html + "</div>");

                string openName = null, openUrl = null;
                var openIndex = 0;
                var openText = new StringBuilder();
                // MaximumLoopCount caps the number of nodes read, so a large page stops after that
                // many reads and returns the links found so far.
                for (var loop = 0; loop < MaximumLoopCount && reader.Read(); loop++)
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (!LinkElementNames.Contains(reader.Name))
                                break;
                            // a and area take their target from href; img, frame, iframe and embed
                            // take it from src.
                            var url = reader.GetAttribute(reader.Name == "a" || reader.Name == "area" ? "href" : "src");
                            // A self-closing element has no text to wait for, and only one link is
                            // held open at a time. Either case adds the link at once at the end of
                            // the list, with no link text.
                            if (reader.IsEmptyElement || openName != null)
                            {
                                addLink(links, links.Count, reader.Name, url, null, includeExternalLinks);
                                break;
                            }
                            // Added at its end element, with its text, ahead of the links inside it.
                            openName = reader.Name;
                            openUrl = url;
                            // openIndex records where the held link belongs. For example, take a
                            // page.html link opened while the list is empty, with pic.jpg added
                            // inside it at index 0: at the end tag page.html is inserted at 0 and
                            // pic.jpg moves to 1.
                            openIndex = links.Count;
                            openText.Clear();
                            break;
                        case XmlNodeType.Text:
                        case XmlNodeType.Whitespace:
                        case XmlNodeType.SignificantWhitespace:
                            // Whitespace nodes are kept so that words split across inline tags
                            // stay apart in the link text.
                            if (openName != null)
                                openText.Append(reader.Value);
                            break;
                        case XmlNodeType.EndElement:
                            // Other end tags are ignored; the text gathered since the open tag,
                            // trimmed, becomes the link text.
                            if (reader.Name != openName)
                                break;
                            addLink(links, openIndex, openName, openUrl, openText.ToString().Trim(), includeExternalLinks);
                            openName = null;
                            break;
                    }
                }
            }
            // A link still held open when reading stops, at the end of input or at the loop cap,
            // is not added.
            return links;
        }

        void addLink(List<UriResourceInformation> links, int index, string elementName, string url, string linkText, bool includeExternalLinks)
        {
            Uri absoluteUri;
            // Empty URLs and in-page anchors are dropped, as is anything Uri.TryCreate cannot
            // resolve against the page; href="#top" and href="" both stop here.
            if (string.IsNullOrWhiteSpace(url) || url.Trim().StartsWith("#")
                || !Uri.TryCreate(Page.AbsoluteUri, url.Trim(), out absoluteUri))
                return;

            // javascript:, mailto: and other schemes are left out.
            UriType linkType;
            // The extension test ignores case, so about.HTML counts as Content and logo.png as
            // Resource. A path with no extension yields an empty string and is a Resource.
            if (absoluteUri.IsFile)
                linkType = ContentExtensions.Contains(Path.GetExtension(absoluteUri.LocalPath).ToLowerInvariant())
                    ? UriType.Content
                    : UriType.Resource;
            else if (includeExternalLinks && (absoluteUri.Scheme == Uri.UriSchemeHttp || absoluteUri.Scheme == Uri.UriSchemeHttps))
                linkType = UriType.Unknown;
            else
                return;

            // OriginalUrl keeps the URL as written, since only the trimmed copy was used for
            // resolving. Inserting at the current count appends to the list.
            if (FollowChecker.WantFollowUri(absoluteUri, linkType))
                links.Insert(index, new UriResourceInformation(FollowChecker, url, absoluteUri, Page.AbsoluteUri, linkType, elementName, linkText));
        }
    }
}
