/*
 * Contao article importer that adds nothing, so articles are imported exactly as
 * GeneralArticleImporter does.
 */
using MireTix.Discrete.General.Importer;
using MireTix.Helper;
using MireTix.Helper.Xml;
using MireTix.Results;

namespace MireTix.Discrete.Contao.Importer
{
	internal sealed class ContaoArticleImporter : GeneralArticleImporter
    {
        public ContaoArticleImporter(ImportedPage page)
            : base(page)
        {
        }
    }
}
