/*
 * Jimdo page importer that supplies Jimdo-specific article and content-node helpers built on the
 * page's Doc. Article detection first takes the content node found by the Jimdo detector and
 * splits it with JimdoFlatArticleSplitter. Only if that split gives no article does the general
 * detection from GeneralPageImporter run instead.
 */
using System;
using System.Linq;
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Discrete.General.Importer;

namespace MireTix.Discrete.Jimdo.Importer
{
    sealed class JimdoPageImporter : GeneralPageImporter
    {
        public JimdoPageImporter(ImportedPage page)
            : base(page)
        {
        }


        protected override ArticleImporterBase GetArticleImporter()
        {
            return new JimdoArticleImporter(Page);
        }


        protected override ContentNodeDetectorBase GetContentNodeDetector()
        {
            return new JimdoContentNodeDetector(Doc);
        }


        protected override XmlArticleCollection DetectArticles()
        {
            // GetContentNodeDetector creates a new detector on each call, so no detector state
            // carries over between calls.
            var allContentNode = GetContentNodeDetector().Detect();

            var articles = new JimdoFlatArticleSplitter(Doc).Split(allContentNode);
            // A count of zero means the Jimdo split found nothing, so the base result is wrapped
            // in a new XmlArticleCollection and returned instead.
            if (articles.Count <= 0)
            {
                // apply default detection logic
                articles = new XmlArticleCollection(base.DetectArticles());
            }

            return articles;
        }
    }
}
