/*
 * Finds the link menu in two stages: named containers first, then the parent of a link that
 * carries a menu marker class. Whatever element is found goes to
 * MainLinksOnlyMenuParserController. If neither stage matches, the inherited
 * GeneralMenuParserDetailsMainLinksOnly check runs.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.NorvoFen.MenuParser
{

  /// <summary>
  /// NorvoFenMenuParserDetailsMainLinksOnly.
  /// </summary>
  internal sealed class NorvoFenMenuParserDetailsMainLinksOnly : GeneralMenuParserDetailsMainLinksOnly
  {

    #region Constructors

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="NorvoFenMenuParserDetailsMainLinksOnly"/> Klasse.
    /// </summary>
    /// <param name="importConfiguration">The import configuration.</param>
    /// <param name="followChecker">The follow checker.</param>
    public NorvoFenMenuParserDetailsMainLinksOnly(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
        : base(importConfiguration, followChecker)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Checks the does handle.
    /// </summary>
    /// <param name="pageInformation">The page information.</param>
    /// <param name="doc">The doc.</param>
    public override Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc)
    {
      var menuNode = doc.SelectSingleNode("//*[@id='mainmenu' or @id='menu1area']");
      if (menuNode == null)
      {
        // This runs only when no container id matched. For <td><a class='MENU'>Home</a><a
        // class='ACTIVE'>News</a></td>, the first matching link's parent, the td, becomes the menu
        // root. The class must equal MENU or ACTIVE exactly, including case.
        var anker = doc.SelectSingleNode("//a[@class='MENU' or @class='ACTIVE']");
        if (anker != null)
          menuNode = anker.ParentNode;
      }

      if (menuNode != null)
      {
        return new MainLinksOnlyMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, menuNode);
      }

      return base.CheckDoHandle(pageInformation, doc);
    }
    #endregion
  }
}
