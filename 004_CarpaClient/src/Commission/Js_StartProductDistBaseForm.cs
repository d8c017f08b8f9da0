/*
 * Wires a commission product-distribution report to Js_StartProductDistBaseAction after looking
 * its controls up by name. Loading runs doLoading and __button1 runs doQuery. The grid, print
 * controls, spacer and label get no handlers here and are kept in fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Commission
{
    public class Js_StartProductDistBaseForm : Form
    {
        internal Label commossionLable;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction btnReportName;
        internal HSpacer printPannel;

        public Js_StartProductDistBaseForm()
        {
        }

        protected override void InitializeAction()
        {
            this.commossionLable = this.GetControl<Label>("commossionLable");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            // btnReportName holds a ReportAction control, not a button.
            this.btnReportName = this.GetControl<ReportAction>("btnReportName");
            this.printPannel = this.GetControl<HSpacer>("printPannel");

            Button __button1 = this.GetControl<Button>("__button1");

            Js_StartProductDistBaseAction action = (Js_StartProductDistBaseAction)this.Action;
            this.Loading += new EventHandler(action.doLoading);
            __button1.Click += new EventHandler(action.doQuery);
        }
    }
}
