/*
 * Connects a commission report form to a NewB_Js_CommissionLineBaseAction. Five hidden fields hold
 * Type, ShowZero, StartDate, EndDate and IFall, and the report label, grid, print button, report
 * action and print spacer are kept as well. Nine subscriptions follow: form loading, two grid
 * events and six buttons. Of those six buttons, only btnShowZero is stored as a field.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Commission
{
    public class NewB_Js_CommissionLineBaseForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField Type;
        internal Galbenia.Windows.Controls.HiddenField ShowZero;
        internal Galbenia.Windows.Controls.HiddenField StartDate;
        internal Galbenia.Windows.Controls.HiddenField EndDate;
        internal Galbenia.Windows.Controls.HiddenField IFall;
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnShowZero;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.Type = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Type");
            this.ShowZero = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ShowZero");
            this.StartDate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("StartDate");
            this.EndDate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("EndDate");
            this.IFall = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IFall");
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button inputBtn = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // btnShowZero is the only button here kept as a field, so code outside this method can
            // reach it, unlike the local buttons around it.
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button btnTj = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnSeach = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button btnSum = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button butount = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");

            NewB_Js_CommissionLineBaseAction _action = ((NewB_Js_CommissionLineBaseAction)(this.Action));

            this.Loading += _action.doFormLoading;
            this.grid.RowDoubleClick += _action.doShowDetail;
            // The hover handler is named RowMouseEnter, without the do prefix the other handlers
            // carry. It is a method of the action, not the grid's own event.
            this.grid.RowMouseEnter += _action.RowMouseEnter;
            inputBtn.Click += _action.doInput;
            this.btnShowZero.Click += _action.doShowZero;
            btnTj.Click += _action.doShowDist;
            // btnSeach and a row double-click share doShowDetail, while btnSum uses
            // doShowSumDetail and btnTj uses doShowDist.
            btnSeach.Click += _action.doShowDetail;
            btnSum.Click += _action.doShowSumDetail;
            butount.Click += _action.doSerial;
        }
    }
}
