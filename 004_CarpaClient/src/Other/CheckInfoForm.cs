/*
 * Wires a form with filter inputs (a selector, a code box, a date range, a radio list and a
 * drop-down) above one grid, and a second grid beside a barcode box and a number editor. Each
 * named control is fetched into a field of the same name. Then the form's loading, the search
 * button, the radio-list mode change, the first grid's rendering and pre-bind events, one column
 * of the second grid and three buttons are routed to CheckInfoAction. The barcode box, the number
 * editor, the dates and the drop-down raise no handled events here.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
namespace CarpaClient.Other
{
    public class CheckInfoForm : Form
    {
        internal HiddenField limit;
        internal HiddenField limittype;
        internal VBlock FormPanle;
        internal HPanel FirstLeft;
        internal GraspLabel PageTitle;
        internal HPanel FirstRight;
        internal HBlock SecondLeft;
        internal GraspXWSelectorEdit Btype;
        internal GraspTextEdit VchCodeEdit;
        internal GraspDateEdit StartDate;
        internal GraspDateEdit EndDate;
        internal GraspButton SearchButton;
        internal RadioButtonList RBMode;
        internal DropDownEdit CheckFilter;
        internal HBlock GridBlock1;
        internal XWGrid VchGrid;
        internal HSpacer SecondMid;
        internal HPanel SecongRight;
        internal TextLabel CheckDate;
        internal GraspTextEdit BarCode;
        internal TextLabel Operator;
        internal NumberEdit Number;
        internal HBlock GridBlock2;
        internal XWGrid DetailVchGrid;
        internal HPanel BottomLeft;
        internal GraspButton BtnVCH;
        internal GraspButton Help;
        internal GraspButton BtnClear;
        internal GraspButton BtnSave;
        internal GraspCancelButton Close;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.limit = this.GetControl<HiddenField>("limit");
            this.limittype = this.GetControl<HiddenField>("limittype");
            // Layout containers such as FormPanle and the HPanel, HBlock and HSpacer items are
            // fetched just like the inputs, so almost every named element has a field.
            this.FormPanle = this.GetControl<VBlock>("FormPanle");
            this.FirstLeft = this.GetControl<HPanel>("FirstLeft");
            this.PageTitle = this.GetControl<GraspLabel>("PageTitle");
            this.FirstRight = this.GetControl<HPanel>("FirstRight");
            this.SecondLeft = this.GetControl<HBlock>("SecondLeft");
            this.Btype = this.GetControl<GraspXWSelectorEdit>("Btype");
            this.VchCodeEdit = this.GetControl<GraspTextEdit>("VchCodeEdit");
            this.StartDate = this.GetControl<GraspDateEdit>("StartDate");
            this.EndDate = this.GetControl<GraspDateEdit>("EndDate");
            this.SearchButton = this.GetControl<GraspButton>("SearchButton");
            this.RBMode = this.GetControl<RadioButtonList>("RBMode");
            this.CheckFilter = this.GetControl<DropDownEdit>("CheckFilter");
            this.GridBlock1 = this.GetControl<HBlock>("GridBlock1");
            this.VchGrid = this.GetControl<XWGrid>("VchGrid");
            this.SecondMid = this.GetControl<HSpacer>("SecondMid");
            this.SecongRight = this.GetControl<HPanel>("SecongRight");
            this.CheckDate = this.GetControl<TextLabel>("CheckDate");
            this.BarCode = this.GetControl<GraspTextEdit>("BarCode");
            this.Operator = this.GetControl<TextLabel>("Operator");
            this.Number = this.GetControl<NumberEdit>("Number");
            this.GridBlock2 = this.GetControl<HBlock>("GridBlock2");
            this.DetailVchGrid = this.GetControl<XWGrid>("DetailVchGrid");
            // This column is fetched by its full name string and kept only in a local; its Change
            // subscription to DoCheckedQtyChange below is the only wiring it gets.
            GraspExpressionTextColumn graspExpressionTextColumn = this.GetControl<GraspExpressionTextColumn>("__卍DetailVchGrid卍graspExpressionTextColumn1");
            this.BottomLeft = this.GetControl<HPanel>("BottomLeft");
            this.BtnVCH = this.GetControl<GraspButton>("BtnVCH");
            this.Help = this.GetControl<GraspButton>("Help");
            this.BtnClear = this.GetControl<GraspButton>("BtnClear");
            this.BtnSave = this.GetControl<GraspButton>("BtnSave");
            // Close is fetched but, unlike BtnVCH, Help, BtnClear and BtnSave, gets no Click
            // handler in this method.
            this.Close = this.GetControl<GraspCancelButton>("Close");
            // The cast ties this form to CheckInfoAction; any other Action type fails here with
            // InvalidCastException before any handler attaches.
            CheckInfoAction action = (CheckInfoAction)this.Action;
            base.Loading += new EventHandler(action.DoFormLoading);
            this.SearchButton.Click += new EventHandler(action.DoSearchButton);
            this.RBMode.Change += new EventHandler(action.OnRBModeChange);
            // RowRendering and BeforeDataBind are attached to VchGrid only, so whatever
            // DoRowRendering1 and DoBeforeDataBind1 do touches the first grid and never
            // DetailVchGrid.
            this.VchGrid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.DoRowRendering1);
            this.VchGrid.BeforeDataBind += new EventHandler(action.DoBeforeDataBind1);
            // The column's Change passes ColumnChangeEventArgs, unlike the plain EventArgs
            // handlers around it.
            graspExpressionTextColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.DoCheckedQtyChange);
            this.BtnVCH.Click += new EventHandler(action.DoBtnVCH);
            this.Help.Click += new EventHandler(action.DoHelp);
            this.BtnClear.Click += new EventHandler(action.DoBtnClear);
            this.BtnSave.Click += new EventHandler(action.DoBtnSave);
        }
    }
}
