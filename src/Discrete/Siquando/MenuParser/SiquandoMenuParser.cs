/*
 * Supplies the two page-specific menu checks for this importer, each built with the same import
 * configuration and follow checker that the parser itself received.
 */
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;

namespace MireTix.Discrete.Siquando.MenuParser
{

  /// <summary>
  /// SiquandoMenuParser.
  /// </summary>
  internal sealed class SiquandoMenuParser : MenuParserBase
  {

    #region Constructors

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="SiquandoMenuParser"/> Klasse.
    /// </summary>
    /// <param name="importConfiguration">The import configuration.</param>
    /// <param name="followChecker">The follow checker.</param>
    public SiquandoMenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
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
      // The list-based check comes first and the link-only check second. Unlike
      // NorvoFenMenuParser, no inherited parsers are merged in, so generic detection is reached
      // only through each check's own base fallback.
      return new MenuParserDetailsBase[] {
        new SiquandoMenuParserDetailsUlLi(ImportConfiguration, FollowChecker),
        new SiquandoMenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker),
      };
    }
    #endregion
  }
}
