namespace CarpaClient.Report
{
    /// <summary>
    /// The modes ReportCommon.SetReportMode(grid, mode) sets a report grid in. Mode 0 is the data grid
    /// (数据表格模式, Common/SalesCommon), the one that applies the export and expression rights.
    /// </summary>
    public static class ReportMode
    {
        // the pages' modes that no file numbers
        public const int ExcelReport = 1;
        public const int 分析模式 = 2;
        public const int UserConfig = 3;
    }
}
