/*
 * Lists the site types that detection can report; Unknown is first and so is the default value.
 */
namespace ObriZo.ContentDetectionShared
{
    internal enum CmsType
    {
        Unknown,
        Contao,
        Drupal,
        Jimdo,
        Joomla,
        Typo3,
        WebToDate,
        Siquando,
        WordPress,
        NorvoFen
    }
}
