/*
 * Looks up the form's named controls, stores them in fields and routes their events to an
 * AccountTableAction. InitializeAction first looks up each control by its quoted name. It then
 * casts the form's Action once and attaches one handler per event, so every handler runs on that
 * single action instance and shares its state. The lookups must come before the subscriptions,
 * because each += reads a field that only its lookup sets. Warning 1591, for public members
 * without XML documentation, stays off until the matching restore at the end.
 */
#pragma warning disable 1591
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
    
    public class AccountTableForm : Form
    {
        /// <summary>
        /// Internal fields let other code in the same assembly reach these controls. Each stays
        /// null until InitializeAction assigns it. lblTitle and lblTitleSet are assigned but get no
        /// handler in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.Label lblTitleSet;
        internal Galbenia.Windows.Controls.TreeView tree;
        internal Galbenia.Windows.Controls.Button btn_Table_Add;
        internal Galbenia.Windows.Controls.Button btn_Table_Mod;
        internal Galbenia.Windows.Controls.Button btn_Table_Del;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btn_Account_Add;
        internal Galbenia.Windows.Controls.Button btn_Account_CopyAdd;
        internal Galbenia.Windows.Controls.Button btn_Account_Cate;
        internal Galbenia.Windows.Controls.Button btn_Account_Mod;
        internal Galbenia.Windows.Controls.Button btn_Account_Del;
        internal Galbenia.Windows.Controls.Button btnStart;
        internal Galbenia.Windows.Controls.Button btnStop;
        internal Galbenia.Windows.Controls.Button btnShowStopped;
        internal Galbenia.Windows.Controls.Button btn_AlsaLixport;
        internal Galbenia.Windows.Controls.Button btn_Import;
        internal Galbenia.Windows.Controls.Button btn_Active;
        internal Galbenia.Windows.Controls.Button btn_Distribution;
        internal Galbenia.Windows.Controls.Button btnAssistItemsChange;

        /// <summary>
        /// Does nothing beyond the base constructor. Control lookup and event wiring happen only in
        /// InitializeAction, so every field is still null right after construction.
        /// </summary>
        public AccountTableForm() : base()
        {
        }
        
        protected override void InitializeAction()
        {
            // Each lookup goes by the quoted string, so that string, not the field name, decides
            // which control is bound. If a lookup yields null, the matching += below throws a
            // NullReferenceException.
            this.lblTitle = GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.lblTitleSet = GetControl<Galbenia.Windows.Controls.Label>("lblTitleSet");
            this.tree = GetControl<Galbenia.Windows.Controls.TreeView>("tree");
            this.btn_Table_Add = GetControl<Galbenia.Windows.Controls.Button>("btn_Table_Add");
            this.btn_Table_Mod = GetControl<Galbenia.Windows.Controls.Button>("btn_Table_Mod");
            this.btn_Table_Del = GetControl<Galbenia.Windows.Controls.Button>("btn_Table_Del");
            this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btn_Account_Add = GetControl<Galbenia.Windows.Controls.Button>("btn_Account_Add");
            this.btn_Account_CopyAdd = GetControl<Galbenia.Windows.Controls.Button>("btn_Account_CopyAdd");
            this.btn_Account_Cate = GetControl<Galbenia.Windows.Controls.Button>("btn_Account_Cate");
            this.btn_Account_Mod = GetControl<Galbenia.Windows.Controls.Button>("btn_Account_Mod");
            this.btn_Account_Del = GetControl<Galbenia.Windows.Controls.Button>("btn_Account_Del");
            this.btnStart = GetControl<Galbenia.Windows.Controls.Button>("btnStart");
            this.btnStop = GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            this.btnShowStopped = GetControl<Galbenia.Windows.Controls.Button>("btnShowStopped");
            this.btn_AlsaLixport = GetControl<Galbenia.Windows.Controls.Button>("btn_AlsaLixport");
            this.btn_Import = GetControl<Galbenia.Windows.Controls.Button>("btn_Import");
            this.btn_Active = GetControl<Galbenia.Windows.Controls.Button>("btn_Active");
            this.btn_Distribution = GetControl<Galbenia.Windows.Controls.Button>("btn_Distribution");
            this.btnAssistItemsChange = GetControl<Galbenia.Windows.Controls.Button>("btnAssistItemsChange");
            // The cast throws InvalidCastException if base.Action is not an AccountTableAction or
            // a subclass of it. Running this method twice would attach every handler a second
            // time, since += adds a delegate rather than replacing one.
            var action = (AccountTableAction)base.Action;
            this.tree.SelectionChanged += action.doTreeViewChange;
            this.btn_Table_Add.Click += action.doAcTableAdd;
            this.btn_Table_Mod.Click += action.doAcTableEdt;
            this.btn_Table_Del.Click += action.doAcTableDel;
            // Double-clicking a grid row and clicking btn_Account_Mod both call doAcAccountEdt, so
            // a change to that handler affects both paths. Its signature has to fit both the
            // RowDoubleClick and the Click delegate types.
            this.grid.RowDoubleClick += action.doAcAccountEdt;
            // RowRendering is the only grid event here that is not a user action; it goes to
            // doRending, whose name is used as it stands.
            this.grid.RowRendering += action.doRending;
            this.btn_Account_Add.Click += action.doAcAccountAdd;
            this.btn_Account_CopyAdd.Click += action.doAcAccountReplicate;
            this.btn_Account_Cate.Click += action.doAcAccountCate;
            this.btn_Account_Mod.Click += action.doAcAccountEdt;
            this.btn_Account_Del.Click += action.doAcAccountDel;
            this.btnStart.Click += action.doStart;
            this.btnStop.Click += action.doStop;
            this.btnShowStopped.Click += action.doShowStopped;
            this.btn_AlsaLixport.Click += action.doAlsaLixport;
            this.btn_Import.Click += action.doImport;
            this.btn_Active.Click += action.doActiveAcTable;
            this.btn_Distribution.Click += action.doDistribution;
            this.btnAssistItemsChange.Click += action.doAssistItemsChange;
        }
    }
}
#pragma warning restore 1591
