/*
 * Finds Typo3 content as the first element whose id matches content[0-9]*\b and runs the inherited
 * cleanup on it; otherwise the general detector decides.
 */
using System.Xml;
using MireTix.Discrete.General.Importer;
using MireTix.Helper.Xslt;

namespace MireTix.Discrete.Typo3.Importer
{
    internal class Typo3ContentNodeDetector : GeneralContentNodeDetector
    {
        public Typo3ContentNodeDetector(XmlDocument doc)
            : base(doc)
        { }


        public override XmlNode Detect()
        {
            // The pattern has no anchor before 'content', so ids such as maincontent, content2 or
            // content-box match, while contentarea does not.
            var contentNode = Doc.SelectSingleNode(@"//*[z:is-regex-match(@id, 'content[0-9]*\b')]", XPathHelper.GetCommonFunctionsContext());
            if (contentNode != null)
            {
                return RemoveNonContentStuff(contentNode);
            }
            return base.Detect();
        }
    }
}
