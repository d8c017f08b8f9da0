namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The settings of reports and of the open pages.
    /// </summary>
    public static partial class ClientSettings
    {
        /// <summary>
        /// The least version of the page's print control (CPrint) that reports run with.
        /// </summary>
        public static string RequiredCPrintVersion { get; set; }

        /// <summary>
        /// The least version of the report service's control (BelnoRel) that reports run with.
        /// </summary>
        public static string RequiredBelnoRelVersion { get; set; }

        /// <summary>
        /// The print control's folder for the report data it keeps.
        /// </summary>
        public static string CPrintDataDirName { get; set; }

        /// <summary>
        /// Reports go to the report service's control (BelnoRel) unless a report says otherwise.
        /// </summary>
        public static bool DefaultUseBelnoRel { get; set; }

        /// <summary>
        /// The report service's control hands reports to the local report service at
        /// ReportServicePort.
        /// </summary>
        public static bool DefaultUseBelnoRelService { get; set; }

        public static string ReportServicePort { get; set; }

        /// <summary>
        /// The most pages open at once in the page area; 0 for no limit.
        /// </summary>
        public static int MaxMDIPageCount { get; set; }
    }
}
