using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Text.RegularExpressions;
using Sgml;
using System.Xml.XPath;
using System.Diagnostics;
using MireTix.Helper.Xml;
using MireTix.Helper.Xslt;

namespace MireTix.Parser.Html
{
    #region HtmlParserBase Class

    internal abstract class HtmlParserBase
	{
        // SgmlReader carries its HTML DTD as a resource but does not find it for DocType "HTML".
        internal static readonly SgmlDtd HtmlDtd = SgmlDtd.Parse(null, "HTML", new StreamReader(typeof(SgmlReader).Assembly.GetManifestResourceStream("Html.dtd")), null, null, new NameTable());

        #region Protected and Private Methods

        protected abstract void DoCleanup(XmlDocument xml);

        #endregion Protected and Private Methods

        #region Internal Static Methods

        /// <summary>
        /// Entfernt ungültige Einträge im Quelltext und ersetzt sie durch eine
        /// gültige Ersatzvariante.
        /// Aktuell wird nur der Namespace aus dem Text entfernt, welcher zu einem Fehler führt.
        /// </summary>
        /// <param name="input">Der zu parsende Text.</param>
        /// <returns>Der Text mit den ersetzten Einträgen.</returns>
        internal static string ParseInput(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            // Namespace stört, wenn die im div-Tag nicht korrekt referenziert sind...
            input = Regex.Replace(input, @"xmlns\s*=\s*[""'].*?[""']", string.Empty, RegexOptions.IgnoreCase);

            return input;
        }
	
		#endregion Internal Static Methods

        #region Internal Methods

        internal XmlDocument CreateDocument(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return new XmlDocument();
            }

            if (isBinary(content))
            {
                Trace.TraceWarning("Content '{0}...', is binary, ignoring.", content.Length > 50 ? content.Substring(0,50) : content);
                return new XmlDocument();
            }

			try
			{
				XmlDocument doc = null;

                const string docType = "HTML";
                using (StringReader sr = new StringReader(content))
                using (SgmlReader sgmlReader = new SgmlReader())
                {
                    sgmlReader.DocType = docType;
                    sgmlReader.Dtd = HtmlDtd;
                    sgmlReader.IgnoreDtd = true; // Don't load the DTD that the page's DOCTYPE names.
                    sgmlReader.CaseFolding = CaseFolding.ToLower;
                    sgmlReader.WhitespaceHandling = WhitespaceHandling.All;
                    sgmlReader.InputStream = sr;

                    doc = new XmlDocument();
                    doc.PreserveWhitespace = true;
                    doc.XmlResolver = null; // Always use HTML mode, don't resolve anything.
                    doc.Load(sgmlReader);
                    return cleanup(doc);
                }
            }
			catch (ArgumentException ex)
			{
				Trace.TraceWarning("Ignoring exception during SGML parsing: {0}", ex);
				return new XmlDocument();
			}
			catch (SgmlParseException e)
			{
				Trace.TraceWarning("Ignoring exception during SGML parsing: {0}", e);
				return new XmlDocument();
			}
        }        

        #endregion Internal Methods

        #region Private Methods

        private static bool isBinary(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return false;
            }

            if (content.Length > 30)
            {
                content = content.Substring(0, 30);
            }

            return content.Contains("%PDF");
        }

        private XmlDocument cleanup(XmlDocument xml)
        {
            // Kommentare entfernen.
            xml.SelectNodes("//comment()").RemoveAll();

			// Whitespaces (Wird von SgmlReader nicht berückschtigt, Einstellung gibt es dafür nicht.)
            xml.GetNodesOfType(XmlNodeType.Whitespace, XmlNodeType.CDATA).RemoveAll();

			// Remove all script nodes
			xml.RemoveNodesOfName("script");

			// Remove all style nodes
			xml.RemoveNodesOfName("style");

			// Remove all form nodes
			xml.RemoveNodesOfName("form");

            // Alle Events aus dem Markup entfernen
            xml.SelectNodes(@"//*/@*[z:starts-with-ci(name(), 'on')]", XPathHelper.GetCommonFunctionsContext()).RemoveAll();

            // A-Tags mit einem javascript in einem href-Attribut entfernen
            xml.SelectNodes(@"//a[z:starts-with-ci(@href, 'javascript:')]", XPathHelper.GetCommonFunctionsContext()).RemoveAll();

            // Sepziell
            DoCleanup(xml);

            // Leere Tags entfernen.
            xml.SelectNodes(@"*[not(*) and not(text()[normalize-space()])]").RemoveAll();

            return xml;
        }

	#endregion Private Methods
	}
	#endregion HtmlParserBase Class
}
