/*
 * Before the general cleanup runs, removes from the content node every descendant element that
 * IsIgnorableContentNode marks, then passes the pruned node on to the base. A null node skips the
 * pruning.
 */
using System.Linq;
using System.Xml;
using MireTix.Discrete.General.Importer;
using MireTix.Helper.Xml;

namespace MireTix.Discrete.WebToDate.Importer
{
	internal class WebToDateContentNodeDetector : GeneralContentNodeDetector
	{
		public WebToDateContentNodeDetector(XmlDocument doc)
			: base(doc)
		{
		}

		protected override XmlNode RemoveNonContentStuff(XmlNode node)
		{
			if (node != null)
			{
				node.SelectNodes(".//*").Cast<XmlNode>().Where(n => n.IsIgnorableContentNode()).RemoveAll();
			}
			return base.RemoveNonContentStuff(node);
		}
	}
}
