/*
 * Builds a report page that lists orders whose delivery alerts can be delayed, cancelled or
 * restored, for either sales or purchase orders. The page parameter "type" picks the mode: "sale"
 * gives the sales wording, permissions and grid setup, and any other value, even a missing one,
 * gives the purchase version. Initialize and doFormLoading set up labels, visibility and grid
 * config from that mode. The three alert handlers each act on the selected row's billnumberid and
 * call the service. When the service result has "re" equal to 0, the grid pager reloads and focus
 * goes back to the button that was used.
 */
using System;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 报警恢复类(销售采购)
    /// </summary>
    public class ResetAlertBaseAction : ReportBasePager<ResetAlertBaseForm, ResetAlertBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            //是否需要按供应链来设置
            Form.stypePanel.IsVisible = SysData.IfSType;
            // The stype filter panel and the stypeid column are shown or hidden together by the
            // same system flag.
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;

            // Read without a default, so a missing "type" gives null, and every comparison below
            // falls through to the purchase choice.
            string type = base.PageParams.GetValue<string>("type");
            Form.tReport.ReportName = type == "sale" ? "销售订单恢复报警列表" : "采购订单恢复报警列表";
            
            Form.Title = type == "sale" ? "销售订单恢复报警列表" : "采购订单恢复报警列表";
            Form.ktypeid.Label = type == "sale" ? "发货仓库：" : "入货仓库：";
            Form.grid.Columns["reachqty"].Caption = type == "sale" ? "已发货数量" : "已采购数量";
            Form.dateTitle.Label = type == "sale" ? "交货时间：" : "到货时间："; 
            // Each of the three alert buttons is shown only when the user has the alert-setting
            // permission for the current order type.
            Form.DelayAlert.IsVisible = type == "sale" ? CarpaClient.Limit.LIMIT_SALE_ORDER_ALERM_SET : CarpaClient.Limit.LIMIT_BUY_ORDER_ALERM_SET;
            Form.CancelAlert.IsVisible = type == "sale" ? CarpaClient.Limit.LIMIT_SALE_ORDER_ALERM_SET : CarpaClient.Limit.LIMIT_BUY_ORDER_ALERM_SET;
            Form.ResetAlert.IsVisible = type == "sale" ? CarpaClient.Limit.LIMIT_SALE_ORDER_ALERM_SET : CarpaClient.Limit.LIMIT_BUY_ORDER_ALERM_SET;
        }

        /// <summary>
        /// Uses the same sale/purchase split as Initialize, but reads "type" with an empty-string
        /// default; the result is the same for a missing value.
        /// </summary>
        public override bool ExportLimit()
        {
            return PageParams.GetValue<string>("type","")=="sale"? CarpaClient.Limit.LIMIT_SALE_ORDER_ALERM_EXPORT: CarpaClient.Limit.LIMIT_BUY_ORDER_ALERM_EXPORT;
        }

        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("type", "") == "sale" ? CarpaClient.Limit.LIMIT_SALE_ORDER_ALERM_PRINT : CarpaClient.Limit.LIMIT_BUY_ORDER_ALERM_PRINT;
        }

        /// <summary>
        /// 查看
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            // Opening a bill needs the order query permission of the list type.
            if (!(PageParams.GetValue<string>("type", "") == "sale" ? Limit.LIMIT_SALEORDER_QUERY : Limit.LIMIT_BUYORDER_QUERY)) return;
            // With no row selected, nothing opens; the permission check above has already run.
            if (Form.grid.SelectedRowData != null)
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// 鼠标滑上,只出1条提示
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new traveler is built for each mouse-enter event, and it receives the raw sender
            // and event args.
            new SetTipListTraveler().Set(sender, e);
        }

        //延期报警
        public void doDelayAlert(object sender, EventArgs e)
        {
            // The row is captured here, so the later callbacks still use this row even if the
            // selection changes while the dialog is open.
            var pdata = Form.grid.SelectedRowData;
            if (pdata == null) return;

            HashObject data = new HashObject();
            data["billnumberid"] = pdata["billnumberid"];
            //加载提示框
            PageAction afction = ObjectFactory.Create<PageAction>(typeof(DelayAlertSetAction));
            // The dialog starts with the row's current delay type and value, so it opens showing
            // the existing setting.
            afction.PageParams["delayType"] = pdata["delaytype"];
            afction.PageParams["delayValue"] = pdata["delayvalue"];
            afction.ExecuteModal();
            //保存
            afction.Form.Ok += (s2, e2) =>
             {
                 // Only delayType and delayValue are taken from the dialog; they are merged into
                 // the request that already holds billnumberid.
                 IHashObject d = afction.Form.SaveData();
                 data["delayType"] = d["delayType"];
                 data["delayValue"] = d["delayValue"];
                 Service.DelayAlertSave(data, result =>
                 {
                     // The server message is shown whether or not the save worked. The grid
                     // reloads only after the user closes the message, and only when "re" is 0.
                     MessageBox.Show(result["msg"].ToString(), () =>
                     {
                         if (result.GetValue<int>("re") == 0)
                         {
                             Form.grid.Pager.Refresh(() => { Form.DelayAlert.Focus(); });
                         }
                     });
                 });
             };
        }
        //取消报警
        public void doCancelAlert(object sender, EventArgs e)
        {
            var pdata = Form.grid.SelectedRowData;
            if (pdata == null) return;

            MessageBoxConfirm.ConfirmOk("确认要取消吗？",
                () =>
                {
                    HashObject data = new HashObject();
                    data["billnumberid"] = pdata["billnumberid"];
                    Service.CancelAlertSave(data, result =>
                    {
                        // The message starts with the order's billcode so the user can see which
                        // order was cancelled; for example, code A01 shows as 订单【A01】 followed by
                        // the server text.
                        MessageBox.Show("订单【" + pdata["billcode"].ToString() + "】" + result["msg"].ToString(), () =>
                        {
                            if (result.GetValue<int>("re") == 0)
                            {
                                Form.grid.Pager.Refresh(() => { Form.CancelAlert.Focus(); });
                            }
                        });
                    });
                });
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject queryData = Form.SaveData();
            // An empty reachdate is added when the form leaves that field out, so the pager query
            // always has the key.
            if (!queryData.ContainsKey("reachdate"))
                queryData["reachdate"] = "";
            Form.grid.Pager.Refresh(queryData);
        }
        //恢复报警
        public void doResetAlert(object sender, EventArgs e)
        {
            var pdata = Form.grid.SelectedRowData;
            if (pdata == null) return;

            MessageBoxConfirm.ConfirmOk("确认要恢复吗？",
                () =>
                {
                    IHashObject data = new HashObject();
                    data["billnumberid"] = pdata["billnumberid"];
                    Service.ResetAlertSave(data, result =>
                    {
                        MessageBox.Show(result["msg"].ToString(), () =>
                        {
                            if (result.GetValue<int>("re") == 0)
                            {
                                Form.grid.Pager.Refresh(() => { Form.ResetAlert.Focus(); });
                            }
                        });
                    });
                });
        }


        /// <summary>
        /// The partner column looks up customers ("jtype") for sales and suppliers ("gtype") for
        /// purchases, and ConfigID 1 or 2 keeps a separate saved grid layout for each mode.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            (Form.grid.Columns["dealbtypeid"] as XWBaseInfoColumn).TypeName = base.PageParams.GetValue<string>("type")=="sale"?"jtype":"gtype";
            Form.grid.ConfigID = base.PageParams.GetValue<string>("type") == "sale" ? 1 : 2;
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="form"></param>
        public ResetAlertBaseAction(ResetAlertBaseForm form)
            : base(form)
        {
        }
        public ResetAlertBaseAction()
        {
        }

        protected override ResetAlertBaseForm CreateForm()
        {
            // Loads the page layout from the GAML resource; the control names used above (grid,
            // stypePanel, DelayAlert and others) must exist in it.
            return GamlReader.LoadForm<ResetAlertBaseForm>("Vch/ResetAlertBase.gaml");
        }
    }
}
