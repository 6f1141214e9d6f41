/*
 * Reads the description, keywords and generator meta tags of a parsed page into a PageMetaInfos
 * object. Each value comes from the first meta element whose name matches and that has a content
 * attribute. The XPath match on the name and its value is case-sensitive. A missing tag, or a null
 * document, leaves the matching property null.
 */
using System.Xml;
using MireTix.Helper;

namespace MireTix.Importer.Helper
{
  internal static class PageMetaInfoParser
  {
    public static PageMetaInfos Parse(XmlDocument document)
    {
      PageMetaInfos result = new PageMetaInfos();

      if (document != null)
      {
        XmlNode descriptionNode = document.SelectSingleNode("//meta[@name='description' and @content]");
        if (descriptionNode != null && descriptionNode.Attributes != null)
        {
          string desc = descriptionNode.Attributes["content"].Value;
          // The description is capped at 255 characters, so a 300-character text keeps only its
          // first 255.
          result.Description = desc.Length > 255 ? desc.Substring(0, 255) : desc;
        }

        XmlNode keywordsNode = document.SelectSingleNode("//meta[@name='keywords' and @content]");
        if (keywordsNode != null && keywordsNode.Attributes != null)
        {
          result.Keywords = keywordsNode.Attributes["content"].Value;
        }

        XmlNode creatorNode = document.SelectSingleNode("//meta[@name='generator' and @content]");
        if (creatorNode != null && creatorNode.Attributes != null)
        {
          result.Generator = creatorNode.Attributes["content"].Value;
        }
      }

      return result;
    }
  }

  /// <summary>
  /// Holds the parsed meta values, and any property may be null.
  /// </summary>
  internal sealed class PageMetaInfos
  {
    public string Description { get; set; }
    public string Keywords { get; set; }
    public string Generator { get; set; }
  }
}
