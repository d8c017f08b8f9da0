/*
 * Looks up the form's controls by name and routes their events to a BillAuditingTemplateAction.
 * InitializeAction fetches every control, casts the form's Action once, then attaches handlers
 * bound to that one instance, so all of them share its state. Eighty-three buttons all go to
 * changeBill: ten held in fields, and seventy-three named __button1 to __button73 kept only in
 * locals. ddl, the grid's two row events and six other buttons each get their own handler. Warning
 * 1591, for undocumented public members, stays off until the restore at the end.
 */
#pragma warning disable 1591
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
    
    public class BillAuditingTemplateForm : Form
    {
        /// <summary>
        /// UserStypeid and UserStypeFullName are hidden fields with no handler. Nothing in this
        /// class reads them, or the later stypeid and sfullname pair, after the lookup.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField UserStypeid;
        internal Galbenia.Windows.Controls.HiddenField UserStypeFullName;
        /// <summary>
        /// ddl's Change event goes to selectCategory, apart from the changeBill handler that the
        /// bill buttons share.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit ddl;
        /// <summary>
        /// tab and its nine TabPage fields are looked up but get no handler. In InitializeAction
        /// each page lookup marks where a new run of bill-button lookups begins.
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl tab;
        internal Galbenia.Windows.Controls.TabPage bill_Sale;
        internal Galbenia.Windows.Controls.Button selloutBillBtn;
        internal Galbenia.Windows.Controls.TabPage bill_Buy;
        internal Galbenia.Windows.Controls.Button buyBillBtn;
        internal Galbenia.Windows.Controls.TabPage bill_Stock;
        internal Galbenia.Windows.Controls.Button moveBillBtn;
        internal Galbenia.Windows.Controls.TabPage bill_Wx;
        internal Galbenia.Windows.Controls.Button repairBillBtn;
        internal Galbenia.Windows.Controls.TabPage bill_ArAp;
        internal Galbenia.Windows.Controls.Button gatherAddBillBtn;
        internal Galbenia.Windows.Controls.TabPage bill_Account;
        internal Galbenia.Windows.Controls.Button expenseBillBtn;
        /// <summary>
        /// cbtjbtn is looked up in the middle of the bill_Account run, between __button57 and
        /// __button58, yet it is wired exactly like the other bill buttons.
        /// </summary>
        internal Galbenia.Windows.Controls.Button cbtjbtn;
        internal Galbenia.Windows.Controls.TabPage bill_vip;
        internal Galbenia.Windows.Controls.Button czBillBtn;
        internal Galbenia.Windows.Controls.TabPage bill_ac;
        internal Galbenia.Windows.Controls.Button acbillbtn;
        internal Galbenia.Windows.Controls.TabPage bill_te;
        internal Galbenia.Windows.Controls.Button tebillbtn;
        /// <summary>
        /// sfullname is a TextLabel, while its counterpart UserStypeFullName is a hidden field.
        /// Both are only assigned here.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel sfullname;
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        /// <summary>
        /// This grid is the only control in the class with two subscribed events, each to a
        /// different handler.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button other;
        internal Galbenia.Windows.Controls.Button SetDefault;
        internal Galbenia.Windows.Controls.Button btnAdd;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnDeleted;
        internal Galbenia.Windows.Controls.Button btnCopy;

        /// <summary>
        /// Only calls the base constructor. All lookups and subscriptions happen in
        /// InitializeAction, so the fields stay null until it runs.
        /// </summary>
        public BillAuditingTemplateForm() : base()
        {
        }
        
        protected override void InitializeAction()
        {
            // Lookups follow the order in which the fields are declared, with the unnamed buttons
            // interleaved. The quoted string alone decides which control each reference receives.
            // A null result would only show up at the matching += further down, as a
            // NullReferenceException.
            this.UserStypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("UserStypeid");
            this.UserStypeFullName = GetControl<Galbenia.Windows.Controls.HiddenField>("UserStypeFullName");
            this.ddl = GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddl");
            this.tab = GetControl<Galbenia.Windows.Controls.PageControl>("tab");
            // The run after bill_Sale holds thirteen buttons: selloutBillBtn plus __button1 to
            // __button12. The later runs hold ten, nine, seven, fifteen, fifteen, six, six and
            // two, which adds up to eighty-three.
            this.bill_Sale = GetControl<Galbenia.Windows.Controls.TabPage>("bill_Sale");
            this.selloutBillBtn = GetControl<Galbenia.Windows.Controls.Button>("selloutBillBtn");
            // The __button references are locals, not fields. Once this method returns, code that
            // needs one of them would have to look it up again by name or get it from what
            // changeBill receives.
            var __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var __button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var __button3 = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            var __button4 = GetControl<Galbenia.Windows.Controls.Button>("__button4");
            var __button5 = GetControl<Galbenia.Windows.Controls.Button>("__button5");
            var __button6 = GetControl<Galbenia.Windows.Controls.Button>("__button6");
            var __button7 = GetControl<Galbenia.Windows.Controls.Button>("__button7");
            var __button8 = GetControl<Galbenia.Windows.Controls.Button>("__button8");
            var __button9 = GetControl<Galbenia.Windows.Controls.Button>("__button9");
            var __button10 = GetControl<Galbenia.Windows.Controls.Button>("__button10");
            var __button11 = GetControl<Galbenia.Windows.Controls.Button>("__button11");
            var __button12 = GetControl<Galbenia.Windows.Controls.Button>("__button12");
            // The bill_Buy run has ten buttons: buyBillBtn and __button13 to __button21. Numbering
            // simply continues from the previous run, so inserting a button earlier would not
            // renumber the later names.
            this.bill_Buy = GetControl<Galbenia.Windows.Controls.TabPage>("bill_Buy");
            this.buyBillBtn = GetControl<Galbenia.Windows.Controls.Button>("buyBillBtn");
            var __button13 = GetControl<Galbenia.Windows.Controls.Button>("__button13");
            var __button14 = GetControl<Galbenia.Windows.Controls.Button>("__button14");
            var __button15 = GetControl<Galbenia.Windows.Controls.Button>("__button15");
            var __button16 = GetControl<Galbenia.Windows.Controls.Button>("__button16");
            var __button17 = GetControl<Galbenia.Windows.Controls.Button>("__button17");
            var __button18 = GetControl<Galbenia.Windows.Controls.Button>("__button18");
            var __button19 = GetControl<Galbenia.Windows.Controls.Button>("__button19");
            var __button20 = GetControl<Galbenia.Windows.Controls.Button>("__button20");
            var __button21 = GetControl<Galbenia.Windows.Controls.Button>("__button21");
            this.bill_Stock = GetControl<Galbenia.Windows.Controls.TabPage>("bill_Stock");
            this.moveBillBtn = GetControl<Galbenia.Windows.Controls.Button>("moveBillBtn");
            var __button22 = GetControl<Galbenia.Windows.Controls.Button>("__button22");
            var __button23 = GetControl<Galbenia.Windows.Controls.Button>("__button23");
            var __button24 = GetControl<Galbenia.Windows.Controls.Button>("__button24");
            var __button25 = GetControl<Galbenia.Windows.Controls.Button>("__button25");
            var __button26 = GetControl<Galbenia.Windows.Controls.Button>("__button26");
            var __button27 = GetControl<Galbenia.Windows.Controls.Button>("__button27");
            var __button28 = GetControl<Galbenia.Windows.Controls.Button>("__button28");
            var __button29 = GetControl<Galbenia.Windows.Controls.Button>("__button29");
            this.bill_Wx = GetControl<Galbenia.Windows.Controls.TabPage>("bill_Wx");
            this.repairBillBtn = GetControl<Galbenia.Windows.Controls.Button>("repairBillBtn");
            var __button30 = GetControl<Galbenia.Windows.Controls.Button>("__button30");
            var __button31 = GetControl<Galbenia.Windows.Controls.Button>("__button31");
            var __button32 = GetControl<Galbenia.Windows.Controls.Button>("__button32");
            var __button33 = GetControl<Galbenia.Windows.Controls.Button>("__button33");
            var __button34 = GetControl<Galbenia.Windows.Controls.Button>("__button34");
            var __button35 = GetControl<Galbenia.Windows.Controls.Button>("__button35");
            // The bill_ArAp run, gatherAddBillBtn plus __button36 to __button49, ties with the
            // bill_Account run as the largest, at fifteen buttons each.
            this.bill_ArAp = GetControl<Galbenia.Windows.Controls.TabPage>("bill_ArAp");
            this.gatherAddBillBtn = GetControl<Galbenia.Windows.Controls.Button>("gatherAddBillBtn");
            var __button36 = GetControl<Galbenia.Windows.Controls.Button>("__button36");
            var __button37 = GetControl<Galbenia.Windows.Controls.Button>("__button37");
            var __button38 = GetControl<Galbenia.Windows.Controls.Button>("__button38");
            var __button39 = GetControl<Galbenia.Windows.Controls.Button>("__button39");
            var __button40 = GetControl<Galbenia.Windows.Controls.Button>("__button40");
            var __button41 = GetControl<Galbenia.Windows.Controls.Button>("__button41");
            var __button42 = GetControl<Galbenia.Windows.Controls.Button>("__button42");
            var __button43 = GetControl<Galbenia.Windows.Controls.Button>("__button43");
            var __button44 = GetControl<Galbenia.Windows.Controls.Button>("__button44");
            var __button45 = GetControl<Galbenia.Windows.Controls.Button>("__button45");
            var __button46 = GetControl<Galbenia.Windows.Controls.Button>("__button46");
            var __button47 = GetControl<Galbenia.Windows.Controls.Button>("__button47");
            var __button48 = GetControl<Galbenia.Windows.Controls.Button>("__button48");
            var __button49 = GetControl<Galbenia.Windows.Controls.Button>("__button49");
            // The bill_Account run is the only one with two named buttons: expenseBillBtn,
            // __button50 to __button57, cbtjbtn, then __button58 to __button62. That gives 1 + 8 +
            // 1 + 5 = 15.
            this.bill_Account = GetControl<Galbenia.Windows.Controls.TabPage>("bill_Account");
            this.expenseBillBtn = GetControl<Galbenia.Windows.Controls.Button>("expenseBillBtn");
            var __button50 = GetControl<Galbenia.Windows.Controls.Button>("__button50");
            var __button51 = GetControl<Galbenia.Windows.Controls.Button>("__button51");
            var __button52 = GetControl<Galbenia.Windows.Controls.Button>("__button52");
            var __button53 = GetControl<Galbenia.Windows.Controls.Button>("__button53");
            var __button54 = GetControl<Galbenia.Windows.Controls.Button>("__button54");
            var __button55 = GetControl<Galbenia.Windows.Controls.Button>("__button55");
            var __button56 = GetControl<Galbenia.Windows.Controls.Button>("__button56");
            var __button57 = GetControl<Galbenia.Windows.Controls.Button>("__button57");
            this.cbtjbtn = GetControl<Galbenia.Windows.Controls.Button>("cbtjbtn");
            var __button58 = GetControl<Galbenia.Windows.Controls.Button>("__button58");
            var __button59 = GetControl<Galbenia.Windows.Controls.Button>("__button59");
            var __button60 = GetControl<Galbenia.Windows.Controls.Button>("__button60");
            var __button61 = GetControl<Galbenia.Windows.Controls.Button>("__button61");
            var __button62 = GetControl<Galbenia.Windows.Controls.Button>("__button62");
            this.bill_vip = GetControl<Galbenia.Windows.Controls.TabPage>("bill_vip");
            this.czBillBtn = GetControl<Galbenia.Windows.Controls.Button>("czBillBtn");
            var __button63 = GetControl<Galbenia.Windows.Controls.Button>("__button63");
            var __button64 = GetControl<Galbenia.Windows.Controls.Button>("__button64");
            var __button65 = GetControl<Galbenia.Windows.Controls.Button>("__button65");
            var __button66 = GetControl<Galbenia.Windows.Controls.Button>("__button66");
            var __button67 = GetControl<Galbenia.Windows.Controls.Button>("__button67");
            this.bill_ac = GetControl<Galbenia.Windows.Controls.TabPage>("bill_ac");
            this.acbillbtn = GetControl<Galbenia.Windows.Controls.Button>("acbillbtn");
            var __button68 = GetControl<Galbenia.Windows.Controls.Button>("__button68");
            var __button69 = GetControl<Galbenia.Windows.Controls.Button>("__button69");
            var __button70 = GetControl<Galbenia.Windows.Controls.Button>("__button70");
            var __button71 = GetControl<Galbenia.Windows.Controls.Button>("__button71");
            var __button72 = GetControl<Galbenia.Windows.Controls.Button>("__button72");
            // The final run, after bill_te, has only tebillbtn and __button73.
            this.bill_te = GetControl<Galbenia.Windows.Controls.TabPage>("bill_te");
            this.tebillbtn = GetControl<Galbenia.Windows.Controls.Button>("tebillbtn");
            var __button73 = GetControl<Galbenia.Windows.Controls.Button>("__button73");
            // These six lookups come after the last bill run. Among them, only the grid and the
            // six command buttons receive handlers below.
            this.sfullname = GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.stypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.other = GetControl<Galbenia.Windows.Controls.Button>("other");
            this.SetDefault = GetControl<Galbenia.Windows.Controls.Button>("SetDefault");
            this.btnAdd = GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnEdit = GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDeleted = GetControl<Galbenia.Windows.Controls.Button>("btnDeleted");
            this.btnCopy = GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
            // The cast throws InvalidCastException if base.Action is not a
            // BillAuditingTemplateAction or a subclass. Every handler below is bound to this one
            // instance, and calling this method again would attach each handler twice.
            var action = (BillAuditingTemplateAction)base.Action;
            this.ddl.Change += action.selectCategory;
            // Every bill button, named or not, calls the same changeBill. The handler can tell
            // them apart only by the sender or the event data it receives, and here the ten named
            // buttons are wired no differently from the seventy-three locals.
            this.selloutBillBtn.Click += action.changeBill;
            __button1.Click += action.changeBill;
            __button2.Click += action.changeBill;
            __button3.Click += action.changeBill;
            __button4.Click += action.changeBill;
            __button5.Click += action.changeBill;
            __button6.Click += action.changeBill;
            __button7.Click += action.changeBill;
            __button8.Click += action.changeBill;
            __button9.Click += action.changeBill;
            __button10.Click += action.changeBill;
            __button11.Click += action.changeBill;
            __button12.Click += action.changeBill;
            this.buyBillBtn.Click += action.changeBill;
            __button13.Click += action.changeBill;
            __button14.Click += action.changeBill;
            __button15.Click += action.changeBill;
            __button16.Click += action.changeBill;
            __button17.Click += action.changeBill;
            __button18.Click += action.changeBill;
            __button19.Click += action.changeBill;
            __button20.Click += action.changeBill;
            __button21.Click += action.changeBill;
            // The wiring lines follow the same run order as the lookups, so a button's lookup and
            // its subscription sit in matching positions in the two halves of the method.
            this.moveBillBtn.Click += action.changeBill;
            __button22.Click += action.changeBill;
            __button23.Click += action.changeBill;
            __button24.Click += action.changeBill;
            __button25.Click += action.changeBill;
            __button26.Click += action.changeBill;
            __button27.Click += action.changeBill;
            __button28.Click += action.changeBill;
            __button29.Click += action.changeBill;
            this.repairBillBtn.Click += action.changeBill;
            __button30.Click += action.changeBill;
            __button31.Click += action.changeBill;
            __button32.Click += action.changeBill;
            __button33.Click += action.changeBill;
            __button34.Click += action.changeBill;
            __button35.Click += action.changeBill;
            this.gatherAddBillBtn.Click += action.changeBill;
            __button36.Click += action.changeBill;
            __button37.Click += action.changeBill;
            __button38.Click += action.changeBill;
            __button39.Click += action.changeBill;
            __button40.Click += action.changeBill;
            __button41.Click += action.changeBill;
            __button42.Click += action.changeBill;
            __button43.Click += action.changeBill;
            __button44.Click += action.changeBill;
            __button45.Click += action.changeBill;
            __button46.Click += action.changeBill;
            __button47.Click += action.changeBill;
            __button48.Click += action.changeBill;
            __button49.Click += action.changeBill;
            this.expenseBillBtn.Click += action.changeBill;
            __button50.Click += action.changeBill;
            __button51.Click += action.changeBill;
            __button52.Click += action.changeBill;
            __button53.Click += action.changeBill;
            __button54.Click += action.changeBill;
            __button55.Click += action.changeBill;
            __button56.Click += action.changeBill;
            __button57.Click += action.changeBill;
            this.cbtjbtn.Click += action.changeBill;
            __button58.Click += action.changeBill;
            __button59.Click += action.changeBill;
            __button60.Click += action.changeBill;
            __button61.Click += action.changeBill;
            __button62.Click += action.changeBill;
            this.czBillBtn.Click += action.changeBill;
            __button63.Click += action.changeBill;
            __button64.Click += action.changeBill;
            __button65.Click += action.changeBill;
            __button66.Click += action.changeBill;
            __button67.Click += action.changeBill;
            this.acbillbtn.Click += action.changeBill;
            __button68.Click += action.changeBill;
            __button69.Click += action.changeBill;
            __button70.Click += action.changeBill;
            __button71.Click += action.changeBill;
            __button72.Click += action.changeBill;
            this.tebillbtn.Click += action.changeBill;
            // Adding a bill button takes both a lookup above and a line here. A button that is
            // looked up but not subscribed gets no handler from this method.
            __button73.Click += action.changeBill;
            // Row double-click and Enter go to separate handlers, doDoubleClick and doEnterPress,
            // so changing one does not change the other.
            this.grid.RowDoubleClick += action.doDoubleClick;
            this.grid.RowEnterPress += action.doEnterPress;
            // The other button goes to doSelect, a handler separate from the bill buttons'
            // changeBill.
            this.other.Click += action.doSelect;
            // SetDefault and the four buttons after it each call a distinct handler, so unlike the
            // bill buttons, none of them shares a handler through this wiring.
            this.SetDefault.Click += action.doSetDefault;
            this.btnAdd.Click += action.doAdd;
            this.btnEdit.Click += action.doEdit;
            this.btnDeleted.Click += action.doDel;
            this.btnCopy.Click += action.doCopy;
        }
    }
}
#pragma warning restore 1591
