/*
 * Carries one link's origin and target: the URL as written, the resolved absolute URI, the URI it
 * was resolved against, its type, element name and text. Identity rests only on AbsoluteUri. Links
 * written differently, such as about.html and ../about.html reaching the same file, are therefore
 * equal and hash alike, so lists and sets treat them as one target.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MireTix.Parser
{
    /// <summary>
    ///     A link found in a page: where it points and how it was written.
    ///     Two instances are equal when they point to the same absolute URI.
    /// </summary>
    [DebuggerDisplay("{OriginalUrl} -> {AbsoluteUri}")]
    public class UriResourceInformation
    {
        public UriResourceInformation(IParserFollowChecker followChecker, string originalUrl, Uri absoluteUri, Uri baseUri,
            UriType linkType, string elementName, string linkText)
        {
            FollowChecker = followChecker;
            OriginalUrl = originalUrl;
            AbsoluteUri = absoluteUri;
            BaseUri = baseUri;
            LinkType = linkType;
            ElementName = elementName;
            LinkText = linkText;
        }

        public IParserFollowChecker FollowChecker { get; private set; }
        public string OriginalUrl { get; private set; }
        public Uri AbsoluteUri { get; private set; }
        public Uri BaseUri { get; private set; }
        public UriType LinkType { get; private set; }
        public string ElementName { get; private set; }
        public string LinkText { get; private set; }

        public bool IsResourceUri
        {
            get { return LinkType == UriType.Resource; }
        }

        public bool IsElementType(string elementName)
        {
            // Element names compare ignoring case, so IMG matches img; a null ElementName matches
            // only a null argument.
            return string.Equals(ElementName, elementName, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            var other = obj as UriResourceInformation;
            // This is the static object.Equals, so two null URIs compare equal and a null on one
            // side does not throw.
            return other != null && Equals(AbsoluteUri, other.AbsoluteUri);
        }

        public override int GetHashCode()
        {
            // Null hashes to 0, which agrees with Equals treating two null URIs as equal.
            return AbsoluteUri == null ? 0 : AbsoluteUri.GetHashCode();
        }
    }

    public class UriResourceInformationCollection : List<UriResourceInformation>
    {
    }
}
