/*
 * Connects a bill-rights form to its OperatorBillControlRightNewAction. InitializeAction looks up
 * each named control by string, stores the ones other code needs in internal fields, and
 * subscribes control events to handler methods on the form's Action. Clicks, drop-down changes,
 * tab selection and grid events all go to that one action object, which can read the same internal
 * fields because they are visible across the assembly. Buttons share handlers by group: 117 bill
 * buttons go to changeBill, 117 detail buttons go to changeBillDetail, and 22 report buttons go to
 * changeReport. All lookups run before the Action is cast and any event is subscribed.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
namespace CarpaClient.Service
{
	/// <summary>
	/// The only shown member is the InitializeAction override. Each internal field below is
	/// assigned there and stays null until it runs, so code reading a field before then gets null
	/// rather than a control.
	/// </summary>
	public class OperatorBillControlRightNewForm : Form
	{
		#region Controls

		/// <summary>
		/// etypeID, etypeName, billInfo and userCode are hidden fields that are looked up but get
		/// no event subscription. Whatever values they carry are read or written by other code
		/// through these fields; no handler is triggered by them.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField etypeID;
		internal Galbenia.Windows.Controls.HiddenField etypeName;
		internal Galbenia.Windows.Controls.HiddenField billInfo;
		internal Galbenia.Windows.Controls.HiddenField userCode;
		/// <summary>
		/// etype is the one selector edit on the form. Its Change event is routed to
		/// doselectchange, so a new selection reaches the action directly, without any button
		/// press.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit etype;
		/// <summary>
		/// defaultRad and simpleRad get no handler in InitializeAction. Code that needs to know
		/// which one is checked has to read these fields itself.
		/// </summary>
		internal Galbenia.Windows.Controls.RadioButton defaultRad;
		internal Galbenia.Windows.Controls.RadioButton simpleRad;
		/// <summary>
		/// limitCopy names both this button field and the action method its Click is subscribed to.
		/// They are separate members on separate objects: one is a control on this form, the other
		/// a method on the action.
		/// </summary>
		internal Galbenia.Windows.Controls.Button limitCopy;
		/// <summary>
		/// billPageControl is the only PageControl whose Selected event is subscribed, to
		/// DoChangeSelected. tab, tabdetail and reportTab are stored as fields but get no selection
		/// handler here.
		/// </summary>
		internal Galbenia.Windows.Controls.PageControl billPageControl;
		/// <summary>
		/// ddl, ddldetail and Reportddl all route Change to the same selectCategory handler. That
		/// handler gets only the sender and event arguments the drop-down passes, so that is its
		/// only per-call means of telling the three apart.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit ddl;
		/// <summary>
		/// tab is declared just ahead of the seven bill pages bill_Sale through bill_Member. Each
		/// of those pages has one named button field and a run of unnamed buttons, and the pages
		/// suffixed 1 further down repeat the same pattern.
		/// </summary>
		internal Galbenia.Windows.Controls.PageControl tab;
		/// <summary>
		/// bill_Sale goes with selloutBillBtn and __button4 to __button23, 21 buttons in all, and
		/// every one of them fires changeBill.
		/// </summary>
		internal Galbenia.Windows.Controls.TabPage bill_Sale;
		internal Galbenia.Windows.Controls.Button selloutBillBtn;
		internal Galbenia.Windows.Controls.TabPage bill_Buy;
		internal Galbenia.Windows.Controls.Button buyOrderBillBtn;
		internal Galbenia.Windows.Controls.TabPage bill_Stock;
		internal Galbenia.Windows.Controls.Button allotBillBtn;
		internal Galbenia.Windows.Controls.TabPage bill_Wx;
		internal Galbenia.Windows.Controls.Button receiveBillBtn;
		/// <summary>
		/// wx177 sits in the middle of the bill_Wx buttons, between __button74 and __button75. Like
		/// its neighbours it fires changeBill; what sets it apart is that it has a field, so other
		/// code can reach it directly instead of by name.
		/// </summary>
		internal Galbenia.Windows.Controls.Button wx177;
		internal Galbenia.Windows.Controls.TabPage bill_ArAp;
		internal Galbenia.Windows.Controls.Button gatherAddBillBtn;
		internal Galbenia.Windows.Controls.TabPage bill_Account;
		internal Galbenia.Windows.Controls.Button expenseBillBtn;
		internal Galbenia.Windows.Controls.TabPage bill_Member;
		internal Galbenia.Windows.Controls.Button integral;
		/// <summary>
		/// billHeadGrid and grid both send AfterDataBind to DoDataGridAfterDataBind, so that one
		/// handler runs for two different grids. Any per-grid behaviour inside it has to depend on
		/// the sender.
		/// </summary>
		internal Galbenia.Windows.Controls.XWGrid billHeadGrid;
		/// <summary>
		/// billDetailPageControl, like reportPageControl, is typed TabPage although its name ends
		/// in PageControl. GetControl is called with TabPage for both, so the type argument and the
		/// field type must be changed together if the control's type changes.
		/// </summary>
		internal Galbenia.Windows.Controls.TabPage billDetailPageControl;
		/// <summary>
		/// ddldetail serves the detail pages as ddl serves the bill pages, and it shares
		/// selectCategory with ddl and Reportddl.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit ddldetail;
		internal Galbenia.Windows.Controls.PageControl tabdetail;
		internal Galbenia.Windows.Controls.TabPage bill_Sale1;
		internal Galbenia.Windows.Controls.Button selloutBillBtn1;
		internal Galbenia.Windows.Controls.TabPage bill_Buy1;
		internal Galbenia.Windows.Controls.Button buyOrderBillBtn1;
		internal Galbenia.Windows.Controls.TabPage bill_Stock1;
		internal Galbenia.Windows.Controls.Button allotBillBtn1;
		internal Galbenia.Windows.Controls.TabPage bill_Wx1;
		internal Galbenia.Windows.Controls.Button receiveBillBtn1;
		/// <summary>
		/// wx1771 mirrors wx177 on bill_Wx1: it sits between __button183 and __button184 and fires
		/// changeBillDetail instead of changeBill.
		/// </summary>
		internal Galbenia.Windows.Controls.Button wx1771;
		internal Galbenia.Windows.Controls.TabPage bill_ArAp1;
		internal Galbenia.Windows.Controls.Button gatherAddBillBtn1;
		internal Galbenia.Windows.Controls.TabPage bill_Account1;
		internal Galbenia.Windows.Controls.Button expenseBillBtn1;
		internal Galbenia.Windows.Controls.TabPage bill_Member1;
		internal Galbenia.Windows.Controls.Button integral1;
		/// <summary>
		/// grid has three column handlers (a check-box column change, that column's edit start, and
		/// a multi-select column change), billHeadGrid has one, and reportGrid has none subscribed
		/// here.
		/// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid;
		/// <summary>
		/// reportPageControl leads the report group: Reportddl, reportTab, five report pages and
		/// reportGrid. Every button in this group goes to changeReport rather than to changeBill or
		/// changeBillDetail.
		/// </summary>
		internal Galbenia.Windows.Controls.TabPage reportPageControl;
		internal Galbenia.Windows.Controls.DropDownEdit Reportddl;
		internal Galbenia.Windows.Controls.PageControl reportTab;
		internal Galbenia.Windows.Controls.TabPage report_Sale;
		/// <summary>
		/// The seven named report_Sale buttons plus __button222 to __button224 make ten sale-report
		/// buttons, and all ten fire changeReport.
		/// </summary>
		internal Galbenia.Windows.Controls.Button saleOrderBillReportBtn;
		internal Galbenia.Windows.Controls.Button saleOrderBillNotCompleteReportBtn;
		internal Galbenia.Windows.Controls.Button saleOrderBillAlarmReportBtn;
		internal Galbenia.Windows.Controls.Button saleOrderBillSumReportBtn;
		internal Galbenia.Windows.Controls.Button saleOrderBillGroupReportBtn;
		internal Galbenia.Windows.Controls.Button saleOrderBillBuyReportBtn;
		internal Galbenia.Windows.Controls.Button saleOrderReportBtn;
		internal Galbenia.Windows.Controls.TabPage report_Buy;
		internal Galbenia.Windows.Controls.Button buyOrderBillReportBtn;
		/// <summary>
		/// NobuyOrderBillBtn lacks the ReportBtn suffix of its neighbours but is wired to
		/// changeReport like every other report_Buy button, not to changeBill.
		/// </summary>
		internal Galbenia.Windows.Controls.Button NobuyOrderBillBtn;
		internal Galbenia.Windows.Controls.Button buyOrderBillAlarmReportBtn;
		internal Galbenia.Windows.Controls.Button buyOrderReportBtn;
		internal Galbenia.Windows.Controls.TabPage report_Stock;
		internal Galbenia.Windows.Controls.Button stockStatusReportBtn;
		internal Galbenia.Windows.Controls.TabPage report_BillIndex;
		internal Galbenia.Windows.Controls.Button draftListReportBtn;
		internal Galbenia.Windows.Controls.TabPage report_VoucherBill;
		internal Galbenia.Windows.Controls.Button VoucherBillBtn;
		/// <summary>
		/// reportGrid is the last control looked up and the only grid with no event subscribed in
		/// InitializeAction.
		/// </summary>
		internal Galbenia.Windows.Controls.XWGrid reportGrid;
        #endregion

		#region Action installing code
        /// <summary>
        /// DebuggerNonUserCode marks this method as non-user code, so a debugger with Just My Code
        /// on steps over it; breakpoints belong in the action's handlers. Each += below adds one
        /// more delegate, so running this method twice on the same controls would make each handler
        /// run twice per event.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // Each GetControl call fetches a control by its string name and the given type. The
            // string is the only link between a field and its control, so renaming a control means
            // changing the string passed here.
            this.etypeID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("etypeID");
            this.etypeName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("etypeName");
            this.billInfo = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billInfo");
            this.userCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
            this.etype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
            this.defaultRad = this.GetControl<Galbenia.Windows.Controls.RadioButton>("defaultRad");
            this.simpleRad = this.GetControl<Galbenia.Windows.Controls.RadioButton>("simpleRad");
            this.limitCopy = this.GetControl<Galbenia.Windows.Controls.Button>("limitCopy");
            // __button1 to __button3 are kept only as locals. Once InitializeAction returns, no
            // field on the form refers to them, and their only lasting link to the action is the
            // Click subscription to selectAll, saveSimple and save.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // Lookups run in the same sequence as the field declarations, with unnamed buttons
            // placed between their named neighbours. The subscriptions below repeat that sequence,
            // which makes it easy to match a lookup with its handler.
            this.billPageControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("billPageControl");
            this.ddl = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddl");
            this.tab = this.GetControl<Galbenia.Windows.Controls.PageControl>("tab");
            this.bill_Sale = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Sale");
            this.selloutBillBtn = this.GetControl<Galbenia.Windows.Controls.Button>("selloutBillBtn");
            // __button4 to __button23 are fetched for bill_Sale but not stored. The changeBill
            // handler that receives their clicks can tell them apart only through the arguments
            // each click passes.
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button __button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button __button6 = this.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            Galbenia.Windows.Controls.Button __button7 = this.GetControl<Galbenia.Windows.Controls.Button>("__button7");
            Galbenia.Windows.Controls.Button __button8 = this.GetControl<Galbenia.Windows.Controls.Button>("__button8");
            Galbenia.Windows.Controls.Button __button9 = this.GetControl<Galbenia.Windows.Controls.Button>("__button9");
            Galbenia.Windows.Controls.Button __button10 = this.GetControl<Galbenia.Windows.Controls.Button>("__button10");
            Galbenia.Windows.Controls.Button __button11 = this.GetControl<Galbenia.Windows.Controls.Button>("__button11");
            Galbenia.Windows.Controls.Button __button12 = this.GetControl<Galbenia.Windows.Controls.Button>("__button12");
            Galbenia.Windows.Controls.Button __button13 = this.GetControl<Galbenia.Windows.Controls.Button>("__button13");
            Galbenia.Windows.Controls.Button __button14 = this.GetControl<Galbenia.Windows.Controls.Button>("__button14");
            Galbenia.Windows.Controls.Button __button15 = this.GetControl<Galbenia.Windows.Controls.Button>("__button15");
            Galbenia.Windows.Controls.Button __button16 = this.GetControl<Galbenia.Windows.Controls.Button>("__button16");
            Galbenia.Windows.Controls.Button __button17 = this.GetControl<Galbenia.Windows.Controls.Button>("__button17");
            Galbenia.Windows.Controls.Button __button18 = this.GetControl<Galbenia.Windows.Controls.Button>("__button18");
            Galbenia.Windows.Controls.Button __button19 = this.GetControl<Galbenia.Windows.Controls.Button>("__button19");
            Galbenia.Windows.Controls.Button __button20 = this.GetControl<Galbenia.Windows.Controls.Button>("__button20");
            Galbenia.Windows.Controls.Button __button21 = this.GetControl<Galbenia.Windows.Controls.Button>("__button21");
            Galbenia.Windows.Controls.Button __button22 = this.GetControl<Galbenia.Windows.Controls.Button>("__button22");
            Galbenia.Windows.Controls.Button __button23 = this.GetControl<Galbenia.Windows.Controls.Button>("__button23");
            // bill_Buy: buyOrderBillBtn plus __button24 to __button36, 14 buttons.
            this.bill_Buy = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Buy");
            this.buyOrderBillBtn = this.GetControl<Galbenia.Windows.Controls.Button>("buyOrderBillBtn");
            Galbenia.Windows.Controls.Button __button24 = this.GetControl<Galbenia.Windows.Controls.Button>("__button24");
            Galbenia.Windows.Controls.Button __button25 = this.GetControl<Galbenia.Windows.Controls.Button>("__button25");
            Galbenia.Windows.Controls.Button __button26 = this.GetControl<Galbenia.Windows.Controls.Button>("__button26");
            Galbenia.Windows.Controls.Button __button27 = this.GetControl<Galbenia.Windows.Controls.Button>("__button27");
            Galbenia.Windows.Controls.Button __button28 = this.GetControl<Galbenia.Windows.Controls.Button>("__button28");
            Galbenia.Windows.Controls.Button __button29 = this.GetControl<Galbenia.Windows.Controls.Button>("__button29");
            Galbenia.Windows.Controls.Button __button30 = this.GetControl<Galbenia.Windows.Controls.Button>("__button30");
            Galbenia.Windows.Controls.Button __button31 = this.GetControl<Galbenia.Windows.Controls.Button>("__button31");
            Galbenia.Windows.Controls.Button __button32 = this.GetControl<Galbenia.Windows.Controls.Button>("__button32");
            Galbenia.Windows.Controls.Button __button33 = this.GetControl<Galbenia.Windows.Controls.Button>("__button33");
            Galbenia.Windows.Controls.Button __button34 = this.GetControl<Galbenia.Windows.Controls.Button>("__button34");
            Galbenia.Windows.Controls.Button __button35 = this.GetControl<Galbenia.Windows.Controls.Button>("__button35");
            Galbenia.Windows.Controls.Button __button36 = this.GetControl<Galbenia.Windows.Controls.Button>("__button36");
            // bill_Stock is the largest bill page: allotBillBtn plus __button37 to __button62, 27
            // buttons.
            this.bill_Stock = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Stock");
            this.allotBillBtn = this.GetControl<Galbenia.Windows.Controls.Button>("allotBillBtn");
            Galbenia.Windows.Controls.Button __button37 = this.GetControl<Galbenia.Windows.Controls.Button>("__button37");
            Galbenia.Windows.Controls.Button __button38 = this.GetControl<Galbenia.Windows.Controls.Button>("__button38");
            Galbenia.Windows.Controls.Button __button39 = this.GetControl<Galbenia.Windows.Controls.Button>("__button39");
            Galbenia.Windows.Controls.Button __button40 = this.GetControl<Galbenia.Windows.Controls.Button>("__button40");
            Galbenia.Windows.Controls.Button __button41 = this.GetControl<Galbenia.Windows.Controls.Button>("__button41");
            Galbenia.Windows.Controls.Button __button42 = this.GetControl<Galbenia.Windows.Controls.Button>("__button42");
            Galbenia.Windows.Controls.Button __button43 = this.GetControl<Galbenia.Windows.Controls.Button>("__button43");
            Galbenia.Windows.Controls.Button __button44 = this.GetControl<Galbenia.Windows.Controls.Button>("__button44");
            Galbenia.Windows.Controls.Button __button45 = this.GetControl<Galbenia.Windows.Controls.Button>("__button45");
            Galbenia.Windows.Controls.Button __button46 = this.GetControl<Galbenia.Windows.Controls.Button>("__button46");
            Galbenia.Windows.Controls.Button __button47 = this.GetControl<Galbenia.Windows.Controls.Button>("__button47");
            Galbenia.Windows.Controls.Button __button48 = this.GetControl<Galbenia.Windows.Controls.Button>("__button48");
            Galbenia.Windows.Controls.Button __button49 = this.GetControl<Galbenia.Windows.Controls.Button>("__button49");
            Galbenia.Windows.Controls.Button __button50 = this.GetControl<Galbenia.Windows.Controls.Button>("__button50");
            Galbenia.Windows.Controls.Button __button51 = this.GetControl<Galbenia.Windows.Controls.Button>("__button51");
            Galbenia.Windows.Controls.Button __button52 = this.GetControl<Galbenia.Windows.Controls.Button>("__button52");
            Galbenia.Windows.Controls.Button __button53 = this.GetControl<Galbenia.Windows.Controls.Button>("__button53");
            Galbenia.Windows.Controls.Button __button54 = this.GetControl<Galbenia.Windows.Controls.Button>("__button54");
            Galbenia.Windows.Controls.Button __button55 = this.GetControl<Galbenia.Windows.Controls.Button>("__button55");
            Galbenia.Windows.Controls.Button __button56 = this.GetControl<Galbenia.Windows.Controls.Button>("__button56");
            Galbenia.Windows.Controls.Button __button57 = this.GetControl<Galbenia.Windows.Controls.Button>("__button57");
            Galbenia.Windows.Controls.Button __button58 = this.GetControl<Galbenia.Windows.Controls.Button>("__button58");
            Galbenia.Windows.Controls.Button __button59 = this.GetControl<Galbenia.Windows.Controls.Button>("__button59");
            Galbenia.Windows.Controls.Button __button60 = this.GetControl<Galbenia.Windows.Controls.Button>("__button60");
            Galbenia.Windows.Controls.Button __button61 = this.GetControl<Galbenia.Windows.Controls.Button>("__button61");
            Galbenia.Windows.Controls.Button __button62 = this.GetControl<Galbenia.Windows.Controls.Button>("__button62");
            // bill_Wx: receiveBillBtn, __button63 to __button74, wx177, then __button75 to
            // __button77, 17 buttons in all.
            this.bill_Wx = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Wx");
            this.receiveBillBtn = this.GetControl<Galbenia.Windows.Controls.Button>("receiveBillBtn");
            Galbenia.Windows.Controls.Button __button63 = this.GetControl<Galbenia.Windows.Controls.Button>("__button63");
            Galbenia.Windows.Controls.Button __button64 = this.GetControl<Galbenia.Windows.Controls.Button>("__button64");
            Galbenia.Windows.Controls.Button __button65 = this.GetControl<Galbenia.Windows.Controls.Button>("__button65");
            Galbenia.Windows.Controls.Button __button66 = this.GetControl<Galbenia.Windows.Controls.Button>("__button66");
            Galbenia.Windows.Controls.Button __button67 = this.GetControl<Galbenia.Windows.Controls.Button>("__button67");
            Galbenia.Windows.Controls.Button __button68 = this.GetControl<Galbenia.Windows.Controls.Button>("__button68");
            Galbenia.Windows.Controls.Button __button69 = this.GetControl<Galbenia.Windows.Controls.Button>("__button69");
            Galbenia.Windows.Controls.Button __button70 = this.GetControl<Galbenia.Windows.Controls.Button>("__button70");
            Galbenia.Windows.Controls.Button __button71 = this.GetControl<Galbenia.Windows.Controls.Button>("__button71");
            Galbenia.Windows.Controls.Button __button72 = this.GetControl<Galbenia.Windows.Controls.Button>("__button72");
            Galbenia.Windows.Controls.Button __button73 = this.GetControl<Galbenia.Windows.Controls.Button>("__button73");
            Galbenia.Windows.Controls.Button __button74 = this.GetControl<Galbenia.Windows.Controls.Button>("__button74");
            this.wx177 = this.GetControl<Galbenia.Windows.Controls.Button>("wx177");
            Galbenia.Windows.Controls.Button __button75 = this.GetControl<Galbenia.Windows.Controls.Button>("__button75");
            Galbenia.Windows.Controls.Button __button76 = this.GetControl<Galbenia.Windows.Controls.Button>("__button76");
            Galbenia.Windows.Controls.Button __button77 = this.GetControl<Galbenia.Windows.Controls.Button>("__button77");
            // bill_ArAp: gatherAddBillBtn plus __button78 to __button93, 17 buttons.
            this.bill_ArAp = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_ArAp");
            this.gatherAddBillBtn = this.GetControl<Galbenia.Windows.Controls.Button>("gatherAddBillBtn");
            Galbenia.Windows.Controls.Button __button78 = this.GetControl<Galbenia.Windows.Controls.Button>("__button78");
            Galbenia.Windows.Controls.Button __button79 = this.GetControl<Galbenia.Windows.Controls.Button>("__button79");
            Galbenia.Windows.Controls.Button __button80 = this.GetControl<Galbenia.Windows.Controls.Button>("__button80");
            Galbenia.Windows.Controls.Button __button81 = this.GetControl<Galbenia.Windows.Controls.Button>("__button81");
            Galbenia.Windows.Controls.Button __button82 = this.GetControl<Galbenia.Windows.Controls.Button>("__button82");
            Galbenia.Windows.Controls.Button __button83 = this.GetControl<Galbenia.Windows.Controls.Button>("__button83");
            Galbenia.Windows.Controls.Button __button84 = this.GetControl<Galbenia.Windows.Controls.Button>("__button84");
            Galbenia.Windows.Controls.Button __button85 = this.GetControl<Galbenia.Windows.Controls.Button>("__button85");
            Galbenia.Windows.Controls.Button __button86 = this.GetControl<Galbenia.Windows.Controls.Button>("__button86");
            Galbenia.Windows.Controls.Button __button87 = this.GetControl<Galbenia.Windows.Controls.Button>("__button87");
            Galbenia.Windows.Controls.Button __button88 = this.GetControl<Galbenia.Windows.Controls.Button>("__button88");
            Galbenia.Windows.Controls.Button __button89 = this.GetControl<Galbenia.Windows.Controls.Button>("__button89");
            Galbenia.Windows.Controls.Button __button90 = this.GetControl<Galbenia.Windows.Controls.Button>("__button90");
            Galbenia.Windows.Controls.Button __button91 = this.GetControl<Galbenia.Windows.Controls.Button>("__button91");
            Galbenia.Windows.Controls.Button __button92 = this.GetControl<Galbenia.Windows.Controls.Button>("__button92");
            Galbenia.Windows.Controls.Button __button93 = this.GetControl<Galbenia.Windows.Controls.Button>("__button93");
            // bill_Account: expenseBillBtn plus __button94 to __button105, 13 buttons.
            this.bill_Account = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Account");
            this.expenseBillBtn = this.GetControl<Galbenia.Windows.Controls.Button>("expenseBillBtn");
            Galbenia.Windows.Controls.Button __button94 = this.GetControl<Galbenia.Windows.Controls.Button>("__button94");
            Galbenia.Windows.Controls.Button __button95 = this.GetControl<Galbenia.Windows.Controls.Button>("__button95");
            Galbenia.Windows.Controls.Button __button96 = this.GetControl<Galbenia.Windows.Controls.Button>("__button96");
            Galbenia.Windows.Controls.Button __button97 = this.GetControl<Galbenia.Windows.Controls.Button>("__button97");
            Galbenia.Windows.Controls.Button __button98 = this.GetControl<Galbenia.Windows.Controls.Button>("__button98");
            Galbenia.Windows.Controls.Button __button99 = this.GetControl<Galbenia.Windows.Controls.Button>("__button99");
            Galbenia.Windows.Controls.Button __button100 = this.GetControl<Galbenia.Windows.Controls.Button>("__button100");
            Galbenia.Windows.Controls.Button __button101 = this.GetControl<Galbenia.Windows.Controls.Button>("__button101");
            Galbenia.Windows.Controls.Button __button102 = this.GetControl<Galbenia.Windows.Controls.Button>("__button102");
            Galbenia.Windows.Controls.Button __button103 = this.GetControl<Galbenia.Windows.Controls.Button>("__button103");
            Galbenia.Windows.Controls.Button __button104 = this.GetControl<Galbenia.Windows.Controls.Button>("__button104");
            Galbenia.Windows.Controls.Button __button105 = this.GetControl<Galbenia.Windows.Controls.Button>("__button105");
            // bill_Member: integral plus __button106 to __button112, 8 buttons. Counting every
            // bill page, 21 + 14 + 27 + 17 + 17 + 13 + 8 = 117 buttons are fetched for changeBill.
            this.bill_Member = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Member");
            this.integral = this.GetControl<Galbenia.Windows.Controls.Button>("integral");
            Galbenia.Windows.Controls.Button __button106 = this.GetControl<Galbenia.Windows.Controls.Button>("__button106");
            Galbenia.Windows.Controls.Button __button107 = this.GetControl<Galbenia.Windows.Controls.Button>("__button107");
            Galbenia.Windows.Controls.Button __button108 = this.GetControl<Galbenia.Windows.Controls.Button>("__button108");
            Galbenia.Windows.Controls.Button __button109 = this.GetControl<Galbenia.Windows.Controls.Button>("__button109");
            Galbenia.Windows.Controls.Button __button110 = this.GetControl<Galbenia.Windows.Controls.Button>("__button110");
            Galbenia.Windows.Controls.Button __button111 = this.GetControl<Galbenia.Windows.Controls.Button>("__button111");
            Galbenia.Windows.Controls.Button __button112 = this.GetControl<Galbenia.Windows.Controls.Button>("__button112");
            // billHeadGrid is looked up after all the bill pages. Its AfterDataBind is shared with
            // grid, and its multi-select column has a handler of its own.
            this.billHeadGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("billHeadGrid");
            // The multi-select column is fetched as a control in its own right, under a name that
            // contains the grid's own name. It stays a local, so its Change subscription to
            // doHeadChange is its only use in this method.
            Galbenia.Windows.Controls.MultiSelectColumn __卍billHeadGrid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍billHeadGrid卍multiSelectColumn1");
            // From billDetailPageControl onward the lookups repeat the bill group for the detail
            // pages, with each name suffixed 1 and the unnamed button numbers continuing from
            // __button113.
            this.billDetailPageControl = this.GetControl<Galbenia.Windows.Controls.TabPage>("billDetailPageControl");
            this.ddldetail = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddldetail");
            this.tabdetail = this.GetControl<Galbenia.Windows.Controls.PageControl>("tabdetail");
            // bill_Sale1: selloutBillBtn1 plus __button113 to __button132, 21 buttons like
            // bill_Sale. In every detail page, __buttonN on the bill page matches __button(N+109)
            // by position; for example, __button4 and __button113 are each the first unnamed
            // button on their page.
            this.bill_Sale1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Sale1");
            this.selloutBillBtn1 = this.GetControl<Galbenia.Windows.Controls.Button>("selloutBillBtn1");
            Galbenia.Windows.Controls.Button __button113 = this.GetControl<Galbenia.Windows.Controls.Button>("__button113");
            Galbenia.Windows.Controls.Button __button114 = this.GetControl<Galbenia.Windows.Controls.Button>("__button114");
            Galbenia.Windows.Controls.Button __button115 = this.GetControl<Galbenia.Windows.Controls.Button>("__button115");
            Galbenia.Windows.Controls.Button __button116 = this.GetControl<Galbenia.Windows.Controls.Button>("__button116");
            Galbenia.Windows.Controls.Button __button117 = this.GetControl<Galbenia.Windows.Controls.Button>("__button117");
            Galbenia.Windows.Controls.Button __button118 = this.GetControl<Galbenia.Windows.Controls.Button>("__button118");
            Galbenia.Windows.Controls.Button __button119 = this.GetControl<Galbenia.Windows.Controls.Button>("__button119");
            Galbenia.Windows.Controls.Button __button120 = this.GetControl<Galbenia.Windows.Controls.Button>("__button120");
            Galbenia.Windows.Controls.Button __button121 = this.GetControl<Galbenia.Windows.Controls.Button>("__button121");
            Galbenia.Windows.Controls.Button __button122 = this.GetControl<Galbenia.Windows.Controls.Button>("__button122");
            Galbenia.Windows.Controls.Button __button123 = this.GetControl<Galbenia.Windows.Controls.Button>("__button123");
            Galbenia.Windows.Controls.Button __button124 = this.GetControl<Galbenia.Windows.Controls.Button>("__button124");
            Galbenia.Windows.Controls.Button __button125 = this.GetControl<Galbenia.Windows.Controls.Button>("__button125");
            Galbenia.Windows.Controls.Button __button126 = this.GetControl<Galbenia.Windows.Controls.Button>("__button126");
            Galbenia.Windows.Controls.Button __button127 = this.GetControl<Galbenia.Windows.Controls.Button>("__button127");
            Galbenia.Windows.Controls.Button __button128 = this.GetControl<Galbenia.Windows.Controls.Button>("__button128");
            Galbenia.Windows.Controls.Button __button129 = this.GetControl<Galbenia.Windows.Controls.Button>("__button129");
            Galbenia.Windows.Controls.Button __button130 = this.GetControl<Galbenia.Windows.Controls.Button>("__button130");
            Galbenia.Windows.Controls.Button __button131 = this.GetControl<Galbenia.Windows.Controls.Button>("__button131");
            Galbenia.Windows.Controls.Button __button132 = this.GetControl<Galbenia.Windows.Controls.Button>("__button132");
            // bill_Buy1: buyOrderBillBtn1 plus __button133 to __button145, 14 buttons; 24 + 109 =
            // 133 keeps the offset.
            this.bill_Buy1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Buy1");
            this.buyOrderBillBtn1 = this.GetControl<Galbenia.Windows.Controls.Button>("buyOrderBillBtn1");
            Galbenia.Windows.Controls.Button __button133 = this.GetControl<Galbenia.Windows.Controls.Button>("__button133");
            Galbenia.Windows.Controls.Button __button134 = this.GetControl<Galbenia.Windows.Controls.Button>("__button134");
            Galbenia.Windows.Controls.Button __button135 = this.GetControl<Galbenia.Windows.Controls.Button>("__button135");
            Galbenia.Windows.Controls.Button __button136 = this.GetControl<Galbenia.Windows.Controls.Button>("__button136");
            Galbenia.Windows.Controls.Button __button137 = this.GetControl<Galbenia.Windows.Controls.Button>("__button137");
            Galbenia.Windows.Controls.Button __button138 = this.GetControl<Galbenia.Windows.Controls.Button>("__button138");
            Galbenia.Windows.Controls.Button __button139 = this.GetControl<Galbenia.Windows.Controls.Button>("__button139");
            Galbenia.Windows.Controls.Button __button140 = this.GetControl<Galbenia.Windows.Controls.Button>("__button140");
            Galbenia.Windows.Controls.Button __button141 = this.GetControl<Galbenia.Windows.Controls.Button>("__button141");
            Galbenia.Windows.Controls.Button __button142 = this.GetControl<Galbenia.Windows.Controls.Button>("__button142");
            Galbenia.Windows.Controls.Button __button143 = this.GetControl<Galbenia.Windows.Controls.Button>("__button143");
            Galbenia.Windows.Controls.Button __button144 = this.GetControl<Galbenia.Windows.Controls.Button>("__button144");
            Galbenia.Windows.Controls.Button __button145 = this.GetControl<Galbenia.Windows.Controls.Button>("__button145");
            // bill_Stock1: allotBillBtn1 plus __button146 to __button171, 27 buttons, matching
            // bill_Stock's __button37 to __button62.
            this.bill_Stock1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Stock1");
            this.allotBillBtn1 = this.GetControl<Galbenia.Windows.Controls.Button>("allotBillBtn1");
            Galbenia.Windows.Controls.Button __button146 = this.GetControl<Galbenia.Windows.Controls.Button>("__button146");
            Galbenia.Windows.Controls.Button __button147 = this.GetControl<Galbenia.Windows.Controls.Button>("__button147");
            Galbenia.Windows.Controls.Button __button148 = this.GetControl<Galbenia.Windows.Controls.Button>("__button148");
            Galbenia.Windows.Controls.Button __button149 = this.GetControl<Galbenia.Windows.Controls.Button>("__button149");
            Galbenia.Windows.Controls.Button __button150 = this.GetControl<Galbenia.Windows.Controls.Button>("__button150");
            Galbenia.Windows.Controls.Button __button151 = this.GetControl<Galbenia.Windows.Controls.Button>("__button151");
            Galbenia.Windows.Controls.Button __button152 = this.GetControl<Galbenia.Windows.Controls.Button>("__button152");
            Galbenia.Windows.Controls.Button __button153 = this.GetControl<Galbenia.Windows.Controls.Button>("__button153");
            Galbenia.Windows.Controls.Button __button154 = this.GetControl<Galbenia.Windows.Controls.Button>("__button154");
            Galbenia.Windows.Controls.Button __button155 = this.GetControl<Galbenia.Windows.Controls.Button>("__button155");
            Galbenia.Windows.Controls.Button __button156 = this.GetControl<Galbenia.Windows.Controls.Button>("__button156");
            Galbenia.Windows.Controls.Button __button157 = this.GetControl<Galbenia.Windows.Controls.Button>("__button157");
            Galbenia.Windows.Controls.Button __button158 = this.GetControl<Galbenia.Windows.Controls.Button>("__button158");
            Galbenia.Windows.Controls.Button __button159 = this.GetControl<Galbenia.Windows.Controls.Button>("__button159");
            Galbenia.Windows.Controls.Button __button160 = this.GetControl<Galbenia.Windows.Controls.Button>("__button160");
            Galbenia.Windows.Controls.Button __button161 = this.GetControl<Galbenia.Windows.Controls.Button>("__button161");
            Galbenia.Windows.Controls.Button __button162 = this.GetControl<Galbenia.Windows.Controls.Button>("__button162");
            Galbenia.Windows.Controls.Button __button163 = this.GetControl<Galbenia.Windows.Controls.Button>("__button163");
            Galbenia.Windows.Controls.Button __button164 = this.GetControl<Galbenia.Windows.Controls.Button>("__button164");
            Galbenia.Windows.Controls.Button __button165 = this.GetControl<Galbenia.Windows.Controls.Button>("__button165");
            Galbenia.Windows.Controls.Button __button166 = this.GetControl<Galbenia.Windows.Controls.Button>("__button166");
            Galbenia.Windows.Controls.Button __button167 = this.GetControl<Galbenia.Windows.Controls.Button>("__button167");
            Galbenia.Windows.Controls.Button __button168 = this.GetControl<Galbenia.Windows.Controls.Button>("__button168");
            Galbenia.Windows.Controls.Button __button169 = this.GetControl<Galbenia.Windows.Controls.Button>("__button169");
            Galbenia.Windows.Controls.Button __button170 = this.GetControl<Galbenia.Windows.Controls.Button>("__button170");
            Galbenia.Windows.Controls.Button __button171 = this.GetControl<Galbenia.Windows.Controls.Button>("__button171");
            // bill_Wx1: receiveBillBtn1, __button172 to __button183, wx1771, then __button184 to
            // __button186, 17 buttons, in the same layout as bill_Wx.
            this.bill_Wx1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Wx1");
            this.receiveBillBtn1 = this.GetControl<Galbenia.Windows.Controls.Button>("receiveBillBtn1");
            Galbenia.Windows.Controls.Button __button172 = this.GetControl<Galbenia.Windows.Controls.Button>("__button172");
            Galbenia.Windows.Controls.Button __button173 = this.GetControl<Galbenia.Windows.Controls.Button>("__button173");
            Galbenia.Windows.Controls.Button __button174 = this.GetControl<Galbenia.Windows.Controls.Button>("__button174");
            Galbenia.Windows.Controls.Button __button175 = this.GetControl<Galbenia.Windows.Controls.Button>("__button175");
            Galbenia.Windows.Controls.Button __button176 = this.GetControl<Galbenia.Windows.Controls.Button>("__button176");
            Galbenia.Windows.Controls.Button __button177 = this.GetControl<Galbenia.Windows.Controls.Button>("__button177");
            Galbenia.Windows.Controls.Button __button178 = this.GetControl<Galbenia.Windows.Controls.Button>("__button178");
            Galbenia.Windows.Controls.Button __button179 = this.GetControl<Galbenia.Windows.Controls.Button>("__button179");
            Galbenia.Windows.Controls.Button __button180 = this.GetControl<Galbenia.Windows.Controls.Button>("__button180");
            Galbenia.Windows.Controls.Button __button181 = this.GetControl<Galbenia.Windows.Controls.Button>("__button181");
            Galbenia.Windows.Controls.Button __button182 = this.GetControl<Galbenia.Windows.Controls.Button>("__button182");
            Galbenia.Windows.Controls.Button __button183 = this.GetControl<Galbenia.Windows.Controls.Button>("__button183");
            this.wx1771 = this.GetControl<Galbenia.Windows.Controls.Button>("wx1771");
            Galbenia.Windows.Controls.Button __button184 = this.GetControl<Galbenia.Windows.Controls.Button>("__button184");
            Galbenia.Windows.Controls.Button __button185 = this.GetControl<Galbenia.Windows.Controls.Button>("__button185");
            Galbenia.Windows.Controls.Button __button186 = this.GetControl<Galbenia.Windows.Controls.Button>("__button186");
            // bill_ArAp1: gatherAddBillBtn1 plus __button187 to __button202, 17 buttons.
            this.bill_ArAp1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_ArAp1");
            this.gatherAddBillBtn1 = this.GetControl<Galbenia.Windows.Controls.Button>("gatherAddBillBtn1");
            Galbenia.Windows.Controls.Button __button187 = this.GetControl<Galbenia.Windows.Controls.Button>("__button187");
            Galbenia.Windows.Controls.Button __button188 = this.GetControl<Galbenia.Windows.Controls.Button>("__button188");
            Galbenia.Windows.Controls.Button __button189 = this.GetControl<Galbenia.Windows.Controls.Button>("__button189");
            Galbenia.Windows.Controls.Button __button190 = this.GetControl<Galbenia.Windows.Controls.Button>("__button190");
            Galbenia.Windows.Controls.Button __button191 = this.GetControl<Galbenia.Windows.Controls.Button>("__button191");
            Galbenia.Windows.Controls.Button __button192 = this.GetControl<Galbenia.Windows.Controls.Button>("__button192");
            Galbenia.Windows.Controls.Button __button193 = this.GetControl<Galbenia.Windows.Controls.Button>("__button193");
            Galbenia.Windows.Controls.Button __button194 = this.GetControl<Galbenia.Windows.Controls.Button>("__button194");
            Galbenia.Windows.Controls.Button __button195 = this.GetControl<Galbenia.Windows.Controls.Button>("__button195");
            Galbenia.Windows.Controls.Button __button196 = this.GetControl<Galbenia.Windows.Controls.Button>("__button196");
            Galbenia.Windows.Controls.Button __button197 = this.GetControl<Galbenia.Windows.Controls.Button>("__button197");
            Galbenia.Windows.Controls.Button __button198 = this.GetControl<Galbenia.Windows.Controls.Button>("__button198");
            Galbenia.Windows.Controls.Button __button199 = this.GetControl<Galbenia.Windows.Controls.Button>("__button199");
            Galbenia.Windows.Controls.Button __button200 = this.GetControl<Galbenia.Windows.Controls.Button>("__button200");
            Galbenia.Windows.Controls.Button __button201 = this.GetControl<Galbenia.Windows.Controls.Button>("__button201");
            Galbenia.Windows.Controls.Button __button202 = this.GetControl<Galbenia.Windows.Controls.Button>("__button202");
            // bill_Account1: expenseBillBtn1 plus __button203 to __button214, 13 buttons.
            this.bill_Account1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Account1");
            this.expenseBillBtn1 = this.GetControl<Galbenia.Windows.Controls.Button>("expenseBillBtn1");
            Galbenia.Windows.Controls.Button __button203 = this.GetControl<Galbenia.Windows.Controls.Button>("__button203");
            Galbenia.Windows.Controls.Button __button204 = this.GetControl<Galbenia.Windows.Controls.Button>("__button204");
            Galbenia.Windows.Controls.Button __button205 = this.GetControl<Galbenia.Windows.Controls.Button>("__button205");
            Galbenia.Windows.Controls.Button __button206 = this.GetControl<Galbenia.Windows.Controls.Button>("__button206");
            Galbenia.Windows.Controls.Button __button207 = this.GetControl<Galbenia.Windows.Controls.Button>("__button207");
            Galbenia.Windows.Controls.Button __button208 = this.GetControl<Galbenia.Windows.Controls.Button>("__button208");
            Galbenia.Windows.Controls.Button __button209 = this.GetControl<Galbenia.Windows.Controls.Button>("__button209");
            Galbenia.Windows.Controls.Button __button210 = this.GetControl<Galbenia.Windows.Controls.Button>("__button210");
            Galbenia.Windows.Controls.Button __button211 = this.GetControl<Galbenia.Windows.Controls.Button>("__button211");
            Galbenia.Windows.Controls.Button __button212 = this.GetControl<Galbenia.Windows.Controls.Button>("__button212");
            Galbenia.Windows.Controls.Button __button213 = this.GetControl<Galbenia.Windows.Controls.Button>("__button213");
            Galbenia.Windows.Controls.Button __button214 = this.GetControl<Galbenia.Windows.Controls.Button>("__button214");
            // bill_Member1: integral1 plus __button215 to __button221, 8 buttons. This brings the
            // detail group to 117 buttons, the same count as the bill group.
            this.bill_Member1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("bill_Member1");
            this.integral1 = this.GetControl<Galbenia.Windows.Controls.Button>("integral1");
            Galbenia.Windows.Controls.Button __button215 = this.GetControl<Galbenia.Windows.Controls.Button>("__button215");
            Galbenia.Windows.Controls.Button __button216 = this.GetControl<Galbenia.Windows.Controls.Button>("__button216");
            Galbenia.Windows.Controls.Button __button217 = this.GetControl<Galbenia.Windows.Controls.Button>("__button217");
            Galbenia.Windows.Controls.Button __button218 = this.GetControl<Galbenia.Windows.Controls.Button>("__button218");
            Galbenia.Windows.Controls.Button __button219 = this.GetControl<Galbenia.Windows.Controls.Button>("__button219");
            Galbenia.Windows.Controls.Button __button220 = this.GetControl<Galbenia.Windows.Controls.Button>("__button220");
            Galbenia.Windows.Controls.Button __button221 = this.GetControl<Galbenia.Windows.Controls.Button>("__button221");
            // grid is looked up after the detail pages. Its two columns are fetched next under
            // names that contain the grid's own name.
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The check-box column is the only column with two handlers: DoModifyChange for a
            // value change and DoColumnInitEdit for edit start.
            Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn1 = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn1");
            // The multi-select column of grid is separate from billHeadGrid's and goes to
            // DoDisPlayChange rather than doHeadChange.
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            // The report lookups start here: the page, its drop-down, its PageControl, then each
            // report page followed by its buttons.
            this.reportPageControl = this.GetControl<Galbenia.Windows.Controls.TabPage>("reportPageControl");
            this.Reportddl = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Reportddl");
            this.reportTab = this.GetControl<Galbenia.Windows.Controls.PageControl>("reportTab");
            // report_Sale holds the most report buttons: seven named ones, fetched next, and three
            // unnamed.
            this.report_Sale = this.GetControl<Galbenia.Windows.Controls.TabPage>("report_Sale");
            this.saleOrderBillReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("saleOrderBillReportBtn");
            this.saleOrderBillNotCompleteReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("saleOrderBillNotCompleteReportBtn");
            this.saleOrderBillAlarmReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("saleOrderBillAlarmReportBtn");
            this.saleOrderBillSumReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("saleOrderBillSumReportBtn");
            this.saleOrderBillGroupReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("saleOrderBillGroupReportBtn");
            this.saleOrderBillBuyReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("saleOrderBillBuyReportBtn");
            this.saleOrderReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("saleOrderReportBtn");
            // __button222 to __button224 complete report_Sale's ten buttons; they are locals, so
            // they are reachable afterwards only by name.
            Galbenia.Windows.Controls.Button __button222 = this.GetControl<Galbenia.Windows.Controls.Button>("__button222");
            Galbenia.Windows.Controls.Button __button223 = this.GetControl<Galbenia.Windows.Controls.Button>("__button223");
            Galbenia.Windows.Controls.Button __button224 = this.GetControl<Galbenia.Windows.Controls.Button>("__button224");
            // report_Buy: four named buttons plus __button225 and __button226, six in all.
            this.report_Buy = this.GetControl<Galbenia.Windows.Controls.TabPage>("report_Buy");
            this.buyOrderBillReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("buyOrderBillReportBtn");
            this.NobuyOrderBillBtn = this.GetControl<Galbenia.Windows.Controls.Button>("NobuyOrderBillBtn");
            this.buyOrderBillAlarmReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("buyOrderBillAlarmReportBtn");
            this.buyOrderReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("buyOrderReportBtn");
            Galbenia.Windows.Controls.Button __button225 = this.GetControl<Galbenia.Windows.Controls.Button>("__button225");
            Galbenia.Windows.Controls.Button __button226 = this.GetControl<Galbenia.Windows.Controls.Button>("__button226");
            // report_Stock, report_BillIndex and report_VoucherBill each have one named button and
            // one unnamed button.
            this.report_Stock = this.GetControl<Galbenia.Windows.Controls.TabPage>("report_Stock");
            this.stockStatusReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("stockStatusReportBtn");
            Galbenia.Windows.Controls.Button __button227 = this.GetControl<Galbenia.Windows.Controls.Button>("__button227");
            this.report_BillIndex = this.GetControl<Galbenia.Windows.Controls.TabPage>("report_BillIndex");
            this.draftListReportBtn = this.GetControl<Galbenia.Windows.Controls.Button>("draftListReportBtn");
            Galbenia.Windows.Controls.Button __button228 = this.GetControl<Galbenia.Windows.Controls.Button>("__button228");
            this.report_VoucherBill = this.GetControl<Galbenia.Windows.Controls.TabPage>("report_VoucherBill");
            this.VoucherBillBtn = this.GetControl<Galbenia.Windows.Controls.Button>("VoucherBillBtn");
            Galbenia.Windows.Controls.Button __button229 = this.GetControl<Galbenia.Windows.Controls.Button>("__button229");
            // reportGrid is the last lookup. From here on the method only casts the Action and
            // subscribes handlers.
            this.reportGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("reportGrid");
            // The Action is cast once and that reference is reused for every subscription below.
            // If Action holds any other type, the cast throws InvalidCastException and none of the
            // handlers gets attached.
            CarpaClient.Service.OperatorBillControlRightNewAction __动态绑定Action = (CarpaClient.Service.OperatorBillControlRightNewAction)this.Action;
            // doFormLoaded is subscribed only after every lookup in this method, so by the time
            // InitializeAction has finished, each field the handler may read has been assigned.
            this.Loaded += new System.EventHandler(__动态绑定Action.doFormLoaded);
            // doselectchange is the only handler for etype. Changing the selector does not go
            // through any button handler.
            this.etype.Change += new System.EventHandler(__动态绑定Action.doselectchange);
            // The limitCopy button and the limitCopy handler share a name; the handler lives on
            // the action, not on this form.
            this.limitCopy.Click += new System.EventHandler(__动态绑定Action.limitCopy);
            // __button1, __button2 and __button3 each have a distinct handler (selectAll,
            // saveSimple and save), unlike the category buttons below, which share one handler per
            // group.
            __button1.Click += new System.EventHandler(__动态绑定Action.selectAll);
            __button2.Click += new System.EventHandler(__动态绑定Action.saveSimple);
            __button3.Click += new System.EventHandler(__动态绑定Action.save);
            // DoChangeSelected is attached to billPageControl only. Changing tabs inside tab,
            // tabdetail or reportTab raises no handler set up here.
            this.billPageControl.Selected += new System.EventHandler(__动态绑定Action.DoChangeSelected);
            // ddl is the first of three drop-downs subscribed to selectCategory; ddldetail and
            // Reportddl follow further down.
            this.ddl.Change += new System.EventHandler(__动态绑定Action.selectCategory);
            // The changeBill subscriptions start here and follow the lookup order: each bill
            // page's named button, then its unnamed buttons, through __button112, 117
            // subscriptions in total.
            this.selloutBillBtn.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button4.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button5.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button6.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button7.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button8.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button9.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button10.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button11.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button12.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button13.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button14.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button15.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button16.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button17.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button18.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button19.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button20.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button21.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button22.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button23.Click += new System.EventHandler(__动态绑定Action.changeBill);
            // bill_Buy's 14 subscriptions start with buyOrderBillBtn.
            this.buyOrderBillBtn.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button24.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button25.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button26.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button27.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button28.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button29.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button30.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button31.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button32.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button33.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button34.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button35.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button36.Click += new System.EventHandler(__动态绑定Action.changeBill);
            // bill_Stock's 27 subscriptions start with allotBillBtn.
            this.allotBillBtn.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button37.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button38.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button39.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button40.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button41.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button42.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button43.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button44.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button45.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button46.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button47.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button48.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button49.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button50.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button51.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button52.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button53.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button54.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button55.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button56.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button57.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button58.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button59.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button60.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button61.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button62.Click += new System.EventHandler(__动态绑定Action.changeBill);
            // bill_Wx's 17 subscriptions start with receiveBillBtn; wx177 appears in the middle.
            this.receiveBillBtn.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button63.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button64.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button65.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button66.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button67.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button68.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button69.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button70.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button71.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button72.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button73.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button74.Click += new System.EventHandler(__动态绑定Action.changeBill);
            // wx177 gets exactly the same changeBill handler as the unnamed buttons around it.
            this.wx177.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button75.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button76.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button77.Click += new System.EventHandler(__动态绑定Action.changeBill);
            // bill_ArAp's 17 subscriptions start with gatherAddBillBtn.
            this.gatherAddBillBtn.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button78.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button79.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button80.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button81.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button82.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button83.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button84.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button85.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button86.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button87.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button88.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button89.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button90.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button91.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button92.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button93.Click += new System.EventHandler(__动态绑定Action.changeBill);
            // bill_Account's 13 subscriptions start with expenseBillBtn.
            this.expenseBillBtn.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button94.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button95.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button96.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button97.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button98.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button99.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button100.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button101.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button102.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button103.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button104.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button105.Click += new System.EventHandler(__动态绑定Action.changeBill);
            // bill_Member's 8 subscriptions start with integral and end at __button112, the last
            // changeBill subscription.
            this.integral.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button106.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button107.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button108.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button109.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button110.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button111.Click += new System.EventHandler(__动态绑定Action.changeBill);
            __button112.Click += new System.EventHandler(__动态绑定Action.changeBill);
            // billHeadGrid's AfterDataBind goes to DoDataGridAfterDataBind, which grid also uses.
            this.billHeadGrid.AfterDataBind += new System.EventHandler(__动态绑定Action.DoDataGridAfterDataBind);
            // This column event uses the generic EventHandler with ColumnChangeEventArgs, so
            // doHeadChange receives column-change data rather than plain EventArgs.
            __卍billHeadGrid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__动态绑定Action.doHeadChange);
            // ddldetail shares selectCategory with ddl, so that handler can be reached from either
            // page.
            this.ddldetail.Change += new System.EventHandler(__动态绑定Action.selectCategory);
            // The detail-page category buttons all share changeBillDetail, buyOrderBillBtn1
            // included. Adding a button here means subscribing it to the handler for its own page.
            this.selloutBillBtn1.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            // __button113 is the first unnamed detail button and, by the 109 offset, sits in the
            // same position as __button4 on bill_Sale.
            __button113.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button114.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button115.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button116.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button117.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button118.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button119.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button120.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button121.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button122.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button123.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button124.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button125.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button126.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button127.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button128.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button129.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button130.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button131.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button132.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            // buyOrderBillBtn1 sits on the detail page and is subscribed to changeBillDetail, like
            // the other detail-page category buttons.
            this.buyOrderBillBtn1.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button133.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button134.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button135.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button136.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button137.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button138.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button139.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button140.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button141.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button142.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button143.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button144.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button145.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            // bill_Stock1's 27 changeBillDetail subscriptions start with allotBillBtn1.
            this.allotBillBtn1.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button146.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button147.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button148.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button149.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button150.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button151.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button152.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button153.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button154.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button155.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button156.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button157.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button158.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button159.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button160.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button161.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button162.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button163.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button164.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button165.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button166.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button167.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button168.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button169.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button170.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button171.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            // bill_Wx1's 17 subscriptions start with receiveBillBtn1.
            this.receiveBillBtn1.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button172.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button173.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button174.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button175.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button176.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button177.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button178.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button179.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button180.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button181.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button182.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button183.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            // wx1771 goes to changeBillDetail, just as wx177 goes to changeBill.
            this.wx1771.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button184.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button185.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button186.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            // bill_ArAp1's 17 subscriptions start with gatherAddBillBtn1.
            this.gatherAddBillBtn1.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button187.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button188.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button189.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button190.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button191.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button192.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button193.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button194.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button195.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button196.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button197.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button198.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button199.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button200.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button201.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button202.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            // bill_Account1's 13 subscriptions start with expenseBillBtn1.
            this.expenseBillBtn1.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button203.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button204.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button205.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button206.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button207.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button208.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button209.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button210.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button211.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button212.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button213.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button214.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            // bill_Member1's 8 subscriptions start with integral1 and end at __button221, the last
            // changeBillDetail subscription.
            this.integral1.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button215.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button216.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button217.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button218.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button219.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button220.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            __button221.Click += new System.EventHandler(__动态绑定Action.changeBillDetail);
            // grid's AfterDataBind reuses DoDataGridAfterDataBind, so that handler is attached to
            // two grids.
            this.grid.AfterDataBind += new System.EventHandler(__动态绑定Action.DoDataGridAfterDataBind);
            // DoModifyChange receives ColumnChangeEventArgs for changes in grid's check-box
            // column.
            __卍grid卍checkBoxColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__动态绑定Action.DoModifyChange);
            // DoColumnInitEdit receives ColumnInitEditEventArgs when editing begins in the same
            // check-box column, before any change reaches DoModifyChange.
            __卍grid卍checkBoxColumn1.InitEdit += new System.EventHandler<Galbenia.Windows.Controls.ColumnInitEditEventArgs>(__动态绑定Action.DoColumnInitEdit);
            // DoDisPlayChange handles grid's multi-select column, kept apart from billHeadGrid's
            // doHeadChange.
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__动态绑定Action.DoDisPlayChange);
            // Reportddl is the third drop-down on selectCategory, after ddl and ddldetail.
            this.Reportddl.Change += new System.EventHandler(__动态绑定Action.selectCategory);
            // The changeReport subscriptions start here: 10 for report_Sale, 6 for report_Buy, and
            // 2 each for report_Stock, report_BillIndex and report_VoucherBill, 22 in total.
            this.saleOrderBillReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            this.saleOrderBillNotCompleteReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            this.saleOrderBillAlarmReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            this.saleOrderBillSumReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            this.saleOrderBillGroupReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            this.saleOrderBillBuyReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            this.saleOrderReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            __button222.Click += new System.EventHandler(__动态绑定Action.changeReport);
            __button223.Click += new System.EventHandler(__动态绑定Action.changeReport);
            __button224.Click += new System.EventHandler(__动态绑定Action.changeReport);
            // report_Buy's six changeReport subscriptions start with buyOrderBillReportBtn.
            this.buyOrderBillReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            this.NobuyOrderBillBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            this.buyOrderBillAlarmReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            this.buyOrderReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            __button225.Click += new System.EventHandler(__动态绑定Action.changeReport);
            __button226.Click += new System.EventHandler(__动态绑定Action.changeReport);
            // stockStatusReportBtn and __button227 are report_Stock's two buttons.
            this.stockStatusReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            __button227.Click += new System.EventHandler(__动态绑定Action.changeReport);
            // draftListReportBtn and __button228 are report_BillIndex's two buttons.
            this.draftListReportBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            __button228.Click += new System.EventHandler(__动态绑定Action.changeReport);
            // VoucherBillBtn and __button229 are report_VoucherBill's two buttons.
            this.VoucherBillBtn.Click += new System.EventHandler(__动态绑定Action.changeReport);
            // __button229 is the last subscription. A control added later needs both a lookup
            // before the cast of the Action and a subscription here.
            __button229.Click += new System.EventHandler(__动态绑定Action.changeReport);
        }
	#endregion
	}
}
