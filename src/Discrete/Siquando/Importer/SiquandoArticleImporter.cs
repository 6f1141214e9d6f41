/*
 * Article importer for Siquando pages that adds nothing to the base behavior.
 */
using MireTix.Importer.Base;
using MireTix.Results;

namespace MireTix.Discrete.Siquando.Importer
{
	internal class SiquandoArticleImporter : ArticleImporterBase
	{
		public SiquandoArticleImporter(ImportedPage page) : base(page)
		{
		}
	}
}
