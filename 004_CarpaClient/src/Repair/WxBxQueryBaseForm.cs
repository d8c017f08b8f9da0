/*
 * Wires a query form with a date label, a grid, a print button and four named buttons, each routed
 * to its own action handler. The unnamed query button refreshes through doGridPagerRefresh. Moving
 * the mouse onto a grid row raises RowMouseEnter, which the action receives along with the row's
 * event args.
 */
namespace CarpaClient.Repair
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class WxBxQueryBaseForm : Form
    {
        internal Label queryDate;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal Button person;
        
        internal Button gotoBtn;
        
        internal Button visit;
        
        internal Button bill;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.queryDate = this.GetControl<Label>("queryDate");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            // The query button is kept only as a local, unlike the four named buttons that get
            // fields.
            Button _btnQuery = this.GetControl<Button>("__button1");
            this.person = this.GetControl<Button>("person");
            this.gotoBtn = this.GetControl<Button>("gotoBtn");
            this.visit = this.GetControl<Button>("visit");
            this.bill = this.GetControl<Button>("bill");
            WxBxQueryBaseAction action = ((WxBxQueryBaseAction)(this.Action));
            grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            // The query button calls doGridPagerRefresh, the same handler name SaleHzFxForm uses
            // for its query button.
            _btnQuery.Click += new System.EventHandler(action.doGridPagerRefresh);
            // person, gotoBtn, visit and bill each map to one handler; no two of them share a
            // handler.
            person.Click += new System.EventHandler(action.doPerson);
            gotoBtn.Click += new System.EventHandler(action.doGoto);
            visit.Click += new System.EventHandler(action.doVisit);
            bill.Click += new System.EventHandler(action.doBill);
        }
    }
}
