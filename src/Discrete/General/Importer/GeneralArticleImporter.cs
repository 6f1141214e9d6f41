/*
 * Generic article importer without overrides: heading, content and resource parsing all come
 * unchanged from ArticleImporterBase.
 */
using MireTix.Helper;
using MireTix.Helper.Xml;
using MireTix.Importer.Base;
using MireTix.Results;

namespace MireTix.Discrete.General.Importer
{
    #region GeneralArticleImporter Class
	
	/// <summary>
	/// Importiert die Artikelinhalte.
	/// </summary>
	internal class GeneralArticleImporter : ArticleImporterBase
	{
		public GeneralArticleImporter(ImportedPage page)
			: base(page)
		{
		}
	}
	#endregion GeneralArticleImporter Class
}
