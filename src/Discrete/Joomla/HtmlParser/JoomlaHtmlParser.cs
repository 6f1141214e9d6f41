/*
 * Declares the Joomla HTML parser, which inherits all its behaviour unchanged from
 * GeneralHtmlParser.
 */
using MireTix.Discrete.General.HtmlParser;
using MireTix.Helper.Xml;

namespace MireTix.Discrete.Joomla.HtmlParser
{
	sealed class JoomlaHtmlParser : GeneralHtmlParser
	{
	}
}
