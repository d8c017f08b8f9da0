/*
 * Binds a voucher query screen to its VoucherQueryAction. InitializeAction looks up each named
 * control and keeps most of them in internal fields. It then routes grid events, toolbar button
 * clicks and menu item clicks to handler methods on the action, so every user gesture ends in one
 * method of that action object. All lookups come before all subscriptions, because each
 * subscription dereferences a field or local assigned in the lookup block. The constructor does
 * nothing.
 */
using System;



using System.Windows;

using System.Windows.Controls;




using Galbenia.Windows.Controls;



namespace CarpaClient.AC

{
    /// <summary>
    /// The fields are internal, so other classes in the same assembly can reach these controls, not
    /// only this form.
    /// </summary>
    public class VoucherQueryForm : Form

    {

        /// <summary>
        /// Nothing in this file reads or writes the values of the three hidden fields or the
        /// stypeFullName label after looking them up.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField actellerchk;
        internal Galbenia.Windows.Controls.HiddenField queryconditions;
        internal Galbenia.Windows.Controls.HiddenField StypeID;
        internal Galbenia.Windows.Controls.Label stypeFullName;
        /// <summary>
        /// The grid raises the row and data-bind events wired below. Its multi-select column is not
        /// a field and is fetched separately as a local.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// The voucher ReportAction is looked up, but it gets no handler in this file.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction voucher;
        internal Galbenia.Windows.Controls.Button btnFilter;
        internal Galbenia.Windows.Controls.Button btnRefresh;
        internal Galbenia.Windows.Controls.Button btnCheckCk;
        /// <summary>
        /// Each XWMenuButton is followed by its PopupMenu and the MenuItem fields of that group.
        /// Only the MenuItem clicks are subscribed; the menu buttons and popup menus themselves get
        /// no handlers here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton Base;
        internal Galbenia.Windows.Controls.PopupMenu BaseMenu;
        internal Galbenia.Windows.Controls.MenuItem btnAddNew;
        internal Galbenia.Windows.Controls.MenuItem btnEdit;
        internal Galbenia.Windows.Controls.MenuItem btnEditCashMoney;
        internal Galbenia.Windows.Controls.MenuItem btnMarkError;
        internal Galbenia.Windows.Controls.MenuItem btnDelete;
        internal Galbenia.Windows.Controls.XWMenuButton Audit;
        internal Galbenia.Windows.Controls.PopupMenu AuditMenu;
        internal Galbenia.Windows.Controls.MenuItem btnAudited;
        internal Galbenia.Windows.Controls.MenuItem btnReAduited;
        internal Galbenia.Windows.Controls.MenuItem btnAllAudited;
        internal Galbenia.Windows.Controls.MenuItem btnAllReAudited;
        internal Galbenia.Windows.Controls.XWMenuButton Check;
        internal Galbenia.Windows.Controls.PopupMenu CheckMenu;
        internal Galbenia.Windows.Controls.MenuItem btnCheck;
        internal Galbenia.Windows.Controls.MenuItem btnReCheck;
        internal Galbenia.Windows.Controls.MenuItem btnAllCheck;
        internal Galbenia.Windows.Controls.MenuItem btnAllReCheck;
        /// <summary>
        /// Audi is a separate group from Audit above. Its items post, re-post, write off and post
        /// all, and their handler names differ from the item names.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton Audi;
        internal Galbenia.Windows.Controls.PopupMenu AudiMenu;
        internal Galbenia.Windows.Controls.MenuItem btnPostAccount;
        internal Galbenia.Windows.Controls.MenuItem btnRePostAccount;
        internal Galbenia.Windows.Controls.MenuItem btnWriteOff;
        internal Galbenia.Windows.Controls.MenuItem btnPostAccountAll;
        internal Galbenia.Windows.Controls.MenuItem btnPostConvertAccountAll;
        internal Galbenia.Windows.Controls.XWMenuButton Canceled;
        internal Galbenia.Windows.Controls.PopupMenu CancelMenu;
        internal Galbenia.Windows.Controls.MenuItem btnCanceled;
        internal Galbenia.Windows.Controls.MenuItem btnReCanceled;
        internal Galbenia.Windows.Controls.XWMenuButton Other;
        internal Galbenia.Windows.Controls.PopupMenu OtherMenu;
        internal Galbenia.Windows.Controls.MenuItem btnSelSource;
        internal Galbenia.Windows.Controls.MenuItem btnExport;
        internal Galbenia.Windows.Controls.MenuItem PrintMore;
        internal Galbenia.Windows.Controls.MenuItem btnShowAssist;
        /// <summary>
        /// The four repair items vary by whether the repair is tied to the current Stype, the
        /// current Fperiod, or both.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton Repair;
        internal Galbenia.Windows.Controls.PopupMenu RepairMenu;
        internal Galbenia.Windows.Controls.MenuItem btnRepair;
        internal Galbenia.Windows.Controls.MenuItem btnFperiodRepair;
        internal Galbenia.Windows.Controls.MenuItem btnCurStypeRepair;
        internal Galbenia.Windows.Controls.MenuItem btnCurStypeFperiodRepair;



        /// <summary>
        /// Keeps a strict order of lookups first, then subscriptions. Moving a subscription above
        /// the assignment of its field would dereference an unassigned field.
        /// </summary>
        protected override void InitializeAction()

        {

            /// 通过GetControl方法获取窗体元素

            actellerchk = GetControl<Galbenia.Windows.Controls.HiddenField>("actellerchk");
            queryconditions = GetControl<Galbenia.Windows.Controls.HiddenField>("queryconditions");
            StypeID = GetControl<Galbenia.Windows.Controls.HiddenField>("StypeID");
            stypeFullName = GetControl<Galbenia.Windows.Controls.Label>("stypeFullName");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is needed only for its Change subscription, so it stays a
            // local. The lookup name must match the control's registered name character for
            // character.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            voucher = GetControl<Galbenia.Windows.Controls.ReportAction>("voucher");
            btnFilter = GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            btnRefresh = GetControl<Galbenia.Windows.Controls.Button>("btnRefresh");
            btnCheckCk = GetControl<Galbenia.Windows.Controls.Button>("btnCheckCk");
            Base = GetControl<Galbenia.Windows.Controls.XWMenuButton>("Base");
            BaseMenu = GetControl<Galbenia.Windows.Controls.PopupMenu>("BaseMenu");
            btnAddNew = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddNew");
            btnEdit = GetControl<Galbenia.Windows.Controls.MenuItem>("btnEdit");
            btnEditCashMoney = GetControl<Galbenia.Windows.Controls.MenuItem>("btnEditCashMoney");
            btnMarkError = GetControl<Galbenia.Windows.Controls.MenuItem>("btnMarkError");
            btnDelete = GetControl<Galbenia.Windows.Controls.MenuItem>("btnDelete");
            Audit = GetControl<Galbenia.Windows.Controls.XWMenuButton>("Audit");
            AuditMenu = GetControl<Galbenia.Windows.Controls.PopupMenu>("AuditMenu");
            btnAudited = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAudited");
            btnReAduited = GetControl<Galbenia.Windows.Controls.MenuItem>("btnReAduited");
            btnAllAudited = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAllAudited");
            btnAllReAudited = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAllReAudited");
            Check = GetControl<Galbenia.Windows.Controls.XWMenuButton>("Check");
            CheckMenu = GetControl<Galbenia.Windows.Controls.PopupMenu>("CheckMenu");
            btnCheck = GetControl<Galbenia.Windows.Controls.MenuItem>("btnCheck");
            btnReCheck = GetControl<Galbenia.Windows.Controls.MenuItem>("btnReCheck");
            btnAllCheck = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAllCheck");
            btnAllReCheck = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAllReCheck");
            Audi = GetControl<Galbenia.Windows.Controls.XWMenuButton>("Audi");
            AudiMenu = GetControl<Galbenia.Windows.Controls.PopupMenu>("AudiMenu");
            btnPostAccount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPostAccount");
            btnRePostAccount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnRePostAccount");
            btnWriteOff = GetControl<Galbenia.Windows.Controls.MenuItem>("btnWriteOff");
            btnPostAccountAll = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPostAccountAll");
            btnPostConvertAccountAll = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPostConvertAccountAll");
            Canceled = GetControl<Galbenia.Windows.Controls.XWMenuButton>("Canceled");
            CancelMenu = GetControl<Galbenia.Windows.Controls.PopupMenu>("CancelMenu");
            btnCanceled = GetControl<Galbenia.Windows.Controls.MenuItem>("btnCanceled");
            btnReCanceled = GetControl<Galbenia.Windows.Controls.MenuItem>("btnReCanceled");
            Other = GetControl<Galbenia.Windows.Controls.XWMenuButton>("Other");
            OtherMenu = GetControl<Galbenia.Windows.Controls.PopupMenu>("OtherMenu");
            btnSelSource = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSelSource");
            btnExport = GetControl<Galbenia.Windows.Controls.MenuItem>("btnExport");
            PrintMore = GetControl<Galbenia.Windows.Controls.MenuItem>("PrintMore");
            btnShowAssist = GetControl<Galbenia.Windows.Controls.MenuItem>("btnShowAssist");
            Repair = GetControl<Galbenia.Windows.Controls.XWMenuButton>("Repair");
            RepairMenu = GetControl<Galbenia.Windows.Controls.PopupMenu>("RepairMenu");
            btnRepair = GetControl<Galbenia.Windows.Controls.MenuItem>("btnRepair");
            btnFperiodRepair = GetControl<Galbenia.Windows.Controls.MenuItem>("btnFperiodRepair");
            btnCurStypeRepair = GetControl<Galbenia.Windows.Controls.MenuItem>("btnCurStypeRepair");
            btnCurStypeFperiodRepair = GetControl<Galbenia.Windows.Controls.MenuItem>("btnCurStypeFperiodRepair");
            // The explicit cast throws InvalidCastException if the form's Action is any other
            // type, so this form works only with a VoucherQueryAction attached.
            VoucherQueryAction action = (VoucherQueryAction)this.Action;
            // Double-clicking a row runs doShowBill, and AfterDataBind lets the action react each
            // time the grid finishes binding data.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
            // These two events carry typed argument classes, so doRowMouseEnter and doRending must
            // accept DataGridRowMouseEnterEventArgs and DataGridRowRenderingEventArgs
            // respectively.
            this.grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowRendering += new EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            // A change in the multi-select column reaches doBillids with ColumnChangeEventArgs.
            multiSelectColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doBillids);
            btnFilter.Click += new EventHandler(action.doFilter);
            btnRefresh.Click += new EventHandler(action.doRefresh);
            btnCheckCk.Click += new EventHandler(action.doCheckCk);
            // Each item of the Base menu (add, edit, cash money edit, mark error, delete) maps to
            // the action method of the matching name.
            this.btnAddNew.Click += new EventHandler(action.doAdd);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            this.btnEditCashMoney.Click += new EventHandler(action.doEditCashMoney);
            this.btnMarkError.Click += new EventHandler(action.doMarkError);
            this.btnDelete.Click += new EventHandler(action.doDelete);
            // The Audit items map one to one: single and All variants of audit and re-audit.
            // btnReAduited is spelled that way, matching its handler doReAduited.
            this.btnAudited.Click += new EventHandler(action.doAudited);
            this.btnReAduited.Click += new EventHandler(action.doReAduited);
            this.btnAllAudited.Click += new EventHandler(action.doAllAudited);
            this.btnAllReAudited.Click += new EventHandler(action.doAllReAudited);
            // The Check menu follows the same pattern as Audit: check and re-check, each as a
            // single and an All variant.
            this.btnCheck.Click += new EventHandler(action.doCheck);
            this.btnReCheck.Click += new EventHandler(action.doReCheck);
            this.btnAllCheck.Click += new EventHandler(action.doAllCheck);
            this.btnAllReCheck.Click += new EventHandler(action.doAllReCheck);
            // The handler names here differ from the item names: btnPostAccount runs doAudit,
            // btnRePostAccount runs doConvertAudit, btnWriteOff runs doRedWord, and the two All
            // items run doAuditAll and doConvertAuditAll. Searching by item name will not find
            // these handlers.
            this.btnPostAccount.Click += new EventHandler(action.doAudit);
            this.btnRePostAccount.Click += new EventHandler(action.doConvertAudit);
            this.btnWriteOff.Click += new EventHandler(action.doRedWord);
            this.btnPostAccountAll.Click += new EventHandler(action.doAuditAll);
            this.btnPostConvertAccountAll.Click += new EventHandler(action.doConvertAuditAll);
            // The Canceled menu has one pair: btnCanceled and btnReCanceled.
            this.btnCanceled.Click += new EventHandler(action.doCanceled);
            this.btnReCanceled.Click += new EventHandler(action.doReCanceled);
            // The Other menu items run source selection, export, multi-print and the assist
            // display.
            this.btnSelSource.Click += new EventHandler(action.doSelSource);
            this.btnExport.Click += new EventHandler(action.doExport);
            this.PrintMore.Click += new EventHandler(action.doPrintMore);
            this.btnShowAssist.Click += new EventHandler(action.doShowAssist);
            // btnFperiodRepair runs doCurFperiodRepair; the other three repair items run handlers
            // whose names match the item names.
            this.btnRepair.Click += new EventHandler(action.doRepair);
            this.btnFperiodRepair.Click += new EventHandler(action.doCurFperiodRepair);
            this.btnCurStypeRepair.Click += new EventHandler(action.doCurStypeRepair);
            this.btnCurStypeFperiodRepair.Click += new EventHandler(action.doCurStypeFperiodRepair);
        }



        /// <summary>
        /// Does no setup of its own; all lookups and event wiring happen in InitializeAction.
        /// </summary>
        public VoucherQueryForm()

        {

        }



    }
}
