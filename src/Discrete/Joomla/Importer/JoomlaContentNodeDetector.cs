/*
 * Picks the Joomla content area: the first element in document order with id maincolumn_middle or
 * a class attribute exactly "item-page", otherwise the base detection.
 */
using System.Xml;
using MireTix.Importer.Base;

namespace MireTix.Discrete.Joomla.Importer
{
	internal class JoomlaContentNodeDetector : ContentNodeDetectorBase
	{
		public JoomlaContentNodeDetector(XmlDocument doc)
			: base(doc)
		{
		}

		public override XmlNode Detect()
		{
			XmlNode mainContentNode = Doc.SelectSingleNode("//*[@id='maincolumn_middle' or @class='item-page']");
			if (mainContentNode != null)
			{
				return RemoveNonContentStuff(mainContentNode);
			}
			return base.Detect();
		}

		protected override XmlNode RemoveNonContentStuff(XmlNode node)
		{
			return base.RemoveNonContentStuff(node);
		}
	}
}
