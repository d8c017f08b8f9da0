namespace CarpaClient.Other
{
    /// <summary>
    /// The report modes that the archive entry pages hand ReportCommon.SetReportMode: Default is
    /// its ordinary mode 0, in which the export and expression rights apply.
    /// </summary>
    public static class ArchivesEntryReportType
    {
        public const int Default = 0;
    }
}
