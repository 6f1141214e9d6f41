using System;

namespace MireTix.Parser
{
    public interface IParserFollowChecker
    {
        /// <summary>
        ///     Whether a link to the given URI is to be followed.
        /// </summary>
        bool WantFollowUri(Uri absoluteUri, UriType linkType);
    }
}
