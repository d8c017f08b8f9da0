/*
 * Binds the combination query type detail form to a CombinationQueryTypeDetailAction.
 * InitializeAction stores twelve named controls in the partial class's fields. It then wires the
 * form's Loading event, three grid events and three button clicks to the action's handlers. The
 * button clicks are subscribed through the stored fields, so those fields must be assigned above
 * before the += lines run.
 */
using CarpaClient.Vch.Combination;
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;

namespace SelneFen.Vch.Combination
{
    public partial class CombinationQueryTypeDetailForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.userCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
            this.fullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");
            this.billType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.lblData = this.GetControl<Galbenia.Windows.Controls.Label>("lblData");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // tReport is stored, but unlike in the sale-type gather form, no GetMasterData handler
            // is attached to it here.
            this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.btnRed = this.GetControl<Galbenia.Windows.Controls.Button>("btnRed");
            this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            CombinationQueryTypeDetailAction __action = (CombinationQueryTypeDetailAction)Action;
            this.Loading += new EventHandler(__action.doLoading);
            grid.RowRendering += new EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__action.doRowRendering);
            // grid.RowDoubleClick and btnShowBill.Click both call doShowBill, so the two paths
            // share one handler.
            grid.RowDoubleClick += new EventHandler(__action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            // btnFilter's click goes to DoInput, not to a handler named doFilter as in the other
            // detail forms.
            this.btnFilter.Click += new System.EventHandler(__action.DoInput);
            this.btnRed.Click += new EventHandler(__action.doRed);
            this.btnShowBill.Click += new EventHandler(__action.doShowBill);
        }
    }
}
