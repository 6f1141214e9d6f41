/*
 * Finds a menu container by one of several ids or a class and passes the whole element to
 * MainLinksOnlyMenuParserController, without narrowing it to a list. Pages that carry none of
 * these markers go to the inherited GeneralMenuParserDetailsMainLinksOnly check.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.Typo3.MenuParser
{

  /// <summary>
  /// Typo3MenuParserDetailsMainLinksOnly.
  /// </summary>
  internal sealed class Typo3MenuParserDetailsMainLinksOnly : GeneralMenuParserDetailsMainLinksOnly
  {

    #region Constructors

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="Typo3MenuParserDetailsMainLinksOnly"/> Klasse.
    /// </summary>
    /// <param name="importConfiguration">The import configuration.</param>
    /// <param name="followChecker">The follow checker.</param>
    public Typo3MenuParserDetailsMainLinksOnly(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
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
      // This is the same expression as in SiquandoMenuParserDetailsUlLi: any element type matches,
      // and the first one in document order is taken. mainNavi and mainnavi are separate entries
      // because XPath compares case-sensitively.
      var node = doc.SelectSingleNode("//*[@id='menu' or @class='menu' or @id='maintopic' or @id='nav' or @id='megadrop' or @id='mainNavi' or @id='mainnavi' or @id='headernavi' or @id='pm']");
      if (node != null)
        return new MainLinksOnlyMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, node);

      return base.CheckDoHandle(pageInformation, doc);
    }
    #endregion
  }
}
