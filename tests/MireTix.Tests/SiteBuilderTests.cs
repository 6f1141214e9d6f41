/*
 * Imports one saved sample site for each CmsType value except Unknown. For each site it checks the
 * index page's articles, the menu tree and the list of imported pages, all flattened to strings so
 * that one InlineData row describes a whole site.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MireTix.Results;
using Xunit;

namespace MireTix.Tests
{
    public class SiteBuilderTests
    {
        // Articles as "heading: text" with images as [src], the menu as "text[children]", and the imported pages.
        [Theory]
        [InlineData("Contao", "Welcome: Welcome to our shop.|Offers: New offers every week.", "Start News", "index.html news.html")]
        [InlineData("Drupal", "Club house: Open on weekends.|Members: Join today.", "Home[Contact]", "index.html contact.html")]
        [InlineData("Jimdo", "Our bakery: Fresh bread daily.|Opening hours: Mon to Fri.", "Home Contact", "index.html contact.html")]
        [InlineData("Joomla", "Club news: The season starts soon.", "Home Events[Calendar]", "index.html events.html calendar.html")]
        [InlineData("Typo3", "Projects: Our latest projects.", "Home[Team]", "index.html team.html")]
        [InlineData("WebToDate", "Garden tools: Our range.", "Home Products", "index.html products.html")]
        [InlineData("Siquando", "Garden tips: Water in the morning.|Roses: Cut them in spring.|Tulips: Plant in autumn.", "Home Shop", "index.html shop.html")]
        [InlineData("WordPress", "Summer party: Join us in July.|Spring cleaning: We tidied up.", "Home[Hello world]", "index.html hello.html")]
        [InlineData("NorvoFen", "Photography: Portraits and weddings.", "Home Gallery", "index.html gallery.html")]
        public void SiteBuilderImportsThroughItsOwnClasses(string site, string articles, string menu, string pages)
        {
            var result = ImportTests.Import(site);

            // Articles are joined with | in page order, each as heading, colon and plain text.
            Assert.Equal(articles, string.Join("|", result.RootPages[0].Articles.Select(a => a.Heading + ": " + text(a.HtmlContent))));
            Assert.Equal(menu, describe(result.Menu.RootItems));
            Assert.Equal(pages, string.Join(" ", result.AllPages.Select(p => p.FileName)));
        }

        static string text(string html)
        {
            // Images become their src in brackets before the other tags are stripped. For example,
            // <p>Hi<img src="a.png"/></p> becomes Hi [a.png] once the tags turn into spaces and
            // the whitespace collapses and is trimmed.
            html = Regex.Replace(html, "<img[^>]*src=\"([^\"]*)\"[^>]*>", " [$1] ");
            return Regex.Replace(Regex.Replace(html, "<[^>]+>", " "), @"\s+", " ").Trim();
        }

        static string describe(IEnumerable<MenuItem> items)
        {
            // A child list appears in brackets right after its parent's text, recursively, and
            // siblings are separated by spaces; Home with child Contact prints Home[Contact].
            return string.Join(" ", items.Select(i => i.Link.LinkText + (i.ChildItems.Count > 0 ? "[" + describe(i.ChildItems) + "]" : "")));
        }
    }
}
