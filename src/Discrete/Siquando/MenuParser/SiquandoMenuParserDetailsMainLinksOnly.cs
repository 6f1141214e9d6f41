/*
 * Finds the menu in a div that carries one of a fixed set of ids or a single class, and hands the
 * first such div to MainLinksOnlyMenuParserController, which reads the menu from it. If no such
 * div exists, the inherited check of GeneralMenuParserDetailsMainLinksOnly decides instead.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.Siquando.MenuParser
{

  /// <summary>
  /// SiquandoMenuParserDetailsMainLinksOnly.
  /// </summary>
  internal sealed class SiquandoMenuParserDetailsMainLinksOnly : GeneralMenuParserDetailsMainLinksOnly
  {

    #region Constructors
    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="SiquandoMenuParserDetailsMainLinksOnly"/> Klasse.
    /// </summary>
    /// <param name="importConfiguration">The import configuration.</param>
    /// <param name="followChecker">The follow checker.</param>
    public SiquandoMenuParserDetailsMainLinksOnly(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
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
      // XPath compares attribute values exactly and case-sensitively, so menubar and menuBar are
      // listed separately, and class='navbox' fails on a class list such as 'navbox left'. Only
      // div elements qualify, and the first one in document order wins.
      var node = doc.SelectSingleNode(".//div[@id='menubar' or @id='maintopic' or @id='menuBar' or @id='kaleido' or @id='menue' or @id='navbox' or @class='navbox' or @id='nav']");
      if (node != null)
        return new MainLinksOnlyMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, node);

      return base.CheckDoHandle(pageInformation, doc);
    }
    #endregion
  }
}
