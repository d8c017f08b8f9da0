/*
 * Converts a quantity between up to three unit levels of one product, shown as rows of a grid. On
 * data bind it reads the incoming quantity and its unit from the page parameters, scales it by the
 * product's cached rate, and fills every row's qty through GetBillMixQty. On OK it sums each row's
 * qty times its urate, divides by the rate of the starting unit, clamps and formats the result
 * into ReturnQty, and then calls Form.DoOk. Loaded disables unused rows, and the Enter handler
 * moves focus to the OK button when no enabled row follows.
 */
namespace CarpaClient.Other
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaServer.Other.Proxy;
    using GraspControls;

    /// <summary>
    /// Callers read ReturnQty after DoOk; PageParams must supply unit, ptypeid and qty before the
    /// grid binds.
    /// </summary>
    public class BillPtypeQtyAction : PageAction<BillPtypeQtyForm, BillPtypeQtyServiceProxy>
    {
        public BillPtypeQtyAction(BillPtypeQtyForm form) : base(form)
        {
        }

        public BillPtypeQtyAction()
        {
        }

        protected override BillPtypeQtyForm CreateForm()
        {
            return GamlReader.LoadForm<BillPtypeQtyForm>("Other/BillPtypeQty.gaml");
        }

        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            IList dataSource = this.Form.Grid.DataSource;
            // Unit 0 keeps qty as given, 1 and 2 scale it by uassrate1 and uassrate2, and any
            // other unit leaves num3 at zero.
            int num = base.PageParams.GetValue<int>("unit", 0);
            string strPtypeId = base.PageParams.GetValue<string>("ptypeid", string.Empty);
            decimal num2 = CarpaClient.FormatData.FormatQty(new decimal?(base.PageParams.GetValue<decimal>("qty", 0M)));
            decimal num3 = 0M;
            // Both rates come from the product base-info cache and go through Convert.ToDecimal.
            decimal num4 = System.Convert.ToDecimal(CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", strPtypeId, "uassrate1"));
            decimal num5 = System.Convert.ToDecimal(CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", strPtypeId, "uassrate2"));
            switch (num)
            {
                case 0:
                    num3 = num2;
                    break;

                case 1:
                    // Example: qty 2 in unit 1 with uassrate1 12 gives num3 = 24.
                    num3 = num2 * num4;
                    break;

                case 2:
                    num3 = num2 * num5;
                    break;
            }
            // Every row gets the same total num3; row 0 asks GetBillMixQty with code 3, row 1 with
            // 4 and each later row with 5.
            for (int i = 0; i < dataSource.Count; i++)
            {
                IHashObject obj3 = dataSource[i] as IHashObject;
                if (i == 0)
                {
                    obj3["qty"] = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(strPtypeId, 3, new decimal?(num3), 0, 0);
                }
                else if (i == 1)
                {
                    obj3["qty"] = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(strPtypeId, 4, new decimal?(num3), 0, 0);
                }
                else
                {
                    obj3["qty"] = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(strPtypeId, 5, new decimal?(num3), 0, 0);
                }
            }
        }

        internal void DoEnterPress(object sender, GraspExpressionColumnPressEventArgs e)
        {
            // Focus is queued through BeginInvoke so it runs after the grid finishes handling the
            // Enter key; it fires when the next row is disabled or the current row is the last
            // one.
            if (((this.Form.Grid.SelectedRowIndex + 1) < this.Form.Grid.RowCount) && !this.Form.Grid.GetRowEnabled(this.Form.Grid.SelectedRowIndex + 1))
            {
                base.Form.Dispatcher.BeginInvoke(() => this.Form.btnOK.Focus());
            }
            else if ((this.Form.Grid.SelectedRowIndex + 1) == this.Form.Grid.RowCount)
            {
                base.Form.Dispatcher.BeginInvoke(() => this.Form.btnOK.Focus());
            }
        }

        internal void DoOk(object sender, EventArgs e)
        {
            IList dataSource = this.Form.Grid.DataSource;
            // Reset first so a unit outside 0 to 2 returns zero.
            this.ReturnQty = 0M;
            int num = base.PageParams.GetValue<int>("unit", 0);
            decimal num2 = (dataSource[0] as IHashObject).GetValue<decimal>("urate", 0M);
            string s = (dataSource[0] as IHashObject).GetValue<string>("qty", string.Empty);
            // Row 0's qty is read as text so a blank cell counts as 0 instead of failing
            // decimal.Parse.
            decimal d = CarpaClient.FormatData.FormatQty(new decimal?((s == string.Empty) ? 0M : decimal.Parse(s)));
            switch (num)
            {
                case 0:
                    // Total = q0*urate0 + q1*urate1 + q2*urate2, with blank rows counted as 0; for
                    // example 1*12 + 3*1 = 15.
                    this.ReturnQty = CarpaClient.FormatData.FormatQty(new decimal?((((d * num2) + ((string.IsNullOrEmpty((dataSource[1] as IHashObject).GetValue<string>("qty", string.Empty)) ? 0M : (dataSource[1] as IHashObject).GetValue<decimal>("qty", 0M)) * (dataSource[1] as IHashObject).GetValue<decimal>("urate", 0M))) + ((string.IsNullOrEmpty((dataSource[2] as IHashObject).GetValue<string>("qty", string.Empty)) ? 0M : (dataSource[2] as IHashObject).GetValue<decimal>("qty", 0M)) * (dataSource[2] as IHashObject).GetValue<decimal>("urate", 0M)))));
                    break;

                case 1:
                    // The same total divided by row 1's urate, e.g. 15 / 12 = 1.25 before
                    // FormatQty.
                    this.ReturnQty = CarpaClient.FormatData.FormatQty(new decimal?((((d * num2) + ((string.IsNullOrEmpty((dataSource[1] as IHashObject).GetValue<string>("qty", string.Empty)) ? 0M : (dataSource[1] as IHashObject).GetValue<decimal>("qty", 0M)) * (dataSource[1] as IHashObject).GetValue<decimal>("urate", 0M))) + ((string.IsNullOrEmpty((dataSource[2] as IHashObject).GetValue<string>("qty", string.Empty)) ? 0M : (dataSource[2] as IHashObject).GetValue<decimal>("qty", 0M)) * (dataSource[2] as IHashObject).GetValue<decimal>("urate", 0M))) / (dataSource[1] as IHashObject).GetValue<decimal>("urate", 0M)));
                    break;

                case 2:
                    // The same total divided by row 2's urate.
                    this.ReturnQty = CarpaClient.FormatData.FormatQty(new decimal?((((d * num2) + ((string.IsNullOrEmpty((dataSource[1] as IHashObject).GetValue<string>("qty", string.Empty)) ? 0M : (dataSource[1] as IHashObject).GetValue<decimal>("qty", 0M)) * (dataSource[1] as IHashObject).GetValue<decimal>("urate", 0M))) + ((string.IsNullOrEmpty((dataSource[2] as IHashObject).GetValue<string>("qty", string.Empty)) ? 0M : (dataSource[2] as IHashObject).GetValue<decimal>("qty", 0M)) * (dataSource[2] as IHashObject).GetValue<decimal>("urate", 0M))) / (dataSource[2] as IHashObject).GetValue<decimal>("urate", 0M)));
                    break;
            }
            // The result is clamped to plus or minus 1,000,000,000, the same bound DoQtyChanged
            // enforces on input.
            if (this.ReturnQty > 1000000000M)
            {
                this.ReturnQty = 1000000000M;
            }
            else if (this.ReturnQty < -1000000000M)
            {
                this.ReturnQty = -1000000000M;
            }
            // Formatted again because the clamp may have replaced the already formatted value.
            this.ReturnQty = CarpaClient.FormatData.FormatQty(new decimal?(this.ReturnQty));
            this.Form.DoOk();
        }

        internal void DoQtyChanged(object sender, ColumnChangeEventArgs e)
        {
            IHashObject selectedRowData = this.Form.Grid.SelectedRowData;
            if (selectedRowData != null)
            {
                // A non-empty value is passed through double with the "F" format before parsing;
                // null or empty becomes 0.
                decimal result = ((e.Value != null) && !CustomString.Empty(e.Value.ToString())) ? CarpaClient.FormatData.StringToDecimal((Convert.ToDouble(e.Value).ToString("F")), 0M) : 0M;
                // With an empty pageMode a negative entry is reset to 0 in the row data.
                if ((base.PageParams.GetValue<string>("pageMode", "") == "") && (result < 0M))
                {
                    selectedRowData["qty"] = 0;
                }
                // Values beyond the bound restore the previous cell value and push the row back
                // into the grid.
                if ((result > 1000000000M) || (result < -1000000000M))
                {
                    selectedRowData["qty"] = e.OldValue;
                    this.Form.Grid.ModifyRowData(e.RowIndex, selectedRowData, true);
                }
            }
        }

        internal void Loaded(object sender, EventArgs e)
        {
            // Row 0 is never disabled; later rows are disabled only when they have both no unit
            // name and a zero urate.
            IList list = this.Form.Grid.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject obj2 = list[i] as IHashObject;
                if (((i != 0) && string.IsNullOrEmpty(obj2.GetValue<string>("uname"))) && (obj2.GetValue<decimal>("urate", 0M) == 0M))
                {
                    this.Form.Grid.SetRowEnabled(i, false);
                }
            }
        }

        public override void Initialize()
        {
            // Qty column precision follows the global DitQty setting.
            base.Initialize();
            (this.Form.Grid.FindColumn("qty") as NumberColumn).DecimalScale = CarpaClient.DitDefInfo.DitQty;
        }

        public decimal ReturnQty { get; set; }
    }
}
