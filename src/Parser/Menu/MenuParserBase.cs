/*
 * Base for menu parsers that try detail parsers in turn. ParseFromPage asks each parser from
 * GetDetailsMenuParsers in order and returns the first menu with at least one root item, or null
 * when none matches. Merge lets subclasses join two parser lists.
 */
using System.Linq;
using System.Xml;
using MireTix.Main;
using MireTix.Results;

namespace MireTix.Parser.Menu
{
	/// <summary>
	/// Extracts a menu from a given page
	/// </summary>
	internal abstract class MenuParserBase
	{
		public abstract MenuParserDetailsBase[] GetDetailsMenuParsers();

		protected HtmlImportConfiguration ImportConfiguration { get; set; }
		protected IParserFollowChecker FollowChecker { get; private set; }

		protected MenuParserBase(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
		{
			ImportConfiguration = importConfiguration;
			FollowChecker = followChecker;
		}

		public virtual Results.Menu ParseFromPage(UriResourceInformation pageInformation, XmlDocument doc)
		{
			MenuParserDetailsBase[] parsers = GetDetailsMenuParsers();
			if (parsers != null)
			{
				foreach (MenuParserDetailsBase md in parsers)
				{
					Results.Menu m = md.CheckDoHandle(pageInformation, doc);
					// An empty or root-less menu counts as no match, so the next parser gets its
					// turn.
					if (m != null && m.RootItems != null && m.RootItems.Count > 0)
					{
						return m;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Null lists count as empty: both null gives null, one null returns the other array
		/// itself, otherwise a new array lists mps1's parsers first, so they are tried first.
		/// </summary>
		protected static MenuParserDetailsBase[] Merge(MenuParserDetailsBase[] mps1, MenuParserDetailsBase[] mps2)
		{
			if (mps1 == null && mps2 == null)
			{
				return null;
			}
			if (mps1 == null)
			{
				return mps2;
			}
			if (mps2 == null)
			{
				return mps1;
			}

			return mps1.Concat(mps2).ToArray();
		}
	}
}
