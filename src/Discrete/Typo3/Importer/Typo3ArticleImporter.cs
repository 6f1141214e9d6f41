/*
 * Typo3 article importer that only hands the page to GeneralArticleImporter and adds no behaviour
 * of its own.
 */
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Discrete.General.Importer;

namespace MireTix.Discrete.Typo3.Importer
{
    sealed class Typo3ArticleImporter : GeneralArticleImporter
    {
        public Typo3ArticleImporter(ImportedPage page)
            : base(page)
        {
        }
    }
}
