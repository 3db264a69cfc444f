/*
 * HTTP verbs in upper case, so ToString yields GET, PUT, POST, DELETE and PATCH.
 */
namespace Zenlavo.Http.Rest
{
    public enum HttpMethod
    {
        GET,
        PUT,
        POST,
        DELETE,
        PATCH
    }
}
