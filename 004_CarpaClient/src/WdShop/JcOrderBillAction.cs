/*
 * Drives a date-ranged, paged bill grid whose form is loaded from a gaml layout and whose server
 * calls go through the service proxy. Initialize fills a default date range. Each handler then
 * works on the rows selected in the grid: it shows a bill, forces a product sync, uploads
 * pre-orders, opens payment, or re-queries. The sync, upload and payment handlers refresh the grid
 * pager when their asynchronous callback or the payment form finishes.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.WdShop.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 自开单主页面
    /// </summary>
    public class JcOrderBillAction : ReportBasePager<JcOrderBillForm, JcOrderBillServiceProxy>
    {
        public JcOrderBillAction(JcOrderBillForm form) : base(form) { }
        public JcOrderBillAction() { }

        protected override JcOrderBillForm CreateForm()
        {
            return GamlReader.LoadForm<JcOrderBillForm>("WdShop/JcOrderBill.gaml");
        }

        public override void Initialize()
        {
            // Base initialization runs first, so the date fields are set after it and the defaults
            // are not overwritten by it.
            base.Initialize();
            DateTime dt = DateTime.Now;
            dt = dt.AddDays(-30);       //默认最近一个月数据
            // Start date is the local clock minus 30 days, while the end date comes from
            // SysData.CruDate rather than DateTime.Now.
            Form.startdate.Text = dt.ToShortDateString();
            Form.enddate.Text = SysData.CruDate;
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject result = Form.grid.SelectedRowData;
            // With no selected row the handler returns without opening anything.
            if (result == null) return;
            ShowBillTraveler travaler = new ShowBillTraveler(EShowBillModel.AuditBill);
            travaler.ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// 强制商品同步
        /// </summary>
        internal void doPtypeUpload(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "请勾选需要同步的商品！");
            string ptypeids = string.Empty;
            foreach (HashObject row in list)
            {
                // Ids are joined with a trailing comma, so rows with ptypeid 5 and 8 give "5,8,".
                ptypeids += string.Format("{0},", row.GetValue<string>("ptypeid"));
            }
            this.Service.DoPtypeSyncService(ptypeids, (success) =>
            {
                if (success)
                {
                    MessageBox.Show("商品信息同步成功！");
                    this.Form.grid.Pager.RefreshPage();
                }
                else
                {
                    MessageBox.Show("商品信息同步失败！");
                }
            });
        }
        /// <summary>
        /// 预订单（自开单）上传
        /// </summary>
        internal void doBillUpload(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count <= 0, "【系统提示】\n\n请选择单据！");

            string ids = string.Empty;

            foreach (IHashObject rowData in list)
            {
                // A row without billnumberid contributes "0" to the list.
                ids += rowData.GetValue<string>("billnumberid","0") + ",";
            }

            Service.EnableShowWaiting = true;
            Service.UploadPreOrder(ids, (IHashObject result) =>
            {
                // A negative erpcode is treated as failure, and anything else counts as success.
                if (result.GetValue<int>("erpcode") < 0)
                {
                    string erroeMsg = "";
                    // Per-bill errors are listed only for negative codes other than -1 and -3. For
                    // example, -2 appends each bill's code and message to wdmessage, while -1
                    // shows wdmessage alone.
                    if (result.GetValue<int>("erpcode", 0) != -1 && result.GetValue<int>("erpcode", 0) != -3)
                    {
                        var errmsglist = result.GetValue<IList>("errmsglist");
                        foreach (IHashObject errorMsg in errmsglist)
                        {
                            erroeMsg += string.Format("\n\t单据 {0} 因【{1}】上传失败", errorMsg["billcode"], errorMsg["message"]);
                        }
                    }
                    var wdMsg = result.GetValue<string>("wdmessage") + erroeMsg;

                    // The grid refresh is passed as the message box callback, not run straight
                    // after Show.
                    MessageBox.Show(wdMsg, () =>
                    {
                        Form.grid.Pager.Refresh();
                    });
                        
                }
                else
                {
                    string msgSucceed = "上传预订单成功！";

                    MessageBox.Show(msgSucceed, () =>
                    {
                        Form.grid.Pager.Refresh();
                    });
                }

            });

        }


        /// <summary>
        /// 预订单进行支付
        /// </summary>
        internal void doPay(object sender, EventArgs e)
        {
            //得到当前选择单据
            IList datas = Form.grid.SelectedItems;

            UIUtils.CheckError(datas == null || datas.Count == 0, "请选择单据。");
            // Payment works on exactly one bill, since only datas[0] is read.
            UIUtils.CheckError(datas.Count > 1, "只能选择一张单据进行支付！");

            HashObject data = datas[0] as HashObject;

            string preOrderId = data.GetValue<string>("preorderid", "");

            // An empty preorderid means the bill has not been uploaded yet, so payment is refused.
            UIUtils.CheckError(string.IsNullOrEmpty(preOrderId), "单据未上传生成预订单，不能进行支付！");

            var parameters = new HashObject();
            parameters["preorderid"] = preOrderId;
            parameters["billnumberid"] = data["billnumberid"];

            PayBarcodeAction payPage = ObjectFactory.Create<PayBarcodeAction>(typeof(PayBarcodeAction));
            // The payment page receives a clone of the parameters, not the same HashObject.
            payPage.PageParams = parameters.Clone(true);
            payPage.ExecuteModal();
            // The grid is reloaded when the payment form closes, so a completed payment shows in
            // the list.
            payPage.Form.Closed += (sender1, e1) =>
            {
                Form.grid.Pager.Refresh();
            };
        }

        internal void SelectChange(object sender, ColumnChangeEventArgs e)
        {
        }

        /// <summary>
        /// 查询数据库
        /// </summary>
        internal void doQuery(object sender, EventArgs e)
        {
            var condition = this.Form.SaveData(false, true);
            // Form conditions are copied into a clone of the pager's current query parameters, and
            // that merged set is what Refresh receives.
            var queryparams = this.Form.grid.Pager.QueryParams.Clone();
            condition.CopyTo(queryparams);
            this.Form.grid.Pager.Refresh(queryparams);
        }
    }
}
