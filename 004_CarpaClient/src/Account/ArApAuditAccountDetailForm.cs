/*
 * Wires the detail grid form to ArApAuditAccountDetailAction. Each named control is fetched either
 * into a field or, for _button1, _button2 and one grid number column, into a local. Then the
 * form's Loaded event, the grid's reset, binding, row-hover and double-click events, the column's
 * double-click and every button click are routed to the action's handlers.
 */
namespace CarpaClient.Account
{
    
    
    public class ArApAuditAccountDetailForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button BillTotal;
        
        internal Galbenia.Windows.Controls.Button PtypeDetail;
        
        internal Galbenia.Windows.Controls.Button AccountDetail;
        
        internal Galbenia.Windows.Controls.Button HiddenReconciliation;
        
        internal Galbenia.Windows.Controls.Button ShowReconciliation;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // These three locals are not kept in fields, so after this method returns other code
            // has to look them up by name again.
            Galbenia.Windows.Controls.XWNumberColumn _卍grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.BillTotal = this.GetControl<Galbenia.Windows.Controls.Button>("BillTotal");
            this.PtypeDetail = this.GetControl<Galbenia.Windows.Controls.Button>("PtypeDetail");
            this.AccountDetail = this.GetControl<Galbenia.Windows.Controls.Button>("AccountDetail");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.HiddenReconciliation = this.GetControl<Galbenia.Windows.Controls.Button>("HiddenReconciliation");
            this.ShowReconciliation = this.GetControl<Galbenia.Windows.Controls.Button>("ShowReconciliation");
            ArApAuditAccountDetailAction imp = ((ArApAuditAccountDetailAction)(this.Action));
            this.Loaded += imp.onLoaded;
            this.grid.AfterReset += imp.doAfterRest;
            this.grid.RowMouseEnter += imp.doRowMouseEnter;
            // A row double-click goes to doShowBill, while _button2 goes to doBill, which is a
            // different handler.
            this.grid.RowDoubleClick += imp.doShowBill;
            this.grid.AfterDataBind += imp.DoAfterDataBind;
            this.grid.BeforeDataBind += imp.doBeforeDataBind;
            // doReconciliation here and DoReconciliation below are distinct members because C#
            // names are case-sensitive. The column's double-click goes to the lowercase one.
            _卍grid卍xWNumberColumn1.DoubleClick += imp.doReconciliation;
            _button1.Click += imp.doSearch;
            BillTotal.Click += imp.doBillTotal;
            PtypeDetail.Click += imp.doPtypeDetail;
            AccountDetail.Click += imp.doAccountDetail;
            _button2.Click += imp.doBill;
            // HiddenReconciliation and ShowReconciliation share DoReconciliation, so clicking
            // either button runs the same handler.
            HiddenReconciliation.Click += imp.DoReconciliation;
            ShowReconciliation.Click += imp.DoReconciliation;
        }
    }
}
