using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks the goods of earlier bills for an invoice (the sale, buy and receipt invoice bills open
    /// it); written after WxInvoiceSelectBillAction, the repair bills' twin. Ticked bills fill the
    /// goods grid, whose ticked rows the invoice bill takes when the page is confirmed.
    /// </summary>
    [CommonAttribute.ExtendMap]
    public class InvoiceSelectBillAction :
        Galbenia.Windows.Controls.PageAction<InvoiceSelectBillForm, InvoiceSelectBillServiceProxy>
    {
        public string strBillIds = string.Empty;
        public string billtype = string.Empty;

        public InvoiceSelectBillAction(InvoiceSelectBillForm form)
            : base(form)
        {
        }

        public InvoiceSelectBillAction()
        {
        }

        protected override InvoiceSelectBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<InvoiceSelectBillForm>("Common/InvoiceSelectBill.gaml");
        }

        /// <summary>
        /// 查询单据
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            Galbenia.Windows.Common.UIUtils.CheckError(this.Form.StartDate.Value == null || this.Form.StartDate.Value.ToString() == "", "请输入起始日期！");
            Galbenia.Windows.Common.UIUtils.CheckError(this.Form.EndDate.Value == null || this.Form.EndDate.Value.ToString() == "", "请输入结束日期！");

            // Each box names the bill type it lists; the server's sets without boxes read the same
            // codes ("6,34,161,145" buying with the consigned settlement, "11,45,160,305,141" selling
            // with the consigning settlement).
            string szBillType = "";
            szBillType = AddBillType(szBillType, this.Form.BuyBill, BillType.BuyBill);
            szBillType = AddBillType(szBillType, this.Form.BuyGoodsExchangeBill, BillType.BuyGoodsExchange);
            szBillType = AddBillType(szBillType, this.Form.BuyBackBill, BillType.BuyBack);
            szBillType = AddBillType(szBillType, this.Form.StGatherBill, BillType.COMMISSION_BUY_GATHERING_VCHTYPE);
            szBillType = AddBillType(szBillType, this.Form.SaleBill, BillType.SaleBill);
            szBillType = AddBillType(szBillType, this.Form.RetailBill, BillType.RetailBill);
            szBillType = AddBillType(szBillType, this.Form.SaleGoodsExchangeBill, BillType.SaleGoodsExchange);
            szBillType = AddBillType(szBillType, this.Form.SaleBackBill, BillType.SaleBackBill);
            szBillType = AddBillType(szBillType, this.Form.WtGatherBill, BillType.COMMISSION_SALE_GATHERING_VCHTYPE);
            szBillType = AddBillType(szBillType, this.Form.RetailBackBill, BillType.RetailBackBill);
            szBillType = AddBillType(szBillType, this.Form.CombinationSaleBill, BillType.CombinationSaleBill);
            szBillType = AddBillType(szBillType, this.Form.CombinationSaleBackBill, BillType.CombinationSaleBack);
            szBillType = AddBillType(szBillType, this.Form.AppraisalInStockBill, BillType.Appraisal);
            szBillType = AddBillType(szBillType, this.Form.AppraisalBackBill, BillType.AppraisalBack);
            szBillType = AddBillType(szBillType, this.Form.SendBill, BillType.Send);
            szBillType = AddBillType(szBillType, this.Form.SendBackBill, BillType.SendBackBill);
            Galbenia.Windows.Common.UIUtils.CheckError(szBillType == "", "请选择单据类型！");

            IHashObject queryParams = new HashObject();
            queryParams["startDate"] = ((DateTime)this.Form.StartDate.Value).Date;
            queryParams["endDate"] = ((DateTime)this.Form.EndDate.Value).Date;
            queryParams["szBtypeID"] = this.Form.DealBtypeID.Value;
            queryParams["BtypeID"] = this.Form.BtypeID.Value;
            queryParams["nType"] = this.Form.Ntype.Value;
            queryParams["szKtypeid"] = this.Form.Stock.Value;
            queryParams["szEtypeid"] = this.Form.Employee.Value;
            queryParams["szBillCode"] = this.Form.BillCode.Text;
            queryParams["szBillType"] = szBillType;
            queryParams["state"] = this.Form.State.Value;
            queryParams["ptypeid"] = this.Form.Ptype.Value;
            this.Form.grid.Pager.Refresh(queryParams, () =>
            {
                strBillIds = "";
                this.Form.gridptype.DataSource = null;
            });
        }

        private static string AddBillType(string szBillType, CheckBox box, BillType type)
        {
            if (box == null || !box.IsChecked) return szBillType;
            return szBillType == "" ? ((int)type).ToString() : szBillType + "," + (int)type;
        }

        /// <summary>
        /// After a page of bills binds, the bills already ticked are ticked again.
        /// </summary>
        public void selectAll(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(strBillIds)) return;
            string ids = "," + strBillIds + ",";
            foreach (IHashObject row in this.Form.grid.SaveData())
            {
                if (ids.Contains("," + row.GetValue<string>("billnumberid") + ","))
                    row["chk"] = 1;
            }
        }

        /// <summary>
        /// The goods of the ticked bills are all taken unless the user unticks them.
        /// </summary>
        public void selectAllPtype(object sender, EventArgs e)
        {
            this.Form.gridptype.SelectAll();
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            Galbenia.Windows.Common.UIUtils.CheckError(this.Form.grid.XWGridState != XWGridState.Normal, "当前是在分组或合并状态下，禁止操作！");
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(strBillIds), "没有选择单据！");
            this.Form.PageParams["billnumberids"] = strBillIds;
            this.Form.DoOk();
        }

        public void doChkChecked(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // While the goods grid is still loading, the tick is reverted so strBillIds cannot
            // drift from what the goods grid shows.
            if (this.Form.gridptype.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }
            IHashObject RowData = this.Form.grid.SelectedRowData;
            string id = RowData["billnumberid"].ToString();
            string StrResult = "";
            foreach (string part in strBillIds.Split(','))
            {
                if (part != "" && part != id)
                    StrResult = StrResult == "" ? part : StrResult + "," + part;
            }
            if (RowData.GetValue<bool>("chk"))
                StrResult = StrResult == "" ? id : StrResult + "," + id;
            strBillIds = StrResult;
            billtype = RowData["billtype"].ToString();

            IHashObject queryParams = new HashObject();
            queryParams["billnumberids"] = strBillIds;
            queryParams["ntype"] = this.Form.Ntype.Value;
            this.Form.gridptype.Pager.Refresh(queryParams, () =>
            {
                this.Form.gridptype.SelectAll();
            });
        }
    }
}
