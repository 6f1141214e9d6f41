using System;
using MireTix.Parser.Menu;
using MireTix.Parser.Html;
using MireTix.Importer.Base;
using MireTix.Main;
using MireTix.Parser;
using System.Xml.XPath;
using ObriZo.ContentDetectionShared;
using MireTix.Results;

namespace MireTix.Discrete.Base
{
	#region DiscreteBase

	/// <summary>
	/// Diese Klasse fasst beziehungsspezifischen Code zusammen, der beim Import und Crawling verwendet wird, 
	/// um das Verhalten abzuändern.
	/// </summary>
	internal abstract class DiscreteBase : IParserFollowChecker
	{
        #region Abstract Members

        /// <summary>
        /// Gibt an, dass dieses Discrete-Objekt für den angegebenen HTML-Code geeignet ist.
        /// </summary>
        /// <param name="htmlContent">HTML-Code</param>
        public abstract bool IsSuitableForHtml(string htmlContent);

        /// <summary>
        /// Ruft den CmsType dieser Testinstanz ab.
        /// </summary>
        public abstract CmsType CmsType { get; }

        /// <summary>
        /// Erstellt defaultmässig eine Instanz des Page-Importers.
        /// </summary>
        /// <param name="page">Diese Parameter dürfen im Aufruf NICHT Null sein.</param>
        public abstract PageImporterBase CreateImporter(ImportedPage page);

        /// <summary>
        /// Erstellt eine Instanz des Menü-Parsers für das jeweilige CMS.
        /// </summary>
        public abstract MenuParserBase CreateMenuParser();

        /// <summary>
        /// Erstellt eine Instanz des HTML-Parsers für das jeweilige CMS.
        /// </summary>
        public abstract HtmlParserBase CreateHtmlParser();

        /// <summary>
        /// Prüft, ob die angegebene HTML-Seite der Suche folgen soll (also interne Menüpositionen etc. enthält).
        /// </summary>
        /// <param name="absoluteUri">Die absolute URI des zu prüfenden Elements.</param>
        /// <param name="linkType">Der Typ des Links.</param>
        public abstract bool WantFollowUri(Uri absoluteUri, UriType linkType);

        #endregion Abstract Members

        #region Konstruktor

        protected DiscreteBase(HtmlImportConfiguration importConfiguration)
        {
            this.ImportConfiguration = importConfiguration;
        }

        #endregion Konstruktor

        #region Properties

        protected HtmlImportConfiguration ImportConfiguration { get; set; }

        #endregion Properties
    }
    #endregion DiscreteBase
}
