using System;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Sale;
using CarpaServer.Sale.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace SelneFen.Sale
{
    using Limit = CarpaClient.Limit;

    /// <summary>
    /// 未完成销售订单明细：未完成订单查询（SaleOrderNotCompleteQueryAction）的结果页，
    /// 采购的 CarpaClient.Buy.BuyOrderNotCompleteQueryAction 的销售版
    /// </summary>
    public class SaleOrderNotCompleteDetailAction : ReportBasePager<SaleOrderNotCompleteDetailForm, SaleOrderNotCompleteDetailServiceProxy>
    {
        public SaleOrderNotCompleteDetailAction(SaleOrderNotCompleteDetailForm form)
            : base(form)
        {
        }

        public SaleOrderNotCompleteDetailAction()
        {
        }

        protected override SaleOrderNotCompleteDetailForm CreateForm()
        {
            return GamlReader.LoadForm<SaleOrderNotCompleteDetailForm>("Sale/SaleOrderNotCompleteDetail.gaml");
        }

        public override void Initialize()
        {
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            Form.startdate.Text = PageParams.GetValue<string>("startdate", "");
            Form.enddate.Text = PageParams.GetValue<string>("enddate", "");
            Form.stype.Text = PageParams.GetValue<string>("sfullname", "") == "" ? "所辖分支机构" : PageParams.GetValue<string>("sfullname", "");
            string xlkc = PageParams.GetValue<string>("xlkc", "");
            bool showkc = !(xlkc == "False" || xlkc == "0");
            Form.grid.Columns["vqty"].IsVisible = showkc;
            Form.grid.Columns["factqty"].IsVisible = showkc;
            Form.stype.IsVisible = SysData.IfSType;
            Form.orderToBillBtn.IsVisible = Limit.LIMIT_NOTCOMPLETE_ORDER_ADDSALEBILL;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_NOTCOMPLETE_ORDER_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NOTCOMPLETE_ORDER_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_SALEORDER_QUERY) return;
            doEdit(sender, e);
        }

        /// <summary>
        /// 重新设置查询条件后刷新本页
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(SaleOrderNotCompleteQueryAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject ho = action.Form.SaveData();
                Form.Refresh(Form.Url, ho);
            };
        }

        public void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<int>("billtype") == 0) return;

            int res = Service.IsOrderCanEdit(row.GetValue<string>("billnumberid"));
            if (res != 0)
            {
                if ((Limit.LIMIT_SALELOADORDER_CANMODIFY && res == 1 && row.GetValue<int>("isyapi", 0) == 0) ||
                    (Limit.LIMIT_BUYLOADORDER_CANMODIFY && res == 2 && row.GetValue<int>("isyapi", 0) == 0))
                {
                    ShowBill(row, true);
                }
                else
                {
                    new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
                }
            }
            else
            {
                ShowBill(row, false);
            }
        }

        private void ShowBill(IHashObject row, bool justGridModify)
        {
            IHashObject ho = CommonUtils.doReturnVchUrl(Convert.ToInt32(row["billtype"]));
            UIUtils.CheckError(ho["url"] == null, "没有找到单据链接地址！");

            HashObject hoPageParams = new HashObject();
            hoPageParams.Add("BillnumberId", row["billnumberid"].ToString());
            if (justGridModify)
                hoPageParams["OrderGridReadOnly"] = "0";
            else
                hoPageParams["DraftReadOnly"] = "0";
            if (row.GetValue<int>("ifaudit", 0) == 1 && hoPageParams.ContainsKey("OrderGridReadOnly"))
                hoPageParams.Remove("OrderGridReadOnly");
            if (!Limit.LIMIT_SALEORDER_EDIT)
                hoPageParams["DraftReadOnly"] = "1";

            Form form = PageManager.ShowPage(ho["url"].ToString(), hoPageParams);
            form.FormParams["ifClose"] = true;
        }

        /// <summary>
        /// 订单转销售出库单（SaleOrderToBillInputAction 选择经手人、仓库的取法后由服务端生成）
        /// </summary>
        public void doOrderToBill(object sender, EventArgs e)
        {
            var list = Form.grid.SelectedItems;
            UIUtils.CheckError(list == null || list.Count == 0, "请选择需要生成销售出库单的销售订单！");

            var action = ObjectFactory.Create<PageAction>(typeof(SaleOrderToBillInputAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject ho = action.Form.SaveData();
                string orderids = string.Empty;
                foreach (IHashObject o in list)
                    orderids += o.GetValue<string>("orderid") + ",";
                if (orderids.Length == 0)
                    return;
                ho["orderid"] = orderids;
                Service.OrderToBill(ho, result =>
                {
                    if (string.IsNullOrEmpty(result))
                        MessageBox.Show("存在已完成的单据，请刷新页面重试！");
                    else
                        MessageBox.Show("生成的销售出库单单据编号为：\n" + result);
                });
            };
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
        }

        public void doShowGoodsStock(object sender, EventArgs e)
        {
            IHashObject ho = Form.grid.SelectedRowData;
            UIUtils.CheckError(ho == null || ho.Count == 0, "请选择商品！");
            IHashObject row = new HashObject();
            row["stypeid"] = SysData.IfSType ? Form.stypeid.Value : UserInfo.StypeID;
            row["nostype"] = "0";
            if (Convert.ToString(row["stypeid"]) == "")
                row["stypeid"] = "00000";
            row["sfullname"] = SysData.IfSType ? Form.stype.Text : UserInfo.SFullName;
            row["ptypeid"] = ho.GetValue<string>("ptypeid");
            row["pfullname"] = ho.GetValue<string>("ptypeid_fullname");
            row["pusercode"] = ho.GetValue<string>("ptypeid_usercode", "");
            PageManager.ShowModal("~/Common/StockDistribute.gaml", row);
        }

        public void doShowDraftData(object sender, EventArgs e)
        {
            string txt = Form.btnDraftData.Text;
            IHashObject ho2 = new HashObject();
            ho2["includedraft"] = txt == "已到货数量不统计草稿单据" ? 0 : 1;
            Form.btnDraftData.Text = txt == "已到货数量不统计草稿单据" ? "已到货数量统计草稿单据" : "已到货数量不统计草稿单据";
            Form.grid.Pager.Refresh(ho2);
        }
    }
}
