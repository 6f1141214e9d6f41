/*
 * Finds WordPress content as the first element with id content or wrapper_main, or with class
 * exactly content. It strips elements of class sidebar from that node before the base cleanup
 * runs; when nothing matches, the base detector decides.
 */
using System.Xml;
using MireTix.Helper.Xml;
using MireTix.Importer.Base;

namespace MireTix.Discrete.WordPress.Importer
{
    internal class WordPressContentNodeDetector : ContentNodeDetectorBase
    {
        public WordPressContentNodeDetector(XmlDocument doc)
            : base(doc)
        { }

        public override XmlNode Detect()
        {
            // Plain attribute equality is used, so class='content main' does not match.
            var contentNode = Doc.SelectSingleNode(@"//*[@id='content' or @id='wrapper_main' or @class='content']");
            if (contentNode != null)
            {
                return RemoveNonContentStuff(contentNode);
            }
            return base.Detect();
        }

        protected override XmlNode RemoveNonContentStuff(XmlNode node)
        {
            if (node != null)
            {
                // Only elements whose class is exactly 'sidebar' are removed.
                XmlHelper.RemoveAll(node.SelectNodes(@".//*[@class='sidebar']"));
            }
            return base.RemoveNonContentStuff(node);
        }
    }
}
