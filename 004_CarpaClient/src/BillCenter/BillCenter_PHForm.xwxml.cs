/*
 * Connects a bill-list form to BillCenter_PHAction. InitializeAction first looks up the filter
 * drop-downs, the date range, the selector and text edits, the grid and thirteen generated buttons
 * by name. It then casts Action once and subscribes action methods to the grid and the buttons.
 * Search runs through ShowData. Grid rendering and binding go to doRowRendering and
 * OnBeforeDataBind. The remaining buttons carry out selection, conversion, deletion, settlement,
 * copying, red-word marking, comment and summary changes, and batch creation.
 */
namespace CarpaClient.BillCenter {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class BillCenter_PHForm : Form {
        
        /// <summary>
        /// The filter, date, selector and text edits have no handlers here; they are only stored,
        /// so other code can read the search criteria from these fields.
        /// </summary>
        internal DropDownEdit Filter1;
        
        internal DropDownEdit Filter2;
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal DropDownEdit phid;
        
        internal XWSelectorEdit Branch2;
        
        internal XWSelectorEdit sKtype2;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sKtype;
        
        internal XWSelectorEdit sVtype;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit Employee;
        
        internal XWSelectorEdit edtInputNo1;
        
        internal TextEdit edtBillNumber;
        
        internal TextEdit edtSummary;
        
        internal TextEdit edtMemo;
        
        internal TextEdit edtcustField;
        
        internal XWSelectorEdit edtInputNo2;
        
        internal XWSelectorEdit edtInputNo3;
        
        internal XWSelectorEdit edtInputNo4;
        
        internal XWSelectorEdit edtInputNo5;
        
        internal XWGrid grid;
        
        internal Button btnBatchSettled;
        
        /// <summary>
        /// Handlers are attached only after every control has been fetched. A wrong Action type
        /// makes the cast throw InvalidCastException, and then nothing is wired.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Filter1 = base.GetControl<DropDownEdit>("Filter1");
            this.Filter2 = base.GetControl<DropDownEdit>("Filter2");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.phid = base.GetControl<DropDownEdit>("phid");
            this.Branch2 = base.GetControl<XWSelectorEdit>("Branch2");
            this.sKtype2 = base.GetControl<XWSelectorEdit>("sKtype2");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.sVtype = base.GetControl<XWSelectorEdit>("sVtype");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.edtInputNo1 = base.GetControl<XWSelectorEdit>("edtInputNo1");
            this.edtBillNumber = base.GetControl<TextEdit>("edtBillNumber");
            this.edtSummary = base.GetControl<TextEdit>("edtSummary");
            this.edtMemo = base.GetControl<TextEdit>("edtMemo");
            this.edtcustField = base.GetControl<TextEdit>("edtcustField");
            this.edtInputNo2 = base.GetControl<XWSelectorEdit>("edtInputNo2");
            this.edtInputNo3 = base.GetControl<XWSelectorEdit>("edtInputNo3");
            this.edtInputNo4 = base.GetControl<XWSelectorEdit>("edtInputNo4");
            this.edtInputNo5 = base.GetControl<XWSelectorEdit>("edtInputNo5");
            // Generated buttons stay in locals and have no fields. btnBatchSettled is the only
            // button kept as a field, so outside code can reach it.
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            Button __button4 = base.GetControl<Button>("__button4");
            Button __button5 = base.GetControl<Button>("__button5");
            Button __button6 = base.GetControl<Button>("__button6");
            this.btnBatchSettled = base.GetControl<Button>("btnBatchSettled");
            Button __button7 = base.GetControl<Button>("__button7");
            Button __button8 = base.GetControl<Button>("__button8");
            Button __button9 = base.GetControl<Button>("__button9");
            Button __button10 = base.GetControl<Button>("__button10");
            Button __button11 = base.GetControl<Button>("__button11");
            Button __button12 = base.GetControl<Button>("__button12");
            Button __button13 = base.GetControl<Button>("__button13");
            BillCenter_PHAction action = ((BillCenter_PHAction)(this.Action));
            __button1.@Click += new System.EventHandler(action.ShowData);
            // EditOrShowBill has three sources: a row double-click, __button4 and __button8. A
            // change to that method affects all three.
            this.grid.@RowDoubleClick += new System.EventHandler(action.EditOrShowBill);
            // RowRendering uses the generic EventHandler with DataGridRowRenderingEventArgs, so
            // doRowRendering must take that argument type rather than plain EventArgs.
            this.grid.@RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            // OnBeforeDataBind is subscribed to the grid's BeforeDataBind event, so it runs before
            // the grid binds its data.
            this.grid.@BeforeDataBind += new System.EventHandler(action.OnBeforeDataBind);
            // __button2 and __button3 call SelectedAll and DeSelectedAll, a pair that act on the
            // grid rows.
            __button2.@Click += new System.EventHandler(action.SelectedAll);
            __button3.@Click += new System.EventHandler(action.DeSelectedAll);
            __button4.@Click += new System.EventHandler(action.EditOrShowBill);
            __button5.@Click += new System.EventHandler(action.BillConvert);
            __button6.@Click += new System.EventHandler(action.DeleteBill);
            this.btnBatchSettled.@Click += new System.EventHandler(action.BatchSettled);
            // CopyBill is attached to two buttons, __button7 here and __button12 further down.
            __button7.@Click += new System.EventHandler(action.CopyBill);
            __button8.@Click += new System.EventHandler(action.EditOrShowBill);
            __button9.@Click += new System.EventHandler(action.SetRedWord);
            __button10.@Click += new System.EventHandler(action.ModifyComment);
            __button11.@Click += new System.EventHandler(action.ModifySummary);
            __button12.@Click += new System.EventHandler(action.CopyBill);
            __button13.@Click += new System.EventHandler(action.BatchCreatBills);
        }
    }
}
