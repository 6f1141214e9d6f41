/*
 * Guesses which CMS produced a page from its raw HTML text, without parsing it. Detect runs the
 * check for each CMS in a fixed order, first with the meta generator name and then, if nothing
 * matched, with the meta creator name. Each check also searches the whole page for CMS-specific
 * text, and the first check that matches decides the result. Empty or whitespace-only input, and
 * pages that match nothing, give Unknown.
 */
using System;
using System.Diagnostics;

namespace ObriZo.ContentDetectionShared
{
    internal static class CmsTypeDetector
    {
        public static CmsType Detect(string html)
        {
            CmsType result;

            if (string.IsNullOrEmpty(html) || html.Trim().Length <= 0)
            {
                result = CmsType.Unknown;
            }
            else
            {
                result = CmsType.Unknown;

                // Erster Durchlauf prüft den Generator-Meta-Tag, der zweite den Creator-Meta-Tag.
                for (int pass = 0; pass < 2; pass++)
                {
                    // The raw-text markers do not depend on this flag, so the second pass can only
                    // find something new through the creator name.
                    bool useGenerator = pass == 0;

                    // The order of the checks sets precedence: a page whose generator names
                    // WordPress but which contains '/sites/all/themes/' is reported as Drupal,
                    // because Drupal is checked first.
                    if (isContao(html, useGenerator))
                    {
                        result = CmsType.Contao;
                    }
                    else if (isDrupal(html, useGenerator))
                    {
                        result = CmsType.Drupal;
                    }
                    else if (isJimdo(html, useGenerator))
                    {
                        result = CmsType.Jimdo;
                    }
                    else if (isJoomla(html, useGenerator))
                    {
                        result = CmsType.Joomla;
                    }
                    else if (isTypo3(html, useGenerator))
                    {
                        result = CmsType.Typo3;
                    }
                    else if (isWebToDate(html, useGenerator))
                    {
                        result = CmsType.WebToDate;
                    }
                    else if (isSiquando(html, useGenerator))
                    {
                        result = CmsType.Siquando;
                    }
                    else if (isWordPress(html, useGenerator))
                    {
                        result = CmsType.WordPress;
                    }
                    else if (isNorvoFen(html, useGenerator))
                    {
                        result = CmsType.NorvoFen;
                    }
                    else
                    {
                        result = CmsType.Unknown;
                    }

                    if (result != CmsType.Unknown)
                    {
                        break;
                    }
                }
            }

            Trace.TraceInformation("Detected CMS type '{0}'.", result);
            return result;
        }

        private static bool isContao(string html, bool useGenerator)
        {
            // The name comes back lower-cased, or empty when the tag is missing; ContainsCi is
            // false for an empty name, so then only the raw-text markers can match.
            string name = HtmlMetaGeneratorTools.GetGeneratorOrCreatorName(html, useGenerator);

            // A TypoLight name counts as Contao, and because Contao is tested before Typo3, a page
            // containing 'system/modules' is Contao even if it also contains 'typo3conf/'.
            return name.ContainsCi("contao") ||
                   name.ContainsCi("typolight") ||
                   html.ContainsCi("system/modules") ||
                   html.ContainsCi("indexer::stop");
        }

        private static bool isDrupal(string html, bool useGenerator)
        {
            string name = HtmlMetaGeneratorTools.GetGeneratorOrCreatorName(html, useGenerator);

            return name.ContainsCi("drupal") ||
                   html.ContainsCi("Drupal.settings") ||
                   html.ContainsCi("/sites/all/themes/");
        }

        private static bool isJimdo(string html, bool useGenerator)
        {
            string name = HtmlMetaGeneratorTools.GetGeneratorOrCreatorName(html, useGenerator);

            return name.ContainsCi("jimdo") ||
                   html.ContainsCi("s.jimdo.com") ||
                   html.ContainsCi("u.jimdo.com");
        }

        private static bool isJoomla(string html, bool useGenerator)
        {
            string name = HtmlMetaGeneratorTools.GetGeneratorOrCreatorName(html, useGenerator);

            return name.ContainsCi("joomla") ||
                   html.ContainsCi("joomla.css");
        }

        private static bool isTypo3(string html, bool useGenerator)
        {
            string name = HtmlMetaGeneratorTools.GetGeneratorOrCreatorName(html, useGenerator);

            return name.ContainsCi("typo3") ||
                   html.ContainsCi("typo3conf/") ||
                   html.ContainsCi("This website is powered by TYPO3");
        }

        private static bool isWebToDate(string html, bool useGenerator)
        {
            string name = HtmlMetaGeneratorTools.GetGeneratorOrCreatorName(html, useGenerator);

            // Four spellings of the product name are accepted; the page markers are a plugin name
            // and relative stylesheet paths.
            return name.ContainsCi("webtodate") ||
                   name.ContainsCi("web to date") ||
                   name.ContainsCi("web2date") ||
                   name.ContainsCi("web 2 date") ||
                   html.ContainsCi("W2DPlugin") ||
                   html.ContainsCi("./assets/sf.css") ||
                   html.ContainsCi("./assets/sd.css") ||
                   html.ContainsCi("./assets/sc.css");
        }

        private static bool isSiquando(string html, bool useGenerator)
        {
            string name = HtmlMetaGeneratorTools.GetGeneratorOrCreatorName(html, useGenerator);

            // There is no raw-text marker here, so this CMS is found only through the generator or
            // creator name.
            return name.ContainsCi("siquando");
        }

        private static bool isWordPress(string html, bool useGenerator)
        {
            string name = HtmlMetaGeneratorTools.GetGeneratorOrCreatorName(html, useGenerator);

            return name.ContainsCi("wordpress") ||
                   html.ContainsCi("/wp-includes/") ||
                   html.ContainsCi("/wp-content/");
        }

        private static bool isNorvoFen(string html, bool useGenerator)
        {
            string name = HtmlMetaGeneratorTools.GetGeneratorOrCreatorName(html, useGenerator);

            if (name.ContainsCi("norvofen"))
            {
                return true;
            }

            // Both words must appear in the same name; either one alone does not match.
            if (name.ContainsCi("ralvenor") && name.ContainsCi("producer"))
            {
                return true;
            }

            // Any page containing '../_media' is reported as NorvoFen, but only if no earlier
            // check matched.
            return html.ContainsCi("../_media");
        }
    }
}
