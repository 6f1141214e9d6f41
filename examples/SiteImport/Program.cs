/*
 * Runs one import of the folder named by the first command-line argument and prints the result to
 * the console in three sections: the menu tree, the page tree with each page's metadata and
 * articles, and the flat resource list. The two printing methods recurse over child items and
 * child pages. Each level adds two spaces of indent, so a root prints with two spaces and a
 * grandchild with six.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MireTix.Main;
using MireTix.Results;

namespace SiteImport
{
    /// <summary>
    ///     Imports the site folder given as the first argument and prints its menu, pages and resources.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Import does the whole crawl before returning, and all three sections below read from
            // this one result.
            var result = new Htmlmporter(new HtmlImportConfiguration { SourceFolderPath = args[0] }).Import();

            Console.WriteLine("Menu:");
            // An import that found no menu leaves Menu null, so an empty list is passed instead
            // and the heading still prints with nothing under it.
            printMenuItems(result.Menu == null ? new List<MenuItem>() : result.Menu.RootItems, "  ");

            Console.WriteLine("Pages:");
            printPages(result.RootPages, "  ");

            Console.WriteLine("Resources:");
            foreach (var resource in result.AllResources)
                Console.WriteLine("  {0} ({1})", resource.FilePath, resource.Type);
        }

        private static void printMenuItems(IEnumerable<MenuItem> items, string indent)
        {
            foreach (var item in items)
            {
                Console.WriteLine("{0}{1} -> {2}", indent, item.Link.LinkText, item.Link.AbsoluteUri);
                printMenuItems(item.ChildItems, indent + "  ");
            }
        }

        private static void printPages(IEnumerable<ImportedPage> pages, string indent)
        {
            foreach (var page in pages)
            {
                Console.WriteLine("{0}{1} [{2}]", indent, page.Title, page.FileName);
                // Missing metadata prints as empty text, because composite formatting writes null
                // arguments as empty strings.
                Console.WriteLine("{0}  description: {1}; keywords: {2}; generator: {3}", indent, page.Description, page.Keywords, page.Generator);
                foreach (var article in page.Articles)
                {
                    Console.WriteLine("{0}  article: {1}", indent, article.Heading);
                    foreach (var resource in article.LinkedRessources)
                        Console.WriteLine("{0}    resource: {1}", indent, resource.FileName);
                    foreach (var linkedPage in article.LinkedPages)
                        Console.WriteLine("{0}    page: {1}", indent, linkedPage.FileName);
                }
                printPages(page.ChildPages, indent + "  ");
            }
        }
    }
}
