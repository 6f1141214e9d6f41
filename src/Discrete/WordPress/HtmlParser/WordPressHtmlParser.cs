/*
 * WordPress HTML parser that adds nothing and keeps all of GeneralHtmlParser's behaviour
 * unchanged.
 */
using MireTix.Discrete.General.HtmlParser;

namespace MireTix.Discrete.WordPress.HtmlParser
{
	sealed class WordPressHtmlParser : GeneralHtmlParser
	{
	}
}
