/*
 * Typo3 HTML parser that adds nothing and keeps all of GeneralHtmlParser's behaviour unchanged.
 */
using MireTix.Discrete.General.HtmlParser;
using MireTix.Helper.Xml;

namespace MireTix.Discrete.Typo3.HtmlParser
{
    sealed class Typo3HtmlParser : GeneralHtmlParser
    {
    }
}
