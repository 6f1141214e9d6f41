/*
 * Finds a navigation container by id or class, narrows it to a ul list and lets
 * UlLiMenuParserController build the menu from that list's items. If either lookup comes up empty,
 * the page goes to the inherited GeneralMenuParserDetailsUlLi check. A container with no list
 * inside it therefore does not block the generic detection.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.Siquando.MenuParser
{

  /// <summary>
  /// SiquandoMenuParserDetailsUlLi.
  /// </summary>
  internal sealed class SiquandoMenuParserDetailsUlLi : GeneralMenuParserDetailsUlLi
  {

    #region Constructors

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="SiquandoMenuParserDetailsUlLi"/> Klasse.
    /// </summary>
    /// <param name="importConfiguration">The import configuration.</param>
    /// <param name="followChecker">The follow checker.</param>
    public SiquandoMenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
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
      var node = doc.SelectSingleNode("//*[@id='menu' or @class='menu' or @id='maintopic' or @id='nav' or @id='megadrop' or @id='mainNavi' or @id='mainnavi' or @id='headernavi' or @id='pm']");
      if (node == null)
        return base.CheckDoHandle(pageInformation, doc);

      // If XmlHelper.IsName reports the match as a ul, it is used as is. Otherwise the first
      // descendant ul in document order is taken, so a div id='nav' wrapping two nested lists
      // yields the outer one.
      node = XmlHelper.IsName(node, "ul") ? node : node.SelectSingleNode(".//ul");
      if (node != null)
        return new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, node);

      return base.CheckDoHandle(pageInformation, doc);
    }
    #endregion
  }
}
