using System;
using System.Linq;
using MireTix.Discrete.Contao;
using MireTix.Discrete.Drupal;
using MireTix.Discrete.General;
using MireTix.Discrete.Jimdo;
using MireTix.Discrete.Joomla;
using MireTix.Discrete.Siquando;
using MireTix.Discrete.Typo3;
using MireTix.Discrete.WebToDate;
using MireTix.Discrete.WordPress;
using MireTix.Discrete.NorvoFen;
using MireTix.Main;
using ObriZo.ContentDetectionShared;

namespace MireTix.Discrete.Base
{
    #region DiscreteFactory

    /// <summary>
    /// Gibt bei statischen Aufrufen eine Instanz einer Discrete-Klasse zurück
    /// </summary>
    internal static class DiscreteFactory
    {
        /// <summary>
        /// CMS-Type soll max. 50 Mal versucht werden: Wenn nach dieser Zeit kein Typ gefunden wurde, diesen akzeptieren wie er ist.
        /// Verhindert unnötiges Prüfen von Unknown-Objekten.
        /// </summary>
        private const int MaxUnknownTryCount = 50;

        /// <summary>
        /// Gibt eine passende Instanz eine Discrete-Klasse zurück.
        /// </summary>
        /// <param name="configuration">Import-Optionen</param>
        /// <param name="htmlContent">Aktuelle Seite, aus welcher der HTML-Code bezogen wird.</param>
        public static DiscreteBase CreateDiscrete(HtmlImportConfiguration configuration, string htmlContent)
        {
            DiscreteBase discrete = configuration.GetCachedDiscrete();

            if (discrete == null)
            {
                DiscreteBase[] possibles =
                {
                        new ContaoDiscrete(configuration),
                        new DrupalDiscrete(configuration),
                        new JimdoDiscrete(configuration),
                        new JoomlaDiscrete(configuration),
                        new Typo3Discrete(configuration),
                        new WebToDateDiscrete(configuration),
                        new SiquandoDiscrete(configuration),
                        new WordPressDiscrete(configuration),
                        new NorvoFenDiscrete(configuration),
                        new GeneralDiscrete(configuration),
                    };

                foreach (DiscreteBase possible in possibles.Where(d => d.IsSuitableForHtml(htmlContent)))
                {
                    int unknownTryCount = configuration.GetUnknownTryCount();

                    if (possible.CmsType != CmsType.Unknown || unknownTryCount > MaxUnknownTryCount)
                    {
                        configuration.SetCachedDiscrete(possible);
                    }

                    if (possible.CmsType == CmsType.Unknown)
                    {
                        configuration.SetUnknownTryCount(unknownTryCount+1);
                    }

                    return possible;
                }

                throw new Exception("No discrete implementation found for given HTML content.");
            }

            return discrete;
        }
    }
    #endregion DiscreteFactory
}
