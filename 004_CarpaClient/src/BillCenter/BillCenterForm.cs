/*
 * Connects the bill center query screen to BillCenterAction. InitializeAction first looks up
 * twenty filter inputs by name, then the grid, the thirteen numbered buttons and btnBatchSettled,
 * and attaches handlers only after all lookups. Loading the form calls OnFormLoaded. The grid
 * notifies the action before each data bind and as rows render, and a row double-click opens a
 * bill. Several handlers serve more than one control: EditOrShowBill is reached three ways and
 * CopyBill two.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using Galbenia.Common;

namespace CarpaClient.BillCenter
{
    public class BillCenterForm : Form
    {
        internal DropDownEdit Filter1;
        internal DropDownEdit Filter2;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal DropDownEdit phid;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit edtInputNo1;
        internal XWSelectorEdit sVtype;
        internal TextEdit edtBillNumber;
        internal TextEdit edtSummary;
        internal TextEdit edtMemo;
        internal TextEdit edtcustField;
        internal XWSelectorEdit edtInputNo2;
        internal XWSelectorEdit edtInputNo3;
        internal XWSelectorEdit edtInputNo4;
        internal XWSelectorEdit edtInputNo5;
        internal XWGrid grid;
        /// <summary>
        /// Unlike the numbered buttons, btnBatchSettled is kept as a field, so other code in the
        /// assembly can still reach it after initialization.
        /// </summary>
        internal Button btnBatchSettled;

        protected override void InitializeAction()
        {
            Filter1 = GetControl<DropDownEdit>("Filter1");
            Filter2 = GetControl<DropDownEdit>("Filter2");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Branch = GetControl<XWSelectorEdit>("Branch");
            phid = GetControl<DropDownEdit>("phid");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            Employee = GetControl<XWSelectorEdit>("Employee");
            edtInputNo1 = GetControl<XWSelectorEdit>("edtInputNo1");
            sVtype = GetControl<XWSelectorEdit>("sVtype");
            edtBillNumber = GetControl<TextEdit>("edtBillNumber");
            edtSummary = GetControl<TextEdit>("edtSummary");
            edtMemo = GetControl<TextEdit>("edtMemo");
            edtcustField = GetControl<TextEdit>("edtcustField");
            edtInputNo2 = GetControl<XWSelectorEdit>("edtInputNo2");
            edtInputNo3 = GetControl<XWSelectorEdit>("edtInputNo3");
            edtInputNo4 = GetControl<XWSelectorEdit>("edtInputNo4");
            edtInputNo5 = GetControl<XWSelectorEdit>("edtInputNo5");
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button __button2 = GetControl<Button>("__button2");
            Button __button3 = GetControl<Button>("__button3");
            Button __button4 = GetControl<Button>("__button4");
            Button __button5 = GetControl<Button>("__button5");
            Button __button6 = GetControl<Button>("__button6");
            btnBatchSettled = GetControl<Button>("btnBatchSettled");
            Button __button7 = GetControl<Button>("__button7");
            Button __button8 = GetControl<Button>("__button8");
            Button __button9 = GetControl<Button>("__button9");
            Button __button10 = GetControl<Button>("__button10");
            Button __button11 = GetControl<Button>("__button11");
            Button __button12 = GetControl<Button>("__button12");
            Button __button13 = GetControl<Button>("__button13");
            // Handlers are added only after every control lookup, so if this cast fails,
            // initialization stops before any event is attached.
            BillCenterAction action = (BillCenterAction)Action;
            this.Loaded += new EventHandler(action.OnFormLoaded);
            __button1.Click += new EventHandler(action.ShowData);
            // EditOrShowBill is also attached to __button4 and __button8. It therefore gets the
            // grid or either button as sender and cannot treat the sender as one fixed type.
            grid.RowDoubleClick += new EventHandler(action.EditOrShowBill);
            grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            // OnBeforeDataBind is tied to the grid's own binding rather than to a button, so it
            // runs whatever starts a bind, not only ShowData through __button1.
            grid.BeforeDataBind += new EventHandler(action.OnBeforeDataBind);
            __button2.Click += new EventHandler(action.SelectedAll);
            __button3.Click += new EventHandler(action.DeSelectedAll);
            __button4.Click += new EventHandler(action.EditOrShowBill);
            __button5.Click += new EventHandler(action.BillConvert);
            __button6.Click += new EventHandler(action.DeleteBill);
            btnBatchSettled.Click += new EventHandler(action.BatchSettled);
            // CopyBill is attached again to __button12, just as __button8 repeats __button4. These
            // duplicate bindings give the same behaviour from two places on the form.
            __button7.Click += new EventHandler(action.CopyBill);
            __button8.Click += new EventHandler(action.EditOrShowBill);
            __button9.Click += new EventHandler(action.SetRedWord);
            __button10.Click += new EventHandler(action.ModifyComment);
            __button11.Click += new EventHandler(action.ModifySummary);
            __button12.Click += new EventHandler(action.CopyBill);
            __button13.Click += new EventHandler(action.BatchCreatBills);
        }
    }
}
