namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The print button of a page: its Action is the page's ReportAction, which offers the
    /// print, preview and export of the report.
    /// </summary>
    public class XWPrintButton : Button
    {
    }
}
