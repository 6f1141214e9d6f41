/*
 * Jimdo article importer that only hands the page to GeneralArticleImporter and adds no behaviour
 * of its own.
 */
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Discrete.General.Importer;

namespace MireTix.Discrete.Jimdo.Importer
{
	sealed class JimdoArticleImporter : GeneralArticleImporter
	{
		public JimdoArticleImporter(ImportedPage page)
			: base(page)
		{
		}
	}
}
