/*
 * Drupal HTML parser that adds nothing and keeps all of GeneralHtmlParser's behaviour unchanged.
 */
using MireTix.Discrete.General.HtmlParser;
using MireTix.Helper.Xml;

namespace MireTix.Discrete.Drupal.HtmlParser
{
	sealed class DrupalHtmlParser : GeneralHtmlParser
	{
	}
}
