/*
 * Article importer for NorvoFen pages; it only passes the imported page to the general article
 * importer.
 */
using MireTix.Discrete.General.Importer;
using MireTix.Importer.Base;
using MireTix.Results;

namespace MireTix.Discrete.NorvoFen.Importer
{
    internal sealed class NorvoFenArticleImporter : GeneralArticleImporter
    {
        public NorvoFenArticleImporter(ImportedPage page)
            : base(page)
        { }
    }
}
