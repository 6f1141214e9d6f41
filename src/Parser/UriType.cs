/*
 * Content marks importable pages, Resource other local files, and Unknown external web links.
 */
namespace MireTix.Parser
{
    public enum UriType
    {
        Content,
        Resource,
        Unknown
    }
}
