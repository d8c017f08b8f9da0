using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public class BillIndexStatReportLineForm : Form
    {
        internal HiddenField repname;
        internal HiddenField showItem;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Button ShowDeatil;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.repname = base.GetControl<HiddenField>("repname");
            this.showItem = base.GetControl<HiddenField>("showItem");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.ShowDeatil = base.GetControl<Button>("ShowDeatil");

            BillIndexStatReportLineAction action = (BillIndexStatReportLineAction)base.Action;
            this.Loading += new EventHandler(action.doFormLoading);
            this.ShowDeatil.Click += new EventHandler(action.doShowDeatil);
        }
    }
}
