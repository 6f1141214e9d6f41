using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;

namespace MireTix.Discrete.WordPress.MenuParser
{

  /// <summary>
  /// WordPressMenuParserDetailsMainLinksOnly.
  /// </summary>
  internal sealed class WordPressMenuParserDetailsMainLinksOnly : GeneralMenuParserDetailsMainLinksOnly
  {

    #region Constructors

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="WordPressMenuParserDetailsMainLinksOnly"/> Klasse.
    /// </summary>
    /// <param name="importConfiguration">The import configuration.</param>
    /// <param name="followChecker">The follow checker.</param>
    public WordPressMenuParserDetailsMainLinksOnly(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
        : base(importConfiguration, followChecker)
    {
    }
    #endregion
  }
}
