/*
 * Connects a balance regulation list form to BalanceRegulateListAction. Ten controls are looked up
 * into fields, then the form's Loaded event, the bank dropdown's Change and three buttons are
 * routed to the action. The three hidden fields, the account label, the grid and the
 * BalanceRegulateList report action get no handler here and are reachable only through their
 * fields.
 */
namespace CarpaClient.Teller
{
    
    
    /// <summary>
    /// BalanceRegulateListForm
    /// </summary>
    public class BalanceRegulateListForm : global::Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// isInit
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField isInit;
        
        /// <summary>
        /// stype
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField stype;
        
        /// <summary>
        /// cid
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField cid;
        
        /// <summary>
        /// ddlBank
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit ddlBank;
        
        /// <summary>
        /// txtAccount
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel txtAccount;
        
        /// <summary>
        /// grid
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// BalanceRegulateList
        /// </summary>
        internal global::Galbenia.Windows.Controls.ReportAction BalanceRegulateList;
        
        /// <summary>
        /// btnFilter
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnFilter;
        
        /// <summary>
        /// btnBussTransit
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnBussTransit;
        
        /// <summary>
        /// btnBankTransit
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnBankTransit;

        /// <summary>
        /// All fields are set before the cast and the subscriptions. Each subscription dereferences
        /// a field, so moving one above its lookup throws NullReferenceException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() 
        {
            this.isInit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isInit");
            this.stype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stype");
            this.cid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("cid");
            this.ddlBank = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlBank");
            this.txtAccount = this.GetControl<Galbenia.Windows.Controls.TextLabel>("txtAccount");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.BalanceRegulateList = this.GetControl<Galbenia.Windows.Controls.ReportAction>("BalanceRegulateList");
            this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.btnBussTransit = this.GetControl<Galbenia.Windows.Controls.Button>("btnBussTransit");
            this.btnBankTransit = this.GetControl<Galbenia.Windows.Controls.Button>("btnBankTransit");
            // The cast throws InvalidCastException if the form's Action is not a
            // BalanceRegulateListAction.
            global::CarpaClient.Teller.BalanceRegulateListAction rootAction = ((global::CarpaClient.Teller.BalanceRegulateListAction)(this.Action));
            // The form's own Loaded event goes to doLoaded, so that handler is driven by the form
            // rather than by a control.
            this.Loaded += new System.EventHandler(rootAction.doLoaded);
            // ddlBank is the only editor wired here; txtAccount is a label and gets no handler.
            this.ddlBank.Change += new System.EventHandler(rootAction.doChange);
            this.btnFilter.Click += new System.EventHandler(rootAction.doFilter);
            // btnBussTransit and btnBankTransit both call doBankTransit, so the handler must use
            // the sender to tell which button was pressed if the two should behave differently.
            this.btnBussTransit.Click += new System.EventHandler(rootAction.doBankTransit);
            this.btnBankTransit.Click += new System.EventHandler(rootAction.doBankTransit);
        }
    }
}
