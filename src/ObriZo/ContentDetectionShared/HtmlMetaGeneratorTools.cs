/*
 * Extracts generator and creator names from meta tags by running regular expressions on raw HTML,
 * and provides the case-insensitive substring test that the CMS checks use. Every name lookup
 * returns an empty string instead of null, so callers can chain ContainsCi without null checks.
 */
using System;
using System.Text.RegularExpressions;

namespace ObriZo.ContentDetectionShared
{
    internal static class HtmlMetaGeneratorTools
    {
        public static string GetGeneratorTag(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }

            Match m = Regex.Match(html, "<meta.*?name=[\"']generator[\"'].*?>", RegexOptions.IgnoreCase);

            if (!m.Success)
            {
                return string.Empty;
            }

            return m.Value;
        }

        public static string GetGeneratorOrCreatorName(string html, bool useGenerator)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }

            if (!useGenerator)
            {
                return getCreatorName(html);
            }

            return getGeneratorName(html);
        }

        private static string getGeneratorName(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }

            // The name attribute must come before content; for example, <meta name="generator"
            // content="Contao Open Source CMS"> yields 'contao open source cms', and the value
            // ends at the first quote character.
            Match m = Regex.Match(html, "<meta.*?name=[\"']generator[\"'].*?content=[\"']([^\"']+)[\"'].*?>", RegexOptions.IgnoreCase);
            string ret = m.Success ? m.Groups[1].Value : string.Empty;

            return ret.ToLowerInvariant();
        }

        private static string getCreatorName(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }

            Match m = Regex.Match(html, "<meta.*?name=[\"']creator[\"'].*?content=[\"']([^\"']+)[\"'].*?>", RegexOptions.IgnoreCase);
            string ret = m.Success ? m.Groups[1].Value : string.Empty;

            return ret.ToLowerInvariant();
        }

        public static bool ContainsCi(this string s, string value)
        {
            // A null or empty value on either side gives false, so an empty search value never
            // matches; case is ignored under the invariant culture.
            return (!string.IsNullOrEmpty(s) && !string.IsNullOrEmpty(value) && s.IndexOf(value, StringComparison.InvariantCultureIgnoreCase) >= 0);
        }
    }
}
