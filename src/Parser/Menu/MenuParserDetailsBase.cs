using System.Xml;
using MireTix.Main;
using MireTix.Results;

namespace MireTix.Parser.Menu
{
	/// <summary>
	/// Base class for a specialized parser for extracting a menu from a web-page.
	/// </summary>
	internal abstract class MenuParserDetailsBase
	{
		public abstract Results.Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc);

		protected HtmlImportConfiguration ImportConfiguration { get; set; }
		protected IParserFollowChecker FollowChecker { get; private set; }

		protected MenuParserDetailsBase(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
		{
			ImportConfiguration = importConfiguration;
			FollowChecker = followChecker;
		}
	}
}
