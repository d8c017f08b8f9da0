/*
 * Binds a memo editor, a grid and a save button by name. Only the button's click is routed, to
 * CheckReportCommonAction.doSave.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class CheckReportCommonForm : Form
    {
        internal MemoEdit ReportContent;
        internal XWGrid grid;
        internal Button save;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.ReportContent = base.GetControl<MemoEdit>("ReportContent");
            this.grid = base.GetControl<XWGrid>("grid");
            this.save = base.GetControl<Button>("save");
            CheckReportCommonAction action = (CheckReportCommonAction)base.Action;
            // ReportContent and grid have no handlers. The action has to reach them through these
            // fields.
            this.save.Click += new System.EventHandler(action.doSave);
        }
    }
}
