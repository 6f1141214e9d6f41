/*
 * WebToDate HTML parser that derives directly from HtmlParserBase rather than GeneralHtmlParser;
 * its cleanup removes anchors whose href contains "printable" or "plaintext".
 */
using System.Xml;
using MireTix.Discrete.General.HtmlParser;
using MireTix.Helper.Xml;
using MireTix.Parser.Html;

namespace MireTix.Discrete.WebToDate.HtmlParser
{
    sealed class WebToDateHtmlParser : HtmlParserBase
    {
        protected override void DoCleanup(XmlDocument xml)
        {
            // base.DoCleanup is not called, so this removal is the whole cleanup for WebToDate
            // pages.
            XmlHelper.RemoveAll(xml.SelectNodes("//a[contains(@href, 'printable')] | //a[contains(@href, 'plaintext')]"));
        }
    }
}
