/*
 * Looks up the controls of a two-part form by name. Each part has a drop-down, a page control, tab
 * pages with buttons, and a grid. Controls used after initialization go into fields, and controls
 * needed only to attach a handler stay local. After all lookups, the form's action is cast to
 * `OperatorBillControlRightAction` and every event is routed to it. The 84 buttons of the first
 * part share `changeBill`, the 13 buttons of the second part share `changeReport`, and one last
 * button calls `save`. The form holds no behaviour of its own, so each lookup string must equal
 * its control's name, and renaming a control means changing the string here too.
 */
namespace CarpaClient.Service
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// The fields are `internal`, so other code in the same assembly can reach these controls after
    /// initialization. The unnamed buttons and the columns are only locals in `InitializeAction`,
    /// so nothing outside that method keeps a reference to them.
    /// </summary>
    public class OperatorBillControlRightForm : Form
    {
        /// <summary>
        /// `etypeID` and `billInfo` are hidden fields that get no event here. They are kept as
        /// fields only so their values stay reachable after initialization.
        /// </summary>
        internal HiddenField etypeID;
        internal HiddenField billInfo;
        /// <summary>
        /// `ddl` is the drop-down of the first part. Its `Change` event shares the `selectCategory`
        /// handler with `Reportddl`.
        /// </summary>
        internal DropDownEdit ddl;
        /// <summary>
        /// `tab` is the page control holding the `bill_` tab pages. It gets no handler here. The
        /// page control whose selection is handled is the local `__pageControl1`.
        /// </summary>
        internal PageControl tab;
        internal TabPage bill_Sale;
        internal Button selloutBillBtn;
        internal TabPage bill_Buy;
        internal Button buyOrderBillBtn;
        internal TabPage bill_Stock;
        internal Button allotBillBtn;
        internal TabPage bill_Wx;
        internal Button receiveBillBtn;
        /// <summary>
        /// `wx177` is a named button looked up among the unnamed buttons after `bill_Wx`. It gets
        /// the same `changeBill` handler as its neighbours, so its name alone gives it no separate
        /// behaviour in this form.
        /// </summary>
        internal Button wx177;
        internal TabPage bill_ArAp;
        internal Button gatherAddBillBtn;
        internal TabPage bill_Account;
        internal Button expenseBillBtn;
        internal TabPage bill_Member;
        internal Button integral;
        /// <summary>
        /// `grid` is the grid of the first part. Its bind event and the events of its checkbox and
        /// multi-select columns are the only non-button events wired here, apart from the two
        /// drop-downs and the page control.
        /// </summary>
        internal XWGrid grid;
        /// <summary>
        /// `Reportddl` is the drop-down of the second part. It raises the same `selectCategory`
        /// handler as `ddl`, and the handler receives the raising control as `sender`.
        /// </summary>
        internal DropDownEdit Reportddl;
        internal PageControl reportTab;
        internal TabPage report_Sale;
        internal Button saleOrderReportBtn;
        internal TabPage report_Buy;
        internal Button buyOrderReportBtn;
        internal TabPage report_Stock;
        internal Button stockStatusReportBtn;
        internal TabPage report_BillIndex;
        internal Button draftListReportBtn;
        internal TabPage report_VoucherBill;
        internal Button VoucherBillBtn;
        /// <summary>
        /// `reportGrid` is stored, but unlike `grid` it has no events or columns wired in this
        /// method.
        /// </summary>
        internal XWGrid reportGrid;

        /// <summary>
        /// `DebuggerNonUserCode` makes debuggers that use Just My Code step over this method.
        /// Breakpoints for button behaviour belong in the action's handlers, not here.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Every lookup in the method runs before the action cast. So all controls are resolved
            // first, and handlers are attached only after the last lookup.
            this.etypeID = base.GetControl<HiddenField>("etypeID");
            this.billInfo = base.GetControl<HiddenField>("billInfo");
            // `__pageControl1` is kept only as a local, because its `Selected` event is the only
            // reason to look it up.
            PageControl control = base.GetControl<PageControl>("__pageControl1");
            this.ddl = base.GetControl<DropDownEdit>("ddl");
            this.tab = base.GetControl<PageControl>("tab");
            this.bill_Sale = base.GetControl<TabPage>("bill_Sale");
            this.selloutBillBtn = base.GetControl<Button>("selloutBillBtn");
            // The twenty unnamed buttons `__button1` to `__button20` are looked up after
            // `bill_Sale` and `selloutBillBtn`. Together they make 21 buttons, each later wired to
            // `changeBill`.
            Button button = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            Button button5 = base.GetControl<Button>("__button5");
            Button button6 = base.GetControl<Button>("__button6");
            Button button7 = base.GetControl<Button>("__button7");
            Button button8 = base.GetControl<Button>("__button8");
            Button button9 = base.GetControl<Button>("__button9");
            Button button10 = base.GetControl<Button>("__button10");
            Button button11 = base.GetControl<Button>("__button11");
            Button button12 = base.GetControl<Button>("__button12");
            Button button13 = base.GetControl<Button>("__button13");
            Button button14 = base.GetControl<Button>("__button14");
            Button button15 = base.GetControl<Button>("__button15");
            Button button16 = base.GetControl<Button>("__button16");
            Button button17 = base.GetControl<Button>("__button17");
            Button button18 = base.GetControl<Button>("__button18");
            Button button19 = base.GetControl<Button>("__button19");
            Button button20 = base.GetControl<Button>("__button20");
            // After `bill_Buy`, `buyOrderBillBtn` and `__button21` to `__button31` follow, which
            // makes 12 buttons. All are later wired to `changeBill`.
            this.bill_Buy = base.GetControl<TabPage>("bill_Buy");
            this.buyOrderBillBtn = base.GetControl<Button>("buyOrderBillBtn");
            Button button21 = base.GetControl<Button>("__button21");
            Button button22 = base.GetControl<Button>("__button22");
            Button button23 = base.GetControl<Button>("__button23");
            Button button24 = base.GetControl<Button>("__button24");
            Button button25 = base.GetControl<Button>("__button25");
            Button button26 = base.GetControl<Button>("__button26");
            Button button27 = base.GetControl<Button>("__button27");
            Button button28 = base.GetControl<Button>("__button28");
            Button button29 = base.GetControl<Button>("__button29");
            Button button30 = base.GetControl<Button>("__button30");
            Button button31 = base.GetControl<Button>("__button31");
            // After `bill_Stock`, `allotBillBtn` and `__button32` to `__button44` follow, which
            // makes 14 buttons, each routed to `changeBill`.
            this.bill_Stock = base.GetControl<TabPage>("bill_Stock");
            this.allotBillBtn = base.GetControl<Button>("allotBillBtn");
            Button button32 = base.GetControl<Button>("__button32");
            Button button33 = base.GetControl<Button>("__button33");
            Button button34 = base.GetControl<Button>("__button34");
            Button button35 = base.GetControl<Button>("__button35");
            Button button36 = base.GetControl<Button>("__button36");
            Button button37 = base.GetControl<Button>("__button37");
            Button button38 = base.GetControl<Button>("__button38");
            Button button39 = base.GetControl<Button>("__button39");
            Button button40 = base.GetControl<Button>("__button40");
            Button button41 = base.GetControl<Button>("__button41");
            Button button42 = base.GetControl<Button>("__button42");
            Button button43 = base.GetControl<Button>("__button43");
            Button button44 = base.GetControl<Button>("__button44");
            // After `bill_Wx` come `receiveBillBtn`, `__button45` to `__button56`, `wx177` and
            // `__button57` to `__button59`. That is 1 + 12 + 1 + 3 = 17 buttons, all routed to
            // `changeBill`.
            this.bill_Wx = base.GetControl<TabPage>("bill_Wx");
            this.receiveBillBtn = base.GetControl<Button>("receiveBillBtn");
            Button button45 = base.GetControl<Button>("__button45");
            Button button46 = base.GetControl<Button>("__button46");
            Button button47 = base.GetControl<Button>("__button47");
            Button button48 = base.GetControl<Button>("__button48");
            Button button49 = base.GetControl<Button>("__button49");
            Button button50 = base.GetControl<Button>("__button50");
            Button button51 = base.GetControl<Button>("__button51");
            Button button52 = base.GetControl<Button>("__button52");
            Button button53 = base.GetControl<Button>("__button53");
            Button button54 = base.GetControl<Button>("__button54");
            Button button55 = base.GetControl<Button>("__button55");
            Button button56 = base.GetControl<Button>("__button56");
            this.wx177 = base.GetControl<Button>("wx177");
            Button button57 = base.GetControl<Button>("__button57");
            Button button58 = base.GetControl<Button>("__button58");
            Button button59 = base.GetControl<Button>("__button59");
            // After `bill_ArAp`, `gatherAddBillBtn` and `__button60` to `__button66` follow, which
            // makes 8 buttons, each routed to `changeBill`.
            this.bill_ArAp = base.GetControl<TabPage>("bill_ArAp");
            this.gatherAddBillBtn = base.GetControl<Button>("gatherAddBillBtn");
            Button button60 = base.GetControl<Button>("__button60");
            Button button61 = base.GetControl<Button>("__button61");
            Button button62 = base.GetControl<Button>("__button62");
            Button button63 = base.GetControl<Button>("__button63");
            Button button64 = base.GetControl<Button>("__button64");
            Button button65 = base.GetControl<Button>("__button65");
            Button button66 = base.GetControl<Button>("__button66");
            // After `bill_Account`, `expenseBillBtn` and `__button67` to `__button76` follow,
            // which makes 11 buttons, each routed to `changeBill`.
            this.bill_Account = base.GetControl<TabPage>("bill_Account");
            this.expenseBillBtn = base.GetControl<Button>("expenseBillBtn");
            Button button67 = base.GetControl<Button>("__button67");
            Button button68 = base.GetControl<Button>("__button68");
            Button button69 = base.GetControl<Button>("__button69");
            Button button70 = base.GetControl<Button>("__button70");
            Button button71 = base.GetControl<Button>("__button71");
            Button button72 = base.GetControl<Button>("__button72");
            Button button73 = base.GetControl<Button>("__button73");
            Button button74 = base.GetControl<Button>("__button74");
            Button button75 = base.GetControl<Button>("__button75");
            Button button76 = base.GetControl<Button>("__button76");
            // Only `integral` follows `bill_Member`, and it is the last of the 84 `changeBill`
            // buttons. The count is 21 + 12 + 14 + 17 + 8 + 11 + 1 = 84.
            this.bill_Member = base.GetControl<TabPage>("bill_Member");
            this.integral = base.GetControl<Button>("integral");
            this.grid = base.GetControl<XWGrid>("grid");
            // The checkbox column and the multi-select column are found by name like any other
            // control and kept as locals. Only their events are needed, and they are wired after
            // the cast.
            CheckBoxColumn column = base.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn1");
            MultiSelectColumn column2 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            // The second part starts here. Its lookup order matches the first part: drop-down,
            // page control, then each tab page followed by its buttons.
            this.Reportddl = base.GetControl<DropDownEdit>("Reportddl");
            this.reportTab = base.GetControl<PageControl>("reportTab");
            this.report_Sale = base.GetControl<TabPage>("report_Sale");
            this.saleOrderReportBtn = base.GetControl<Button>("saleOrderReportBtn");
            // The 13 buttons of the second part are counted by lookup order. There are 4 after
            // `report_Sale`, 3 after `report_Buy`, and 2 after each of `report_Stock`,
            // `report_BillIndex` and `report_VoucherBill`, for 4 + 3 + 2 + 2 + 2 = 13.
            Button button77 = base.GetControl<Button>("__button77");
            Button button78 = base.GetControl<Button>("__button78");
            Button button79 = base.GetControl<Button>("__button79");
            this.report_Buy = base.GetControl<TabPage>("report_Buy");
            this.buyOrderReportBtn = base.GetControl<Button>("buyOrderReportBtn");
            Button button80 = base.GetControl<Button>("__button80");
            Button button81 = base.GetControl<Button>("__button81");
            this.report_Stock = base.GetControl<TabPage>("report_Stock");
            this.stockStatusReportBtn = base.GetControl<Button>("stockStatusReportBtn");
            Button button82 = base.GetControl<Button>("__button82");
            this.report_BillIndex = base.GetControl<TabPage>("report_BillIndex");
            this.draftListReportBtn = base.GetControl<Button>("draftListReportBtn");
            Button button83 = base.GetControl<Button>("__button83");
            this.report_VoucherBill = base.GetControl<TabPage>("report_VoucherBill");
            this.VoucherBillBtn = base.GetControl<Button>("VoucherBillBtn");
            Button button84 = base.GetControl<Button>("__button84");
            this.reportGrid = base.GetControl<XWGrid>("reportGrid");
            // `__button85` is looked up last. It is the only button routed to neither `changeBill`
            // nor `changeReport`.
            Button button85 = base.GetControl<Button>("__button85");
            // If `Action` is not an `OperatorBillControlRightAction`, the cast throws
            // `InvalidCastException` before any subscription. The form then has none of its events
            // wired.
            OperatorBillControlRightAction action = (OperatorBillControlRightAction) base.Action;
            // Each `+=` adds a subscription. If this method ran twice on the same control
            // instances, every handler below would fire twice per event.
            control.Selected += new EventHandler(action.DoChangeSelected);
            // `ddl` and `Reportddl` share `selectCategory`. A change that must act differently for
            // the two drop-downs can only be told apart through `sender`.
            this.ddl.Change += new EventHandler(action.selectCategory);
            // These 84 subscriptions all use `changeBill`. Since one handler serves every bill
            // button, the clicked button reaches it only as `sender`. Adding a bill button
            // therefore needs both a lookup above and a subscription here.
            this.selloutBillBtn.Click += new EventHandler(action.changeBill);
            button.Click += new EventHandler(action.changeBill);
            button2.Click += new EventHandler(action.changeBill);
            button3.Click += new EventHandler(action.changeBill);
            button4.Click += new EventHandler(action.changeBill);
            button5.Click += new EventHandler(action.changeBill);
            button6.Click += new EventHandler(action.changeBill);
            button7.Click += new EventHandler(action.changeBill);
            button8.Click += new EventHandler(action.changeBill);
            button9.Click += new EventHandler(action.changeBill);
            button10.Click += new EventHandler(action.changeBill);
            button11.Click += new EventHandler(action.changeBill);
            button12.Click += new EventHandler(action.changeBill);
            button13.Click += new EventHandler(action.changeBill);
            button14.Click += new EventHandler(action.changeBill);
            button15.Click += new EventHandler(action.changeBill);
            button16.Click += new EventHandler(action.changeBill);
            button17.Click += new EventHandler(action.changeBill);
            button18.Click += new EventHandler(action.changeBill);
            button19.Click += new EventHandler(action.changeBill);
            button20.Click += new EventHandler(action.changeBill);
            // The 12 buttons from `buyOrderBillBtn` through `__button31` are wired in the same
            // order as their lookups.
            this.buyOrderBillBtn.Click += new EventHandler(action.changeBill);
            button21.Click += new EventHandler(action.changeBill);
            button22.Click += new EventHandler(action.changeBill);
            button23.Click += new EventHandler(action.changeBill);
            button24.Click += new EventHandler(action.changeBill);
            button25.Click += new EventHandler(action.changeBill);
            button26.Click += new EventHandler(action.changeBill);
            button27.Click += new EventHandler(action.changeBill);
            button28.Click += new EventHandler(action.changeBill);
            button29.Click += new EventHandler(action.changeBill);
            button30.Click += new EventHandler(action.changeBill);
            button31.Click += new EventHandler(action.changeBill);
            // The 14 buttons from `allotBillBtn` through `__button44` are wired next, still to
            // `changeBill`.
            this.allotBillBtn.Click += new EventHandler(action.changeBill);
            button32.Click += new EventHandler(action.changeBill);
            button33.Click += new EventHandler(action.changeBill);
            button34.Click += new EventHandler(action.changeBill);
            button35.Click += new EventHandler(action.changeBill);
            button36.Click += new EventHandler(action.changeBill);
            button37.Click += new EventHandler(action.changeBill);
            button38.Click += new EventHandler(action.changeBill);
            button39.Click += new EventHandler(action.changeBill);
            button40.Click += new EventHandler(action.changeBill);
            button41.Click += new EventHandler(action.changeBill);
            button42.Click += new EventHandler(action.changeBill);
            button43.Click += new EventHandler(action.changeBill);
            button44.Click += new EventHandler(action.changeBill);
            // The 17 buttons from `receiveBillBtn` through `__button59` are wired next, and they
            // include `wx177`.
            this.receiveBillBtn.Click += new EventHandler(action.changeBill);
            button45.Click += new EventHandler(action.changeBill);
            button46.Click += new EventHandler(action.changeBill);
            button47.Click += new EventHandler(action.changeBill);
            button48.Click += new EventHandler(action.changeBill);
            button49.Click += new EventHandler(action.changeBill);
            button50.Click += new EventHandler(action.changeBill);
            button51.Click += new EventHandler(action.changeBill);
            button52.Click += new EventHandler(action.changeBill);
            button53.Click += new EventHandler(action.changeBill);
            button54.Click += new EventHandler(action.changeBill);
            button55.Click += new EventHandler(action.changeBill);
            button56.Click += new EventHandler(action.changeBill);
            this.wx177.Click += new EventHandler(action.changeBill);
            button57.Click += new EventHandler(action.changeBill);
            button58.Click += new EventHandler(action.changeBill);
            button59.Click += new EventHandler(action.changeBill);
            // The 8 buttons from `gatherAddBillBtn` through `__button66` are wired next.
            this.gatherAddBillBtn.Click += new EventHandler(action.changeBill);
            button60.Click += new EventHandler(action.changeBill);
            button61.Click += new EventHandler(action.changeBill);
            button62.Click += new EventHandler(action.changeBill);
            button63.Click += new EventHandler(action.changeBill);
            button64.Click += new EventHandler(action.changeBill);
            button65.Click += new EventHandler(action.changeBill);
            button66.Click += new EventHandler(action.changeBill);
            // The 11 buttons from `expenseBillBtn` through `__button76` are wired next.
            this.expenseBillBtn.Click += new EventHandler(action.changeBill);
            button67.Click += new EventHandler(action.changeBill);
            button68.Click += new EventHandler(action.changeBill);
            button69.Click += new EventHandler(action.changeBill);
            button70.Click += new EventHandler(action.changeBill);
            button71.Click += new EventHandler(action.changeBill);
            button72.Click += new EventHandler(action.changeBill);
            button73.Click += new EventHandler(action.changeBill);
            button74.Click += new EventHandler(action.changeBill);
            button75.Click += new EventHandler(action.changeBill);
            button76.Click += new EventHandler(action.changeBill);
            // `integral` is the last `changeBill` subscription, which closes the count at 84.
            this.integral.Click += new EventHandler(action.changeBill);
            // `AfterDataBind` on `grid` passes plain `EventArgs` to `DoDataGridAfterDataBind`
            // after the grid binds its data.
            this.grid.AfterDataBind += new EventHandler(action.DoDataGridAfterDataBind);
            // The checkbox column has two handlers. `DoModifyChange` receives
            // `ColumnChangeEventArgs` on a value change, and `DoColumnInitEdit` receives
            // `ColumnInitEditEventArgs` when editing starts. These typed arguments are what the
            // column handlers get instead of plain `EventArgs`.
            column.Change += new EventHandler<ColumnChangeEventArgs>(action.DoModifyChange);
            column.InitEdit += new EventHandler<ColumnInitEditEventArgs>(action.DoColumnInitEdit);
            // The multi-select column's `Change` goes to a different handler, `DoDisPlayChange`,
            // than the checkbox column's `Change`. So the two columns' changes are handled apart
            // even though both use `ColumnChangeEventArgs`.
            column2.Change += new EventHandler<ColumnChangeEventArgs>(action.DoDisPlayChange);
            // This second subscription to `selectCategory` is the `Reportddl` one.
            this.Reportddl.Change += new EventHandler(action.selectCategory);
            // These 13 subscriptions all use `changeReport`, and each arrives with the clicked
            // button as `sender`. Adding a report button needs both a lookup and a line here.
            this.saleOrderReportBtn.Click += new EventHandler(action.changeReport);
            button77.Click += new EventHandler(action.changeReport);
            button78.Click += new EventHandler(action.changeReport);
            button79.Click += new EventHandler(action.changeReport);
            this.buyOrderReportBtn.Click += new EventHandler(action.changeReport);
            button80.Click += new EventHandler(action.changeReport);
            button81.Click += new EventHandler(action.changeReport);
            this.stockStatusReportBtn.Click += new EventHandler(action.changeReport);
            button82.Click += new EventHandler(action.changeReport);
            this.draftListReportBtn.Click += new EventHandler(action.changeReport);
            button83.Click += new EventHandler(action.changeReport);
            this.VoucherBillBtn.Click += new EventHandler(action.changeReport);
            button84.Click += new EventHandler(action.changeReport);
            // `__button85` goes to `save`, the only handler in this form reached by exactly one
            // control.
            button85.Click += new EventHandler(action.save);
        }
    }
}
