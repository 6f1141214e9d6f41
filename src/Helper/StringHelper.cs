/*
 * Caps a string at a maximum length, and returns null or empty text, a non-positive limit or text
 * already short enough unchanged.
 */
namespace MireTix.Helper
{
  internal static class StringHelper
  {
    public static string LimitLength(string text, int maxLength)
    {
      if (string.IsNullOrEmpty(text) || maxLength <= 0 || text.Length <= maxLength)
      {
        return text;
      }

      // Trimming happens only for text over the limit, and it may bring the text within the limit:
      // "  abc  " with limit 5 becomes "abc".
      text = text.Trim();
      return text.Length <= maxLength ? text : text.Substring(0, maxLength);
    }
  }
}
