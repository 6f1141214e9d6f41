namespace MireTix.Helper
{
  internal static class StringHelper
  {
    public static string LimitLength(string text, int maxLength)
    {
      if (string.IsNullOrEmpty(text) || maxLength <= 0 || text.Trim().Length <= maxLength)
      {
        return text;
      }

      return text.Trim().Substring(0, maxLength);
    }
  }
}
