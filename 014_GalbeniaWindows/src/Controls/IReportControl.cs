namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A control that a report prints in its master part: ReportField is the caption printed,
    /// ReportText the text printed beside it, ReportVisible whether it is printed at all.
    /// </summary>
    public interface IReportControl
    {
        string ReportField { get; set; }

        string ReportText { get; set; }

        bool ReportVisible { get; set; }
    }
}
