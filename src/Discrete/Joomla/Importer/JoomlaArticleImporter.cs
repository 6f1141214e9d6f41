/*
 * Joomla article importer that only hands the page to GeneralArticleImporter and adds no behaviour
 * of its own.
 */
using MireTix.Importer.Base;
using MireTix.Results;
using MireTix.Discrete.General.Importer;

namespace MireTix.Discrete.Joomla.Importer
{
	sealed class JoomlaArticleImporter : GeneralArticleImporter
	{
		public JoomlaArticleImporter(ImportedPage page)
			: base(page)
		{
		}
	}
}
