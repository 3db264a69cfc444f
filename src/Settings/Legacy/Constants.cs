namespace Zenlavo.Settings.Legacy
{
    /// <summary>
    /// Values the legacy settings compare against.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// No row, no login, no application.
        /// </summary>
        public const int ZERO = 0;
    }
}
