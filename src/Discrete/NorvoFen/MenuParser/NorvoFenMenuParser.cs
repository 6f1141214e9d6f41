/*
 * Extends the general menu parser with two page-specific checks for this importer, each created
 * from the parser's own import configuration and follow checker.
 */
using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;

namespace MireTix.Discrete.NorvoFen.MenuParser
{
  /// <summary>
  /// NorvoFenMenuParser.
  /// </summary>
  internal sealed class NorvoFenMenuParser : GeneralMenuParser
  {

    #region Constructors

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="NorvoFenMenuParser"/> Klasse.
    /// </summary>
    /// <param name="importConfiguration">The import configuration.</param>
    /// <param name="followChecker">The follow checker.</param>
    public NorvoFenMenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
        : base(importConfiguration, followChecker)
    {
    }
    #endregion

    #region Methods

    /// <summary>
    /// Gets the details menu parsers.
    /// </summary>
    public override MenuParserDetailsBase[] GetDetailsMenuParsers()
    {
      // Merge combines the list-based and link-only checks, passed first and in that order, with
      // the detail parsers that GeneralMenuParser already provides, so generic detection stays
      // available alongside the specific markers.
      return Merge(new MenuParserDetailsBase[] {
        new NorvoFenMenuParserDetailsUlLi(ImportConfiguration, FollowChecker),
        new NorvoFenMenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker),
      }, base.GetDetailsMenuParsers());
    }
    #endregion
  }
}
