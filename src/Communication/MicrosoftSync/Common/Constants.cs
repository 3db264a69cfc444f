namespace Zenlavo.Communication.MicrosoftSync.Common
{
    /// <summary>
    /// Base URLs are mutable public statics; changing one affects every request built afterwards.
    /// </summary>
    static class Constants
    {
        public static string BASE_URL_GRAPH_BETA = "https://graph.microsoft.com/beta";
        public static string BASE_URL_GRAPH = "https://graph.microsoft.com/v1.0";
    }
}
