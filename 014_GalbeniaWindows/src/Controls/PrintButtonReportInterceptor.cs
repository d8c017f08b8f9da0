using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Told before a print button's drop-down opens: it may allow or forbid printing and export
    /// on the report, and choose the style the drop-down starts from.
    /// </summary>
    public interface IPrintButtonReportInterceptor
    {
        void DoBeforeDropDown(PrintButtonReportInterceptorBeforeDropDownEventArgs e);
    }

    /// <summary>
    /// Told after a print button's drop-down has run the report, with the style it used.
    /// </summary>
    public interface IPrintButtonAfterReportInterceptor
    {
        void DoAfterDropDown(PrintButtonReportInterceptorAfterDropDownEventArgs e);
    }

    public class PrintButtonReportInterceptorBeforeDropDownEventArgs : EventArgs
    {
        public PrintButtonReportInterceptorBeforeDropDownEventArgs(ReportAction sender, int? styleIndex)
        {
            Sender = sender;
            StyleIndex = styleIndex;
        }

        /// <summary>
        /// The report of the print button.
        /// </summary>
        public ReportAction Sender { get; private set; }

        /// <summary>
        /// The style the drop-down starts from; none when null.
        /// </summary>
        public int? StyleIndex { get; set; }
    }

    public class PrintButtonReportInterceptorAfterDropDownEventArgs : EventArgs
    {
        public PrintButtonReportInterceptorAfterDropDownEventArgs(ReportAction sender, int? styleIndex)
        {
            Sender = sender;
            StyleIndex = styleIndex;
        }

        public ReportAction Sender { get; private set; }

        /// <summary>
        /// The style the report ran with; null when it had none.
        /// </summary>
        public int? StyleIndex { get; private set; }
    }
}
