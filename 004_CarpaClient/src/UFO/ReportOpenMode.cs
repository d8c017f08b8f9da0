namespace CarpaClient.UFO
{
    /// <summary>
    /// What SelCustomRpt opens a custom report for; CustomRptPage passes it on to the report page as
    /// "openmode", whose default there (0) is Add, as SelCustomRpt's own default is.
    /// </summary>
    public enum ReportOpenMode
    {
        Add,
        Edit,
        View
    }
}
