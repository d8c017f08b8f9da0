/*
 * Runs an order alert report page that serves either sales or purchase orders, chosen by the
 * "type" page parameter: "sale" selects sales, and any other value selects purchase. Initialize
 * and doFormLoading fit the titles, column captions, partner column and grid configuration to that
 * type, and the alert buttons, export and print are gated by the matching permission flags. Button
 * handlers open modal dialogs for conditions, delay settings or reset, and when the dialog's Ok or
 * Closed event fires they call the service proxy or refresh the grid pager. Initialize stores the
 * type in the form's type field, and doInput and doResetAlert read it back from there.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售订单预警报表操作类
    /// </summary>
    [CommonAttribute.ExtendMap]
    public class J_SaleOrderAlertBaseAction : ReportBasePager<J_SaleOrderAlertBaseForm, J_SaleOrderAlertBaseServiceProxy>
    {
        /// <summary>
        /// 初始化窗体数据
        /// </summary>
        public override void Initialize()
        {
            CsShowIndex = true;
            base.Initialize();

            // The header label shows the query range built from the startdate and enddate page
            // parameters, each formatted through DateUtils.DateToStr.
            this.Form.lblData.Text = "(" + DateUtils.DateToStr(this.PageParams["startdate"]) + " 至" + DateUtils.DateToStr(this.PageParams["enddate"]) + ")";

            // With the empty default, a missing type falls through every check below to the
            // purchase-order texts and permissions.
            string type = this.PageParams.GetValue<string>("type", "");
            this.Form.Title = type == "sale" ? "销售订单报警报表" : "采购订单报警报表";
            this.Form.lbltitle.Text = type == "sale" ? "销售订单报警报表" : "采购订单报警报表";
            this.Form.tReport.ReportName = type == "sale" ? "销售订单报警报表" : "采购订单报警报表";
            // The delay, cancel and reset buttons are shown only when the user holds the
            // alert-setting permission for the current type.
            this.Form.DelayAlert.IsVisible = type == "sale" ? Limit.LIMIT_SALE_ORDER_ALERM_SET : Limit.LIMIT_BUY_ORDER_ALERM_SET;
            this.Form.CancelAlert.IsVisible = type == "sale" ? Limit.LIMIT_SALE_ORDER_ALERM_SET : Limit.LIMIT_BUY_ORDER_ALERM_SET;
            this.Form.ResetAlert.IsVisible = type == "sale" ? Limit.LIMIT_SALE_ORDER_ALERM_SET : Limit.LIMIT_BUY_ORDER_ALERM_SET;
            // The same two columns are reused for both order kinds, so only their captions change
            // between shipped and purchased quantity, and between delivery and arrival date.
            this.Form.grid.Columns["reachqty"].Caption = type == "sale" ? "已发货数量" : "已采购数量";
            this.Form.grid.Columns["reachdate"].Caption = type == "sale" ? "交货日期" : "到货日期";
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            // The type is kept on the form so later handlers read it from there.
            this.Form.type.Value = type;//记录类型;
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Any value other than "sale" picks the purchase export permission.
            return this.PageParams.GetValue<string>("type") == "sale" ? Limit.LIMIT_SALE_ORDER_ALERM_EXPORT : Limit.LIMIT_BUY_ORDER_ALERM_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return this.PageParams.GetValue<string>("type") == "sale" ? Limit.LIMIT_SALE_ORDER_ALERM_PRINT : Limit.LIMIT_BUY_ORDER_ALERM_PRINT;
        }

        /// <summary>
        /// 输入条件查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(Object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(J_OrderAlermConditionInputAction));
            // The condition dialog receives the current type and a "notre" flag of "1".
            action.PageParams["type"] = this.Form.type.Value;  //作业只能相应作业查询;
            action.PageParams["notre"] = "1";
            action.ExecuteModal();

            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                Carpa.Collections.IHashObject formPageParams = action.Form.PageParams;
                // Unlike Initialize, the dates from the dialog are placed in the label as they
                // are, without DateToStr formatting.
                this.Form.lblData.Text = "(" + formPageParams.GetValue<string>("startdate") + " 至" + formPageParams.GetValue<string>("enddate") + ")";
                // The grid is reloaded with the parameters returned by the dialog, which replace
                // the page's earlier query conditions.
                GridPagerRefresh.doGridPagerRefresh(formPageParams, null, null, this.Form.grid);
            });
        }

        /// <summary>
        /// 延期预警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelayAlert(Object sender, EventArgs e)
        {
            // The callback refreshes the pager and then returns focus to the clicked control, so
            // sender is expected to be a Button.
            DelayAlertFun(sender,e,this.Form.grid, () =>
                {
                    //刷新grid
                    this.Form.grid.Pager.Refresh(() =>
                    {
                        (sender as Button).Focus();
                    });
                });
        }

        /// <summary>
        /// The callback type used by DelayAlertFun; it runs only after the save succeeds.
        /// </summary>
        public delegate void CallFunction();
        public void DelayAlertFun(Object sender, EventArgs e,XWGrid grid,CallFunction fun)
        {
            IHashObject data = grid.SelectedRowData;
            // With no selected row the handler silently does nothing.
            if (data == null)
            {
                return;
            }
            // The selected row is swapped for a fresh hash, so the request carries only
            // billnumberid plus the two delay fields set in the Ok handler.
            data = new Carpa.Collections.HashObject();//预警单据
            data["billnumberid"] = grid.SelectedRowData["billnumberid"];
            PageAction ation = ObjectFactory.Create<PageAction>(typeof(DelayAlertSetAction));
            // The delay dialog opens pre-filled with the row's current delay type and value.
            ation.PageParams["delayType"] = grid.SelectedRowData["delaytype"];
            ation.PageParams["delayValue"] = grid.SelectedRowData["delayvalue"];
            ation.ExecuteModal();
            ation.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender2, e2) =>
                {
                    // The values entered in the dialog come from its SaveData when Ok is raised.
                    Carpa.Collections.IHashObject saveData = ation.Form.SaveData();
                    data["delayType"] = saveData["delayType"];
                    data["delayValue"] = saveData["delayValue"];
                    this.Service.DelayAlertSave(data, result =>
                         {
                             MessageBox.Show(result["msg"].ToString(), () =>
                                 {
                                     // A "re" of 0 marks success, and the caller's refresh runs
                                     // only in that case, after the message box closes.
                                     if (result.GetValue<int>("re") == 0)
                                     {
                                         fun();
                                     }
                                 });
                         });//提交保存
                });
        }

        /// <summary>
        /// 撤销提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCancelAlert(Object sender, EventArgs e)
        {
            // The selected row is kept so its billcode can be used in the result message.
            IHashObject pdata = this.Form.grid.SelectedRowData;
            if (pdata == null)
                return;

            IHashObject data = new Carpa.Collections.HashObject();//预警单据
            data["billnumberid"] = pdata["billnumberid"];
            this.Service.CancelAlertSave(data, result =>
                {
                    // The server message is prefixed with the order code, for example "订单【X】"
                    // followed by msg.
                    MessageBox.Show("订单【" + pdata["billcode"].ToString() + "】" + result["msg"].ToString(), () =>
                        {
                            if (result.GetValue<int>("re") == 0)
                            {
                                //刷新列表
                                this.Form.grid.Pager.Refresh(() => { this.Form.CancelAlert.Focus(); });
                            }
                        });
                });
        }      

        /// <summary>
        /// 重置预警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doResetAlert(Object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ResetAlertBaseAction));
            // The reset dialog defaults to the current type, the user's stype, a single-day range
            // on the system date, and blank filters for everything else.
            action.PageParams["type"] = this.Form.type.Value;   //类型作业才可以
            action.PageParams["stypeid"] = UserInfo.StypeID;    //业务员
            action.PageParams["startdate"] = SysData.CruDate;   //时间范围(初始化系统时间)
            action.PageParams["enddate"] = SysData.CruDate;
            action.PageParams["reachdate"] = "";      //交货日期(默认空)
            action.PageParams["dealbtypeid"] = "";     //往来单位(默认空)
            action.PageParams["etypeid"] = "";     //部门(默认空)
            action.PageParams["ktypeid"] = "";     //仓库(默认空)
            action.PageParams["billCode"] = "";     //订单号(默认空) 
            action.ExecuteModal(this.Form);
            // The grid refreshes whenever the reset dialog closes, whatever the user did in it.
            action.Form.Closed += new EventHandler((s1,e1)=>
                {
                    this.Form.grid.Pager.Refresh();
                });
        }

        /// <summary>
        /// 审核单据查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(Object sender, EventArgs e)
        {
            //判定权限
            if (!(this.PageParams.GetValue<string>("type", "") == "sale" ? Limit.LIMIT_SALEORDER_QUERY : Limit.LIMIT_BUYORDER_QUERY))
            {
                // Without the sale or buy order query permission for the current type, no bill is
                // opened.
                return;
            }
            if (this.Form.grid.SelectedRowData != null)
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid,0);
        }

        /// <summary>
        /// 设置CustomTip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Row tooltips are filled by SetTipDetailTraveler from the row under the mouse.
            new SetTipDetailTraveler().Set(sender, e);
        }

        /// <summary>
        /// 窗体加载前执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoading(object sender, EventArgs e)
        {
            // Unlike Initialize, no default is applied here, so the "type" parameter must be
            // present.
            string type = this.PageParams["type"].ToString();
            //改变往来单位所显示的类型
            (this.Form.grid.Columns["dealbtypeid"] as XWBaseInfoColumn).TypeName = type == "sale" ? "jtype" : "gtype";
            //改变grid配置id
            this.Form.grid.ConfigID = type == "sale" ? 0 : 1;
        }

        public J_SaleOrderAlertBaseAction() : base() { }

        public J_SaleOrderAlertBaseAction(J_SaleOrderAlertBaseForm form) : base(form) { }

        #region 重载加载
        protected override J_SaleOrderAlertBaseForm CreateForm()
        {
            // The form layout is read from the gaml resource at this relative path.
            return GamlReader.LoadForm<J_SaleOrderAlertBaseForm>("Vch/J_SaleOrderAlertBase.gaml");
        }
        #endregion
    }
}
