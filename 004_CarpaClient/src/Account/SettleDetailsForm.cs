/*
 * Shows a bill's header values in TextLabel fields and its lines in a grid, and connects two
 * buttons and the grid's row double-click to a SettleDetailsAction. InitializeAction resolves each
 * control by its string key. Only that string takes part in the lookup, so the field names could
 * be renamed without changing which control each field receives.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class SettleDetailsForm : Form
    {
        #region 设计器生成的代码
        /// <summary>
        /// These three hidden fields have no visible control, and their internal access lets other
        /// types in the same assembly read or set them.
        /// </summary>
        internal HiddenField BillNumberId;
        internal HiddenField BalanceType;
        internal HiddenField BillTypes;
        internal TextLabel BillDate;
        internal TextLabel BillCode;
        internal TextLabel TotalMoney;
        internal TextLabel TotalinMoney;
        internal TextLabel Efullname;
        internal TextLabel Bfullname;
        internal TextLabel Sfullname;
        internal TextLabel Comment;
        internal TextLabel cfullname;
        internal TextLabel dfullname;
        internal TextLabel dealbfullname;

        internal XWGrid grid;
        internal Button btnShowBill;
        internal Button btnSettleByPtype;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");

            this.BalanceType = this.GetControl<HiddenField>("BalanceType");

            this.BillTypes = this.GetControl<HiddenField>("BillTypes");

            this.BillDate = this.GetControl<TextLabel>("BillDate");

            this.BillCode = this.GetControl<TextLabel>("BillCode");

            this.TotalMoney = this.GetControl<TextLabel>("TotalMoney");

            this.TotalinMoney = this.GetControl<TextLabel>("TotalinMoney");

            this.Efullname = this.GetControl<TextLabel>("Efullname");

            this.Bfullname = this.GetControl<TextLabel>("Bfullname");

            this.Sfullname = this.GetControl<TextLabel>("Sfullname");

            this.Comment = this.GetControl<TextLabel>("Comment");

            this.cfullname = this.GetControl<TextLabel>("cfullname");

            this.dfullname = this.GetControl<TextLabel>("dfullname");

            this.dealbfullname = this.GetControl<TextLabel>("dealbfullname");

            this.grid = this.GetControl<XWGrid>("grid");

            this.btnShowBill = this.GetControl<Button>("btnShowBill");

            this.btnSettleByPtype = this.GetControl<Button>("btnSettleByPtype");

            var action = (SettleDetailsAction)this.Action;

            // Row double-click and btnShowBill call the same doShowBill, so both ways of opening a
            // bill behave alike.
            this.grid.RowDoubleClick += action.doShowBill;
            this.btnShowBill.Click += action.doShowBill;
            // btnSettleByPtype is the only control routed to doSettleByPtype.
            this.btnSettleByPtype.Click += action.doSettleByPtype;
        }
        #endregion
    }
}
