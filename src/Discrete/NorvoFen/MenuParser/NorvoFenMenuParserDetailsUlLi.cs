/*
 * Picks a navigation element, reduces it to a ul and hands that list to UlLiMenuParserController.
 * If no container is found, or no list is found inside it, the inherited
 * GeneralMenuParserDetailsUlLi check takes over.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.NorvoFen.MenuParser
{

  /// <summary>
  /// NorvoFenMenuParserDetailsUlLi.
  /// </summary>
  internal sealed class NorvoFenMenuParserDetailsUlLi : GeneralMenuParserDetailsUlLi
  {

    #region Constructors

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="NorvoFenMenuParserDetailsUlLi"/> Klasse.
    /// </summary>
    /// <param name="importConfiguration">The import configuration.</param>
    /// <param name="followChecker">The follow checker.</param>
    public NorvoFenMenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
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
      // The navigation id wins over mainmenu whenever both exist. The second lookup accepts only
      // ul elements, so a div id='mainmenu' is not matched here.
      var node = doc.SelectSingleNode("//*[@id='navigation']") ??
                 doc.SelectSingleNode("//ul[@class='mainmenu' or @id='mainmenu']");

      if (node == null)
        return base.CheckDoHandle(pageInformation, doc);

      // A navigation element that is not itself a ul contributes its first descendant ul. One with
      // no list inside falls through to the base check.
      node = XmlHelper.IsName(node, "ul") ? node : node.SelectSingleNode(".//ul");
      if (node != null)
        return new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, node);

      return base.CheckDoHandle(pageInformation, doc);
    }
    #endregion
  }
}
