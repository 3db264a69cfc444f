namespace Zenlavo.Communication.MicrosoftSync.Common
{
    /// <summary>
    /// Base URLs come from the email settings on each read, so a changed setting applies to every
    /// request built afterwards.
    /// </summary>
    static class Constants
    {
        public static string BASE_URL_GRAPH_BETA => Database.DbLogon.SystemConfiguration.EmailSettings.GraphBetaUrl;
        public static string BASE_URL_GRAPH => Database.DbLogon.SystemConfiguration.EmailSettings.GraphUrl;
    }
}
