using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace MireTix.Helper
{
  internal static class StringFromFileReader
  {
    static StringFromFileReader()
    {
      // windows-1252 and the other code pages that saved pages declare.
      Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// Reads a file's text in its encoding: a byte-order mark, else the charset that the page
    /// declares in a meta tag, else UTF-8.
    /// </summary>
    public static string ReadAllText(string path)
    {
      byte[] bytes = File.ReadAllBytes(path);

      Encoding encoding = Encoding.UTF8;
      Match m = Regex.Match(Encoding.ASCII.GetString(bytes), @"<meta[^>]+charset\s*=\s*[""']?([\w.:-]+)", RegexOptions.IgnoreCase);
      if (m.Success)
      {
        try
        {
          encoding = Encoding.GetEncoding(m.Groups[1].Value);
        }
        catch (ArgumentException)
        {
        }
      }

      using (StreamReader reader = new StreamReader(new MemoryStream(bytes), encoding, true))
      {
        return reader.ReadToEnd();
      }
    }
  }
}
