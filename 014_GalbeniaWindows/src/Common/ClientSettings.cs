namespace Galbenia.Windows.Common
{
    /// <summary>
    /// Settings of the client, set once at start.
    /// </summary>
    public static partial class ClientSettings
    {
        /// <summary>
        /// Downloads of configuration and plugins show no progress display.
        /// </summary>
        public static bool NoTipsForDownload { get; set; }

        /// <summary>
        /// The characters that text entered by the user may not hold (the start sets them; the
        /// pages that refuse such text name them in their alert).
        /// </summary>
        public static string EditFilterChars { get; set; }

        /// <summary>
        /// The control that shows that the client waits, in place of the framework's own.
        /// </summary>
        public static IWaitingControl CustomWaitingControl { get; set; }

        /// <summary>
        /// Reports print at once when executed, rather than showing a preview first.
        /// </summary>
        public static bool PrintOnExecuteForReport { get; set; }

        /// <summary>
        /// A right click shows the host's own context menu; off, the framework's overlays take it.
        /// </summary>
        public static bool EnableSilverlightContextMenu { get; set; }

        /// <summary>
        /// Decides whether a control that names editions (VersionTag) or a module (ModuleTag) shows.
        /// </summary>
        internal static IVersionPermitProvider VersionPermitProvider { get; private set; }

        public static void RegisterVersionPermitProvider(IVersionPermitProvider provider)
        {
            VersionPermitProvider = provider;
        }
    }

    public interface IVersionPermitProvider
    {
        bool GetVisible(object sender, string versionTag, string moduleTag);
    }
}
