using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The print button of a page: its Action is the page's ReportAction. A press drops down the
    /// ways the report may run (print and preview when it allows printing, export when it allows
    /// exporting); the report runs in the style last used from this button. The report's
    /// interceptors are told before the drop-down opens and after the report has run.
    /// </summary>
    public class XWPrintButton : Button
    {
        readonly ContextMenu dropDown = new ContextMenu();
        int? styleIndex;

        /// <summary>
        /// The page's ReportAction that this button runs (the button's Action, seen as the report;
        /// null when the action is none or no report), so that pages can handle its events.
        /// </summary>
        public new ReportAction Action
        {
            get { return base.Action as ReportAction; }
            set { base.Action = value; }
        }

        protected override void ExecuteAction()
        {
            ReportAction report = Action as ReportAction;
            if (report == null)
            {
                base.ExecuteAction();
                return;
            }
            PrintButtonReportInterceptorBeforeDropDownEventArgs before = new PrintButtonReportInterceptorBeforeDropDownEventArgs(report, styleIndex);
            IPrintButtonReportInterceptor interceptor = ReportAction.DropDownPanelReportInterceptor;
            if (interceptor != null) interceptor.DoBeforeDropDown(before);
            styleIndex = before.StyleIndex;

            dropDown.Items.Clear();
            if (report.AllowPrint == true)
            {
                AddChoice("打印", report, ReportExecuteAction.Print);
                AddChoice("预览", report, ReportExecuteAction.Preview);
            }
            if (report.AllowExport == true) AddChoice("导出", report, ReportExecuteAction.Export);
            if (dropDown.Items.Count == 0) return;
            dropDown.PlacementTarget = this;
            dropDown.Placement = PlacementMode.Bottom;
            dropDown.IsOpen = true;
        }

        void AddChoice(string text, ReportAction report, ReportExecuteAction executeAction)
        {
            System.Windows.Controls.MenuItem item = new System.Windows.Controls.MenuItem { Header = text };
            item.Click += delegate { Run(report, executeAction); };
            dropDown.Items.Add(item);
        }

        /// <summary>
        /// Runs the report in the chosen style (when the report offers it) and tells the after
        /// interceptor the style it ran with.
        /// </summary>
        void Run(ReportAction report, ReportExecuteAction executeAction)
        {
            int? used = styleIndex;
            EventHandler<ReportInitStyleEventArgs> chooseStyle = delegate(object sender, ReportInitStyleEventArgs e)
            {
                if (styleIndex.HasValue && styleIndex.Value >= 0 && styleIndex.Value < e.Styles.Count) e.StyleIndex = styleIndex.Value;
                used = e.StyleIndex < 0 ? (int?)null : e.StyleIndex;
            };
            report.InitReportStyle += chooseStyle;
            try
            {
                report.Execute(executeAction);
            }
            finally
            {
                report.InitReportStyle -= chooseStyle;
            }
            styleIndex = used;
            IPrintButtonAfterReportInterceptor interceptor = ReportAction.AfterDropDownPanelReportInterceptor;
            if (interceptor != null) interceptor.DoAfterDropDown(new PrintButtonReportInterceptorAfterDropDownEventArgs(report, used));
        }
    }
}
