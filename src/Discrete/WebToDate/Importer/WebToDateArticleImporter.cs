/*
 * Importer for these pages that adds no logic of its own; all its import behavior is inherited
 * from ArticleImporterBase.
 */
using MireTix.Importer.Base;
using MireTix.Results;

namespace MireTix.Discrete.WebToDate.Importer
{
  internal class WebToDateArticleImporter : ArticleImporterBase
  {
    public WebToDateArticleImporter(ImportedPage page)
      : base(page)
    {
    }
  }
}
