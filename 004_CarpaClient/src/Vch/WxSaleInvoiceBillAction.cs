// Written after the bill action of its pair (SaleInvoiceBillAction) on GoodsBillAction, with the handlers its form wires that GoodsBillAction does not hold; its bills are picked in WxInvoiceSelectBillAction and their other charges read by LoadWxBill.
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 维修销售发票 (menu LIMIT_QP_INVOICE_SALEBILL, page ~/Vch/WxSaleInvoiceBill.gaml, bill type 207): a goods bill on GoodsBillAction,
    /// the repair twin of the sale invoice bill: goods lines in Grid, repair items in GridRI (detailsservice: total, tax,
    /// taxtotal, totaltax), the repair bills' other charges in Othermoney.
    /// </summary>
    public class WxSaleInvoiceBillAction : CarpaClient.Vch.GoodsBillAction<WxSaleInvoiceBillForm, WxSaleInvoiceBillServiceProxy>
    {
        public WxSaleInvoiceBillAction(WxSaleInvoiceBillForm form) : base(form) { }

        public WxSaleInvoiceBillAction() { }

        protected override WxSaleInvoiceBillForm CreateForm()
        {
            return GamlReader.LoadForm<WxSaleInvoiceBillForm>("Vch/WxSaleInvoiceBill.gaml");
        }

        /// <summary>
        /// 发票类型改变：税率随之改变并重算表体(SaleInvoiceBillAction.doSetTax)。
        /// </summary>
        public void doSetTax(object sender, EventArgs e)
        {
            IHashObject _data = Form.DataSource as IHashObject;
            string selectValue = ((DropDownEdit)sender).Value.ToString();
            decimal tax = 16;
            switch (Convert.ToInt32(selectValue))
            {
                case 1:
                    tax = 16;
                    break;
                case 2:
                    tax = 4;
                    break;
                case 3:
                    tax = 0;
                    break;
            }
            _data["tax"] = tax;
            Form.hdTax.Value = tax;
            Form.Tax.Value = tax;
            new GridCalcRunnerNew(this.Pack)._doChangeBillTax(tax);
        }

        /// <summary>
        /// 修改单据税率影响表体(SaleInvoiceBillAction.doChangeBillTax)
        /// </summary>
        public new void doChangeBillTax(object sender, EventArgs e)
        {
            Form.hdTax.Value = Form.Tax.Text;
            base.doChangeBillTax(sender, e);
        }

        /// <summary>
        /// 项目金额改变：含税金额 = 金额 ×(1 + 税率%)。
        /// </summary>
        public void doServiceTotalChange(object sender, ColumnChangeEventArgs e)
        {
            ServiceRowByTotal(e);
        }

        /// <summary>
        /// 项目税率改变：按金额重算含税金额。
        /// </summary>
        public void doServiceTaxChange(object sender, ColumnChangeEventArgs e)
        {
            ServiceRowByTotal(e);
        }

        /// <summary>
        /// 项目含税金额改变：金额 = 含税金额 ÷(1 + 税率%)。
        /// </summary>
        public void doServiceTaxTotalChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            decimal taxtotal = row.GetValue<decimal>("taxtotal", 0);
            decimal tax = row.GetValue<decimal>("tax", 0);
            row["total"] = System.Math.Round(taxtotal * 100 / (100 + tax), 2);
            ServiceRowDone(e, row);
        }

        private void ServiceRowByTotal(ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            decimal total = row.GetValue<decimal>("total", 0);
            decimal tax = row.GetValue<decimal>("tax", 0);
            row["taxtotal"] = System.Math.Round(total * (100 + tax) / 100, 2);
            ServiceRowDone(e, row);
        }

        private void ServiceRowDone(ColumnChangeEventArgs e, IHashObject row)
        {
            row["totaltax"] = row.GetValue<decimal>("taxtotal", 0) - row.GetValue<decimal>("total", 0);
            e.Column.OwningGrid.ModifyRowData(e.RowIndex, row, true);
            doOtherMoneyChange(e.Column.OwningGrid, e);
        }

        /// <summary>
        /// 其他费用改变：合计金额 = 商品含税金额 + 项目含税金额 + 其他费用。
        /// </summary>
        public void doOtherMoneyChange(object sender, EventArgs e)
        {
            decimal sum = Convert.ToDecimal(Form.Othermoney.Value ?? 0);
            foreach (DataGrid grid in new DataGrid[] { Form.Grid, Form.GridRI })
            {
                foreach (IHashObject row in grid.SaveData())
                {
                    if (row != null) sum += row.GetValue<decimal>("taxtotal", 0);
                }
            }
            Form.TotalMoney.Value = sum;
        }

        /// <summary>
        /// 调入维修单(WxInvoiceSelectBillAction)：选中单据的商品进 Grid、项目进 GridRI，其他费用由 LoadWxBill 取回。
        /// </summary>
        public void doLoadBill(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(Form.Btype.Value)), "请先选择往来单位!");
            WxInvoiceSelectBillAction popup = ObjectFactory.Create<WxInvoiceSelectBillAction>(typeof(WxInvoiceSelectBillAction));
            popup.PageParams["btypeid"] = Form.Btype.Value;
            popup.PageParams["bfullname"] = Form.Btype.Text;
            popup.PageParams["stypeid"] = Form.Subsite.Value;
            popup.PageParams["sfullname"] = Form.Subsite.Text;
            popup.Form.Ok += (sender1, e1) =>
            {
                AppendRows(Form.Grid, popup.Form.gridptype.SaveData());
                AppendRows(Form.GridRI, popup.Form.griditems.SaveData());
                string ids = Convert.ToString(popup.Form.PageParams["billnumberids"]);
                Service.LoadWxBill(ids, result =>
                {
                    Form.Othermoney.Value = result.GetValue<decimal>("othermoney", 0);
                    doOtherMoneyChange(Form.Othermoney, EventArgs.Empty);
                });
            };
            popup.ExecuteModal();
        }

        private static void AppendRows(DataGrid grid, IList rows)
        {
            if (rows == null) return;
            foreach (IHashObject row in rows)
            {
                if (row == null) continue;
                grid.CheckCanAppend();
                grid.AppendRowData(row);
            }
        }
    }
}
