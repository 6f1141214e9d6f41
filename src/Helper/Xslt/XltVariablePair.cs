using System.Xml.XPath;

namespace MireTix.Helper.Xslt
{
    public class XltVariablePair
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}
