/*
 * Finds a Contao page's content as the first element with id "main", passed through the cleanup
 * hook; without it, the base headline-block or body detection decides.
 */
using System.Xml;
using MireTix.Importer.Base;

namespace MireTix.Discrete.Contao.Importer
{
	internal class ContaoContentNodeDetector : ContentNodeDetectorBase
	{
		public ContaoContentNodeDetector(XmlDocument doc)
			: base(doc)
		{
		}

		public override XmlNode Detect()
		{
			XmlNode mainContentNode = Doc.SelectSingleNode("//*[@id='main']");
			if (mainContentNode != null)
			{
				return RemoveNonContentStuff(mainContentNode);
			}
			return base.Detect();
		}

		/// <summary>
		/// Only delegates to the base, which returns the node unchanged, or null for null.
		/// </summary>
		protected override XmlNode RemoveNonContentStuff(XmlNode node)
		{
			return base.RemoveNonContentStuff(node);
		}
	}
}
