/*
 * Collects a money bill's header and detail lines and keeps each line's amount, rate and
 * discounted amount consistent with one another. The framework creates the form from its gaml file
 * and calls the base bill hooks, which this class extends. New detail rows start with a rate of 1.
 * Loading details sends the grid rows and the branch to the service and shows the list it returns.
 * Before saving, the counterparty and every detail line are checked, and the first failure stops
 * the save.
 */
namespace CarpaClient.Vch.test
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Carpa;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Utils;

    public class torbevioAction : MoneyBillAction<torbevioForm, CarpaServer.Vch.test.Proxy.torbevioServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void _initDetailData(IHashObject rowData)
        {
            base._initDetailData(rowData);
            // With a rate of 1, the derived discounted amount equals the amount until the user
            // edits the rate.
            rowData["discount"] = 1;
        }


        #region UI事件处理

        public void doBtypChange(object sender, EventArgs e)
        {
            // Rebuilds the remark from the bill date and counterparty text on each counterparty
            // change, overwriting whatever remark was there.
            Form.Comment.Value = "于" + Form.BillDate.Text + "对往来单位" + Form.Btype.Text + "开具测试单据！";

        }

        

        public void doLoadDetails(object sender, EventArgs e)
        {
            // The branch is required because its value is passed to the service call below.
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)), "请先选择分支机构");

            IList details = Form.Grid.SaveData();

            // With an empty grid no service call is made and the grid is left as it is.
            if (details.Count > 0)
            {
                Service.GetBankTotal(details, (Form.Subsite.Value).ToString(), delegate(IList resultList)
                {
                    // The callback replaces the whole grid contents with the list the service
                    // returns.
                    Form.Grid.DataSource = resultList;
                });
            }
        }

        protected override bool doSaveCheck(Bill data)
        {
            // Base checks run first; if they fail, the checks below are skipped.
            if (!base.doSaveCheck(data))
                return false;

            if (UIUtils.CheckAlert(
                    string.IsNullOrEmpty(data.btypeid), "往来单位不能为空！"))
                return false;

            if (UIUtils.CheckAlert(
                    data.details == null || data.details.Count == 0, "没有填写单据明细！"))
                return false;


            // Rows are checked in order and the first failing row stops the save; messages show
            // __rowIndex + 1 so row numbers start at 1.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail detail = data.details[i];


                if (UIUtils.CheckAlert(
                        AppUtils.IsNullOrZero(detail.total), "第" + (detail.__rowIndex + 1) + "行没有填写金额！"))
                    return false;

                // The rate must lie strictly between 0 and 10, so both 0 and 10 are rejected.
                if (UIUtils.CheckAlert(
                        detail.discount >= 10 || detail.discount <= 0, "第" + (detail.__rowIndex + 1) + "行明细没有填写扣率，且系统要求大于0小于10！"))
                    return false;

                if (UIUtils.CheckAlert(
                       AppUtils.IsNullOrZero(detail.discounttotal), "第" + (detail.__rowIndex + 1) + "行没有填写折扣金额！"))
                    return false;
            }

            return true;
        }


        public void doTotalChange(object sender, ColumnChangeEventArgs e)
        {
            var rows = e.RowData as IHashObject;
            // Example: amount 100 and rate 0.85 give a discounted amount of 85.00; a rate of 0
            // leaves the row untouched.
            if (rows.GetValue<decimal>("discount") != 0)
            {
                rows["discounttotal"] = CarpaClient.Math.roundTo(rows.GetValue<decimal>("total") * rows.GetValue<decimal>("discount"), 2);
                e.Column.OwningGrid.ModifyRowData(e.RowIndex, rows, true);
            }
        }


        public void doDiscountChange(object sender, ColumnChangeEventArgs e)
        {
            var rows = e.RowData as IHashObject;
            if (rows.GetValue<decimal>("discount") != 0)
            {
                rows["discounttotal"] = CarpaClient.Math.roundTo(rows.GetValue<decimal>("total") * rows.GetValue<decimal>("discount"), 2);
            }
            // The grid row is refreshed even when the rate is 0 and nothing was recalculated.
            e.Column.OwningGrid.ModifyRowData(e.RowIndex, rows, true);
        }


        public void doDiscountTotalChange(object sender, ColumnChangeEventArgs e)
        {
            var rows = e.RowData as IHashObject;

            // A cleared discounted amount leaves the amount and rate unchanged.
            if (rows["discounttotal"] == null)
                return;

            if (rows["total"] != null && rows.GetValue<decimal>("total") != 0)
            {
                // The rate is derived from the amount when one exists: 85 / 100 gives 0.8500, kept
                // to four places.
                rows["discount"] = CarpaClient.Math.roundTo(rows.GetValue<decimal>("discounttotal") / rows.GetValue<decimal>("total"), 4);
            }
            else
            {
                if (rows["discount"] != null && rows.GetValue<decimal>("discount") != 0)
                {
                    // With no amount, it is derived from the rate instead: 85 / 0.85 gives 100.00;
                    // if both are empty or zero, nothing is derived.
                    rows["total"] = CarpaClient.Math.roundTo(rows.GetValue<decimal>("discounttotal") / rows.GetValue<decimal>("discount"), 2);
                }
            }
            e.Column.OwningGrid.ModifyRowData(e.RowIndex, rows, true);
        }



        #endregion


        public torbevioAction(torbevioForm form)
            : base(form)
        {
        }

        public torbevioAction()
        {
        }

        protected override torbevioForm CreateForm()
        {
            return GamlReader.LoadForm<torbevioForm>("Vch/test/torbevio.gaml");
        }

        private void hnt(IList resultList)
        {
            // Assigns a returned list to the grid, the same as the callback in doLoadDetails.
            Form.Grid.DataSource = resultList;
        }
    }
}
