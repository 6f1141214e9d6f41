/*
 * As this parser's cleanup step, removes every a element whose href contains "printable" or
 * "plaintext" from the parsed document.
 */
using System.Xml;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Html;

namespace MireTix.Discrete.Siquando.HtmlParser
{
	internal sealed class SiquandoHtmlParser : HtmlParserBase
	{
		protected override void DoCleanup(XmlDocument xml)
		{
			xml.SelectNodes("//a[contains(@href, 'printable')] | //a[contains(@href, 'plaintext')]").RemoveAll();
		}
	}
}
