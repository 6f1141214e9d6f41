/*
 * Contao HTML parser with no cleanup of its own; all behaviour comes from GeneralHtmlParser.
 */
using MireTix.Discrete.General.HtmlParser;
using MireTix.Parser;
using MireTix.Parser.Html;
using MireTix.Helper.Xml;
using MireTix.Results;
using System.Xml.XPath;

namespace MireTix.Discrete.Contao.HtmlParser
{
    internal sealed class ContaoHtmlParser : GeneralHtmlParser
    {

    }
}
