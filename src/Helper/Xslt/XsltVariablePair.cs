/*
 * A plain mutable pairing of a name with a value of any type.
 */
using System.Xml.XPath;

namespace MireTix.Helper.Xslt
{
    public class XsltVariablePair
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}
