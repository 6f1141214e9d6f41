/*
 * Takes the first element with id "content" as the page content, cleaned by RemoveNonContentStuff,
 * else falls back to the base headline-block or body detection.
 */
using System.Xml;
using MireTix.Importer.Base;

namespace MireTix.Discrete.General.Importer
{
	internal class GeneralContentNodeDetector : ContentNodeDetectorBase
	{
		public GeneralContentNodeDetector(XmlDocument doc) : base(doc)
		{
		}

		public override XmlNode Detect()
		{
			XmlNode contentNode = Doc.SelectSingleNode("//*[@id='content']");
			if (contentNode != null)
			{
				return RemoveNonContentStuff(contentNode);
			}
			return base.Detect();
		}
	}
}
