using System;
using System.Collections;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// 参考旧单据 (the bill runner's doOldBill opens it): the earlier bills of the old bill type
    /// (OldBillService's "dataSource", Gp_QueryOldBill) and the goods of the bills picked
    /// ("dataSource1", Gp_QueryOldPtype). Written after CouponOldBillAction, the coupon bills' twin;
    /// the page returns the picked bills (billnumberid), the picked goods rows (idstr) and their
    /// bill type in ReturnRowData.
    /// </summary>
    [CommonAttribute.ExtendMap]
    public class OldBillAction : PageAction<OldBillForm, OldBillServiceProxy>
    {
        private StringBuilder strBillIds = new StringBuilder();

        public IHashObject ReturnRowData { get; set; }

        public OldBillAction() : base() { }

        public OldBillAction(OldBillForm form) : base(form) { }

        protected override OldBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<OldBillForm>("Common/OldBill.gaml");
        }

        internal void doLoaded(object sender, EventArgs e)
        {
            Form.grid.SelectedRowIndex = -1;
            // 参考界面的币种是否可编辑: the bill that opens the page says so ("cidisreadonly")
            Form.Currency.IsReadOnly = PageParams.GetValue<string>("cidisreadonly", "1") == "1";
        }

        /// <summary>
        /// 销售单、期初单、零售单: the radio chooses the bills listed, then they are queried again.
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            if (Form.retailBill.IsChecked)
                Form.billType.Value = (int)BillType.RetailBill;
            else if (PageParams.ContainsKey("oldBillType"))
                Form.billType.Value = Convert.ToInt32(PageParams["oldBillType"]);
            doSearch(sender, e);
        }

        internal void doSearch(object sender, EventArgs e)
        {
            IHashObject queryParams = new HashObject();
            queryParams["startDate"] = Form.startDate.Text;
            queryParams["endDate"] = Form.endDate.Text;
            queryParams["dealbtypeid"] = Form.btypeid.Value;
            queryParams["btypeid"] = Form.btypeid1.Value;
            queryParams["etypeid"] = Form.etypeid.Value;
            queryParams["ktypeid"] = Form.ktypeid.Value;
            queryParams["ptypeid"] = Form.ptypeid.Value;
            queryParams["stypeid"] = Form.stype.Value;
            queryParams["cid"] = Form.Currency.Value;
            queryParams["billType"] = Convert.ToString(Form.billType.Value);
            queryParams["isini"] = Form.IniBill.IsChecked ? 1 : 0;

            // A new search drops the bills picked before: they belonged to the previous result.
            strBillIds = new StringBuilder();
            Form.grid.SelectedRowIndex = -1;
            Form.grid.Pager.Refresh(queryParams);
            Form.grid1.DataSource = null;
        }

        /// <summary>
        /// After a page of bills binds, the bills picked before are ticked again.
        /// </summary>
        internal void selectAll(object sender, EventArgs e)
        {
            string ids = "," + strBillIds + ",";
            foreach (IHashObject row in Form.grid.SaveData())
            {
                if (ids.Contains("," + row.GetValue<string>("billnumberid") + ","))
                    row["chk"] = 1;
            }
        }

        /// <summary>
        /// The selected bill's goods are shown.
        /// </summary>
        internal void onSelect(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            RefreshGoods(row.GetValue<string>("billnumberid"), row.GetValue<string>("billtype"));
        }

        internal void doChkChecked(object sender, ColumnChangeEventArgs e)
        {
            // While the bills are still loading the tick is undone, so the goods cannot be built
            // from a half-loaded list.
            if (Form.grid.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }
            strBillIds = new StringBuilder();
            IList rows = Form.grid.SelectedItems;
            if (rows == null || rows.Count == 0)
            {
                Form.grid1.DataSource = null;
                return;
            }
            foreach (IHashObject row in rows)
            {
                if (strBillIds.Length > 0) strBillIds.Append(",");
                strBillIds.Append(row.GetValue<string>("billnumberid"));
            }
            RefreshGoods(strBillIds.ToString(), ((IHashObject)rows[0]).GetValue<string>("billtype"));
        }

        private void RefreshGoods(string billnumberids, string billtype)
        {
            IHashObject queryParams = new HashObject();
            queryParams["billnumberid1"] = billnumberids;
            queryParams["billType1"] = billtype;
            queryParams["sh1"] = PageParams.GetValue<string>("sh", "");
            Form.grid1.Pager.Refresh(queryParams);
        }

        /// <summary>
        /// 选中单据: the ticked bills (else the selected one) are taken whole.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            string billids = strBillIds.ToString();
            IHashObject row = Form.grid.SelectedRowData;
            if (billids == string.Empty && row != null)
                billids = row.GetValue<string>("billnumberid");
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(billids), "没有选择单据！");
            Return(billids, string.Empty, row);
        }

        /// <summary>
        /// 选中商品: the ticked goods rows of the bills are taken.
        /// </summary>
        internal void doConfirm1(object sender, EventArgs e)
        {
            IList rows = Form.grid1.SelectedItems;
            Galbenia.Windows.Common.UIUtils.CheckError(rows == null || rows.Count == 0, "请选择商品");
            StringBuilder billids = new StringBuilder();
            StringBuilder ids = new StringBuilder();
            foreach (IHashObject dr in rows)
            {
                string billid = dr.GetValue<string>("billnumberid");
                if (!("," + billids + ",").Contains("," + billid + ","))
                    billids.Append(billids.Length > 0 ? "," : "").Append(billid);
                ids.Append(ids.Length > 0 ? "," : "").Append(dr.GetValue<string>("id"));
            }
            Return(billids.ToString(), ids.ToString(), Form.grid.SelectedRowData);
        }

        private void Return(string billids, string idstr, IHashObject billRow)
        {
            IHashObject data = new HashObject();
            data["billnumberid"] = billids;
            data["idstr"] = idstr;
            data["billType"] = billRow != null ? billRow.GetValue<int>("billtype", 0) : Convert.ToInt32(Form.billType.Value);
            ReturnRowData = data;
            Form.DoOk();
        }

        internal void doAfterDataBind(object sender, EventArgs e)
        {
            Form.grid1.SelectAll();
        }

        /// <summary>
        /// Without the right to see cost prices (the page's limitCost), the cost columns show
        /// "****" as the page's other cost texts do.
        /// </summary>
        internal void doNoCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (Form.limitCost.Value != null && Convert.ToBoolean(Form.limitCost.Value))
                e.Text = "****";
        }
    }
}
