/*
 * Takes whichever element with id content or contentmax comes first in document order as the
 * content area, otherwise the base headline or body detection.
 */
using System.Xml;
using MireTix.Importer.Base;

namespace MireTix.Discrete.Siquando.Importer
{
	internal sealed class SiquandoContentNodeDetector : ContentNodeDetectorBase
	{
		public SiquandoContentNodeDetector(XmlDocument doc) : base(doc)
		{
		}

		public override XmlNode Detect()
		{
			XmlNode contentNode = Doc.SelectSingleNode("//*[@id='content'] | //*[@id='contentmax']");
			if (contentNode != null)
			{
				return RemoveNonContentStuff(contentNode);
			}
			return base.Detect();
		}
	}
}
