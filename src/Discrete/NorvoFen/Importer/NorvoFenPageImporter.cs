/*
 * Page importer for NorvoFen that overrides the two factory methods, so the general import uses
 * the NorvoFen article importer and content-node detector.
 */
using MireTix.Discrete.General.Importer;
using MireTix.Importer;
using MireTix.Importer.Base;
using MireTix.Main;
using MireTix.Results;
using ObriZo.ContentDetectionShared;

namespace MireTix.Discrete.NorvoFen.Importer
{
    internal sealed class NorvoFenPageImporter : GeneralPageImporter
    {
        public NorvoFenPageImporter(ImportedPage page) : base(page) { }

        protected override ArticleImporterBase GetArticleImporter()
        {
            return new NorvoFenArticleImporter(Page);
        }

        protected override ContentNodeDetectorBase GetContentNodeDetector()
        {
            // Each call builds a new detector over the current document.
            return new NorvoFenContentNodeDetector(Doc);
        }
    }
}
