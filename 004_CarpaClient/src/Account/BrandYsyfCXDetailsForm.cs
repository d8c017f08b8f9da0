/*
 * Binds a date range, two text labels and an RFGrid, and routes grid events and one button to a
 * BrandYsyfCXDetailsAction.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class BrandYsyfCXDetailsForm : Form
    {
        #region 设计器生成的代码
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal TextLabel npreystotal;
        internal CarpaClient.Controls.RFGrid grid;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            this.startdate = this.GetControl<Label>("startdate");

            this.enddate = this.GetControl<Label>("enddate");

            this.stype = this.GetControl<TextLabel>("stype");

            this.npreystotal = this.GetControl<TextLabel>("npreystotal");

            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");

            Button __button1 = this.GetControl<Button>("__button1");

            var action = (BrandYsyfCXDetailsAction)this.Action;

            // Double-clicking a row and clicking __button1 both call doShowBill, so any change to
            // that handler affects both paths.
            grid.RowDoubleClick += action.doShowBill;
            // grid is used here without "this." but refers to the same field that was assigned
            // above.
            grid.RowRendering += action.doRowRendering;
            __button1.Click += action.doShowBill;

        }
        #endregion
    }
}
