namespace Galbenia.Windows.Common
{
    /// <summary>
    /// Settings of the client, set once at start.
    /// </summary>
    public static class ClientSettings
    {
        /// <summary>
        /// Downloads of configuration and plugins show no progress display.
        /// </summary>
        public static bool NoTipsForDownload { get; set; }
    }
}
