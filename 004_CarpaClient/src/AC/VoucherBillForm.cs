/*
 * Binds this voucher form's named controls to typed fields and routes their events to one
 * VoucherBillAction object. When the framework calls InitializeAction, each control is fetched by
 * name through GetControl. The form's Action is then cast once, and the form, header editors,
 * grid, grid columns, report action, menu items and buttons are each subscribed to a handler on
 * that object. The form holds no logic beyond this wiring; all behaviour lives in the action's
 * handlers. Every field stays null until InitializeAction has run, so no code may touch them
 * earlier.
 */
namespace CarpaClient.AC
{
    using System;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
using Button = Galbenia.Windows.Controls.Button;
using Label = Galbenia.Windows.Controls.Label;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
    
    /// <summary>
    /// Each field's name matches the control name passed to GetControl below. Renaming a field
    /// therefore leaves the lookup intact, but renaming the control in the layout means changing
    /// that string too.
    /// </summary>
    public class VoucherBillForm : Form
    {
        /// <summary>
        /// The hidden fields from BillType through IsCommission are only assigned in this class;
        /// nothing here reads their values or attaches a handler to them.
        /// </summary>
        internal HiddenField BillType;
        
        internal HiddenField BillNumberId;
        
        internal HiddenField PrintCount;
        
        internal HiddenField Period;
        
        internal HiddenField CashMoneyData;
        
        internal HiddenField IfCheck;
        
        internal HiddenField Audited;
        
        internal HiddenField FChecked;
        
        internal HiddenField OldStypeid;
        
        internal HiddenField OldSfullname;
        
        internal HiddenField AcEditSysVoucher;
        
        internal HiddenField AcEditOtherVoucher;
        
        internal HiddenField VoucherType;
        
        internal HiddenField HasPeriod;
        
        internal HiddenField OriginalFlowNo;
        
        internal HiddenField OriginalVGId;
        
        internal HiddenField Orders;
        
        /// <summary>
        /// The fields last and next are looked up like the other hidden fields and keep their
        /// lowercase names; no event is wired to either of them here.
        /// </summary>
        internal HiddenField last;
        
        internal HiddenField next;
        
        internal HiddenField BillFPeriod;
        
        internal HiddenField IsCommission;
        
        /// <summary>
        /// HeadTitle uses the Galbenia Label chosen by the using alias above, not the
        /// System.Windows.Controls one, and GetControl&lt;Label&gt; relies on that same alias.
        /// </summary>
        internal Label HeadTitle;
        
        internal TextLabel Currperiod;
        
        /// <summary>
        /// The editors BillDate, VGId, FlowNo, Subsite and FComment each get one handler in
        /// InitializeAction, while AttachfileCount is only looked up.
        /// </summary>
        internal DateEdit BillDate;
        
        internal DropDownEdit VGId;
        
        internal NumberEdit FlowNo;
        
        internal XWSelectorEdit Subsite;
        
        internal NumberEdit AttachfileCount;
        
        internal XWSelectorEdit FComment;
        
        /// <summary>
        /// The grid's own events are wired directly, but its columns are never stored as fields;
        /// they exist only as locals inside InitializeAction.
        /// </summary>
        internal XWGrid Grid;
        
        /// <summary>
        /// The footer labels from total through Maker are looked up only; no handler is attached to
        /// any of them.
        /// </summary>
        internal TextLabel total;
        
        internal TextLabel lendtotal;
        
        internal TextLabel loantotal;
        
        internal TextLabel totalUpper;
        
        internal TextLabel SourceBill;
        
        internal TextLabel Original;
        
        internal TextLabel exchangerate;
        
        internal TextLabel Standard;
        
        internal TextLabel AidFoot;
        
        internal TextLabel Checker;
        
        internal TextLabel Teller;
        
        internal TextLabel Accounting;
        
        internal TextLabel Review;
        
        internal TextLabel Maker;
        
        /// <summary>
        /// btnPrint is fetched but gets no event here, unlike acReport below, whose three report
        /// events are wired to the action.
        /// </summary>
        internal XWPrintButton btnPrint;
        
        internal ReportAction acReport;
        
        internal XWMenuButton BillAssistant;
        
        /// <summary>
        /// pmDropDown is looked up without a handler, while BillAssistant's Click goes to
        /// DoDropDownMenuClick.
        /// </summary>
        internal PopupMenu pmDropDown;
        
        /// <summary>
        /// Each menu item from btnMarkError to Source gets exactly one Click handler, and some
        /// handler names differ from the item names, so follow the wiring rather than the name.
        /// </summary>
        internal MenuItem btnMarkError;
        
        internal MenuItem btnDelete;
        
        internal MenuItem btnAudited;
        
        internal MenuItem btnReAduited;
        
        internal MenuItem btnCheck;
        
        internal MenuItem btnReCheck;
        
        internal MenuItem btnPostAccount;
        
        internal MenuItem btnRePostAccount;
        
        internal MenuItem btnWriteOff;
        
        internal MenuItem btnCanceled;
        
        internal MenuItem btnReCanceled;
        
        internal MenuItem Source;
        
        /// <summary>
        /// Each button from Modify to MakePriceLevel gets exactly one Click handler in
        /// InitializeAction.
        /// </summary>
        internal Button Modify;
        
        internal Button RefrenceTemp;
        
        internal Button InvokerTemp;
        
        internal Button Find;
        
        internal Button CashMoney;
        
        internal Button Left;
        
        internal Button Right;
        
        internal Button BillAdd;
        
        internal Button VaildataSave;
        
        internal Button SaveToAdd;
        
        internal Button MakePriceLevel;
        
        /// <summary>
        /// The attribute makes the debugger treat this method as non-user code, so stepping passes
        /// over the lookups and subscriptions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // All lookups run before any subscription, so every field is assigned by the time an
            // event is attached to it; subscribing on a field that is still null would throw
            // NullReferenceException.
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.PrintCount = this.GetControl<HiddenField>("PrintCount");
            this.Period = this.GetControl<HiddenField>("Period");
            this.CashMoneyData = this.GetControl<HiddenField>("CashMoneyData");
            this.IfCheck = this.GetControl<HiddenField>("IfCheck");
            this.Audited = this.GetControl<HiddenField>("Audited");
            this.FChecked = this.GetControl<HiddenField>("FChecked");
            this.OldStypeid = this.GetControl<HiddenField>("OldStypeid");
            this.OldSfullname = this.GetControl<HiddenField>("OldSfullname");
            this.AcEditSysVoucher = this.GetControl<HiddenField>("AcEditSysVoucher");
            this.AcEditOtherVoucher = this.GetControl<HiddenField>("AcEditOtherVoucher");
            this.VoucherType = this.GetControl<HiddenField>("VoucherType");
            this.HasPeriod = this.GetControl<HiddenField>("HasPeriod");
            this.OriginalFlowNo = this.GetControl<HiddenField>("OriginalFlowNo");
            this.OriginalVGId = this.GetControl<HiddenField>("OriginalVGId");
            this.Orders = this.GetControl<HiddenField>("Orders");
            this.last = this.GetControl<HiddenField>("last");
            this.next = this.GetControl<HiddenField>("next");
            this.BillFPeriod = this.GetControl<HiddenField>("BillFPeriod");
            this.IsCommission = this.GetControl<HiddenField>("IsCommission");
            this.HeadTitle = this.GetControl<Label>("HeadTitle");
            this.Currperiod = this.GetControl<TextLabel>("Currperiod");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.VGId = this.GetControl<DropDownEdit>("VGId");
            this.FlowNo = this.GetControl<NumberEdit>("FlowNo");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.AttachfileCount = this.GetControl<NumberEdit>("AttachfileCount");
            this.FComment = this.GetControl<XWSelectorEdit>("FComment");
            this.Grid = this.GetControl<XWGrid>("Grid");
            // Grid columns are fetched by their qualified names and kept in locals, since they are
            // used only to attach handlers and need no later access.
            XWSelectorColumn xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn xWSelectorColumn2 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn xWSelectorColumn3 = this.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            SelectorColumn selectorColumn1 = this.GetControl<SelectorColumn>("__卍Grid卍selectorColumn1");
            DropDownColumn dropDownColumn1 = this.GetControl<DropDownColumn>("__卍Grid卍dropDownColumn1");
            XWNumberColumn xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWNumberColumn xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            DropDownColumn dropDownColumn2 = this.GetControl<DropDownColumn>("__卍Grid卍dropDownColumn2");
            XWNumberColumn xWNumberColumn4 = this.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            this.total = this.GetControl<TextLabel>("total");
            this.lendtotal = this.GetControl<TextLabel>("lendtotal");
            this.loantotal = this.GetControl<TextLabel>("loantotal");
            this.totalUpper = this.GetControl<TextLabel>("totalUpper");
            this.SourceBill = this.GetControl<TextLabel>("SourceBill");
            this.Original = this.GetControl<TextLabel>("Original");
            this.exchangerate = this.GetControl<TextLabel>("exchangerate");
            this.Standard = this.GetControl<TextLabel>("Standard");
            this.AidFoot = this.GetControl<TextLabel>("AidFoot");
            this.Checker = this.GetControl<TextLabel>("Checker");
            this.Teller = this.GetControl<TextLabel>("Teller");
            this.Accounting = this.GetControl<TextLabel>("Accounting");
            this.Review = this.GetControl<TextLabel>("Review");
            this.Maker = this.GetControl<TextLabel>("Maker");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            this.btnMarkError = this.GetControl<MenuItem>("btnMarkError");
            this.btnDelete = this.GetControl<MenuItem>("btnDelete");
            this.btnAudited = this.GetControl<MenuItem>("btnAudited");
            this.btnReAduited = this.GetControl<MenuItem>("btnReAduited");
            this.btnCheck = this.GetControl<MenuItem>("btnCheck");
            this.btnReCheck = this.GetControl<MenuItem>("btnReCheck");
            this.btnPostAccount = this.GetControl<MenuItem>("btnPostAccount");
            this.btnRePostAccount = this.GetControl<MenuItem>("btnRePostAccount");
            this.btnWriteOff = this.GetControl<MenuItem>("btnWriteOff");
            this.btnCanceled = this.GetControl<MenuItem>("btnCanceled");
            this.btnReCanceled = this.GetControl<MenuItem>("btnReCanceled");
            this.Source = this.GetControl<MenuItem>("Source");
            this.Modify = this.GetControl<Button>("Modify");
            this.RefrenceTemp = this.GetControl<Button>("RefrenceTemp");
            this.InvokerTemp = this.GetControl<Button>("InvokerTemp");
            this.Find = this.GetControl<Button>("Find");
            this.CashMoney = this.GetControl<Button>("CashMoney");
            this.Left = this.GetControl<Button>("Left");
            this.Right = this.GetControl<Button>("Right");
            this.BillAdd = this.GetControl<Button>("BillAdd");
            this.VaildataSave = this.GetControl<Button>("VaildataSave");
            this.SaveToAdd = this.GetControl<Button>("SaveToAdd");
            this.MakePriceLevel = this.GetControl<Button>("MakePriceLevel");
            // The cast throws InvalidCastException if Action is not a VoucherBillAction, and that
            // happens before any event is wired.
            VoucherBillAction action = ((VoucherBillAction)(this.Action));
            // Form-level events come first: Loaded, Change, and Closing, whose CancelEventArgs
            // lets doFormClose cancel the close.
            this.Loaded += new EventHandler(action.doLoaded);
            this.Change += new EventHandler(action.doFormChange);
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.BillDate.Change += new EventHandler(action.DoBillDataChange);
            this.VGId.Change += new EventHandler(action.doRefreshFlowNoByVgId);
            // FlowNo is hooked on DataBind rather than Change, so doflowBind runs when data is
            // bound to the number editor, not when the user edits it.
            this.FlowNo.DataBind += new EventHandler(action.doflowBind);
            this.Subsite.Change += new EventHandler(action.doRefresh);
            // FComment reacts to the Enter key via EnterPress, not to Change.
            this.FComment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            // The grid reports both SelectionBeforeChanged and SelectionChanged, so
            // doSelectionBeforeChanged runs before the selection moves and doSelectionChanged
            // after.
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.DoCellBeginEdit);
            this.Grid.SummaryChanged += new EventHandler(action.DoGridSummaryChanged);
            this.Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            this.Grid.SelectionChanged += new EventHandler(action.doSelectionChanged);
            this.Grid.AfterDataBind += new EventHandler(action.doGridAfterDataBind);
            // From here on, handlers attach to columns, so each fires for edits in that column
            // across all rows, not for a single cell.
            xWSelectorColumn1.EnterPress += new EventHandler<SelectorEnterPressEventArgs>(action.doExpEnterPress);
            // The second and third selector columns share doUserCodeChange, so that handler serves
            // both columns.
            xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doUserCodeChange);
            xWSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.doUserCodeChange);
            selectorColumn1.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.DoAuxiliaryClick);
            selectorColumn1.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.DoAuxiliarySelected);
            selectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.DoSelectedChange);
            dropDownColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.getAccountRateAndSysrow);
            // The first number column has two handlers: a double-click runs doBalanceprice, and a
            // value change runs doBpriceChange.
            xWNumberColumn1.DoubleClick += new EventHandler(action.doBalanceprice);
            xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doBpriceChange);
            // The second and third number columns share DoKeyPress and DopriceChange, so a change
            // to either handler affects both columns.
            xWNumberColumn2.KeyPress += new EventHandler<ColumnKeyPressEventArgs>(action.DoKeyPress);
            xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.DopriceChange);
            xWNumberColumn3.KeyPress += new EventHandler<ColumnKeyPressEventArgs>(action.DoKeyPress);
            xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.DopriceChange);
            dropDownColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doBalanceTypeChange);
            xWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.doQtyChange);
            // acReport's three events let the action supply the detail list, the master data and
            // the report style when a report is built.
            this.acReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.DoIniDetailList);
            this.acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.DoGetMasterData);
            this.acReport.InitReportStyle += new EventHandler<ReportInitStyleEventArgs>(action.DoInitReportStyle);
            this.BillAssistant.Click += new EventHandler(action.DoDropDownMenuClick);
            // Each bill-state menu item maps to a handler on the action; note that btnPostAccount
            // calls doAudit, btnRePostAccount calls doConvertAudit, and btnWriteOff calls
            // doRedWord.
            this.btnMarkError.Click += new EventHandler(action.doMarkError);
            this.btnDelete.Click += new EventHandler(action.doDelete);
            this.btnAudited.Click += new EventHandler(action.doAudited);
            this.btnReAduited.Click += new EventHandler(action.doReAduited);
            this.btnCheck.Click += new EventHandler(action.doCheck);
            this.btnReCheck.Click += new EventHandler(action.doReCheck);
            this.btnPostAccount.Click += new EventHandler(action.doAudit);
            this.btnRePostAccount.Click += new EventHandler(action.doConvertAudit);
            this.btnWriteOff.Click += new EventHandler(action.doRedWord);
            this.btnCanceled.Click += new EventHandler(action.doCanceled);
            this.btnReCanceled.Click += new EventHandler(action.doReCanceled);
            this.Source.Click += new EventHandler(action.doSource);
            this.Modify.Click += new EventHandler(action.doModify);
            this.RefrenceTemp.Click += new EventHandler(action.doRefrenceTemp);
            this.InvokerTemp.Click += new EventHandler(action.doInvokerTemp);
            // Find calls findVoucher, and Left and Right below call doLeft and doRight.
            this.Find.Click += new EventHandler(action.findVoucher);
            this.CashMoney.Click += new EventHandler(action.doCashMoney);
            this.Left.Click += new EventHandler(action.doLeft);
            this.Right.Click += new EventHandler(action.doRight);
            this.BillAdd.Click += new EventHandler(action.DoVoucherBillAdd);
            // VaildataSave calls doSave, and SaveToAdd calls doSaveRefresh.
            this.VaildataSave.Click += new EventHandler(action.doSave);
            this.SaveToAdd.Click += new EventHandler(action.doSaveRefresh);
            this.MakePriceLevel.Click += new EventHandler(action.doMakePriceLevel);
        }
    }
}
