/*
 * Lists receivable collections by employee in a paged grid and keeps a newline-separated list of
 * bill type names that the user can view or change. Initialize builds that list from system
 * switches and fills the date range and currency labels from PageParams. The query dialog either
 * reruns this report with its values merged into PageParams, or opens the unit collection list
 * when its dwhk flag is set. The config dialog swaps the bill type filter, reloads the grid with
 * it, and then replaces the shown list. Double-clicking drills into detail or line views keyed by
 * etypeid and typeid.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;
using CarpaClient;
using SelneFen.Account;


#endregion

namespace CarpaClient.Account
{
    public class EmpHkListAction : ReportBasePager<EmpHkListForm, EmpHkListServiceProxy>
    {

        #region 重写方法

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BANKMONEY_EXPORT;
        }

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BANKMONEY_PRINT;
        }

        /// <summary>
        /// 页面初始化事件
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // DoIni runs after base.Initialize because it writes into form controls and reads
            // PageParams.
            DoIni();
        }
        #endregion
        private void DoIni()
        {
            // The list starts with a header line, and every name ends in "\n", so the appends
            // below simply add whole lines.
            string billTypestring = "单据类型列表" + "\n" + "收款单" + "\n" + "零售单" + "\n" + "销售出库单" + "\n" + "销售退货单" + "\n" + "零售退货单" + "\n" + "委托代销结算单" + "\n" + "应收款增加" + "\n" + "应收款减少" + "\n" + "销售换货单" + "\n" + "预收款单" + "\n" + "其他收入单" + "\n" + "固定资产(项目)变卖" + "\n" + "业务凭证" + "\n" + "返利执行单" + "\n" + "价保执行单" + "\n" + "整机更换单" + "\n" + "上门维修单" + "\n" + "维修取件单" + "\n" + "会员储值充值单" + "\n" + "会员批量储值充值单" + "\n" + "往来核销单" + "\n" + "优惠券出库单" + "\n" + "优惠券退货单" + "\n";
            // When ProInfo is "4", the list drops five entries: the rebate, price-protection and
            // three repair or replacement bills. The optional appends below still run on this
            // shorter list.
            if (SysData.ProInfo == "4")
            {
                billTypestring = "单据类型列表" + "\n" + "收款单" + "\n" + "零售单" + "\n" + "销售出库单" + "\n" + "销售退货单" + "\n" + "零售退货单" + "\n" + "委托代销结算单" + "\n" + "应收款增加" + "\n" + "应收款减少" + "\n" + "销售换货单" + "\n" + "预收款单" + "\n" + "其他收入单" + "\n" + "固定资产(项目)变卖" + "\n" + "业务凭证" + "\n" + "会员储值充值单" + "\n" + "会员批量储值充值单" + "\n" + "往来核销单" + "\n" + "优惠券出库单" + "\n" + "优惠券退货单" + "\n";
            }
            // Each switch that is on adds its names to the end. For example, with Assets "1" and
            // IsInvoice true, the list ends with the asset-reduction line and then the invoicing
            // line.
            if (SysData.Assets == "1")
            {
                billTypestring = billTypestring + "固定资产减少单" + "\n";
            }
            if (SysData.IsInvoice)
            {
                billTypestring = billTypestring + "销售发货开票" + "\n";
            }
            if (SysData.CombinAtionProduct)
            {
                billTypestring = billTypestring + "组合品销售出库单" + "\n" + "组合品销售退货单" + "\n";
            }
            this.Form.billname.Value = billTypestring;
            // Displays the range as "(start至end)". Both dates must be present, or ToString on null
            // throws.
            this.Form.repLabel.Text = "(" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + ")";
            // A missing cfullname leaves the currency label empty instead of failing.
            this.Form.accurrency.Text = base.PageParams.GetValue<string>("cfullname", string.Empty);
        }


        /// <summary>
        /// 鼠标进入弹出飘浮窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        /// <summary>
        /// 双击数据行打开对应原始单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, System.EventArgs e)
        {
            // Opens the employee detail page for the selected row, keyed by etypeid and typeid,
            // without passing a date range.
            new DetailTwoTraveler("etypeid", "typeid").ShowDetailNoDateRange(this.Form.grid, CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(EmpHkFxDetailAction)));
        }

        /// <summary>
        /// 双击数据行打开对应单据查看单据明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowLine(object sender, System.EventArgs e)
        {
            // Opens the line view for the selected employee, using function id "00001".
            new LineTwoTraveler("employee", "etypeid", "typeid","00001").ShowLine(this.Form.grid, CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(EmpHkLineAction)));
        }

        public void doShowConfig(object sender, EventArgs e)
        {
            // Shows whatever billname holds now, either the list from DoIni or the name last set
            // by doConfig.
            UIUtils.CheckError(true, ((object)this.Form.billname.Value).ToString());
        }

        /// <summary>
        /// 显示配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfig(object sender, EventArgs e)
        {
            var action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(AccountBillConfigAction));
            // The config dialog opens with the current bill type selection already set.
            action.PageParams["billtypeid"] = this.Form.BillTypeids.Value;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns, so it only runs if Ok is
            // raised after that point.
            action.Form.Ok+=(sender1,e1)=>{
                //调取后台，加载单据类型并显示 
                IHashObject data = action.Form.SaveData();
                IHashObject queryParams = new HashObject();
                // Only billtypeid goes into the query refresh below. BillTypeids keeps the same
                // value so the next doConfig opens with it.
                queryParams["billtypeid"] = data["billtypes"];
                this.Form.BillTypeids.Value = data["billtypes"];
                // Merges every value from the dialog into PageParams, overwriting keys that are
                // already there.
                data.CopyTo(base.PageParams);
                this.Form.grid.Pager.Refresh(
                    queryParams, new Action(
                        delegate()
                        {
                            // Runs only once the refresh callback fires, so billname changes after
                            // the grid has reloaded.
                            this.Form.billname.Value = "";
                            this.Form.billname.Value = data["billtypename"].ToString();
                        }));
            };
        }

        /// <summary>
        ///查询按钮的点击事件
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            var action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(HkFxInputAction));
            // Sends notre = 1 to the query dialog before it opens.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok+=(sender1,e1)=>{
                // Reads the dialog's PageParams rather than SaveData, so the values come from the
                // dialog's parameter set.
                IHashObject data = action.Form.PageParams;
                // When dwhk is "True", the unit collection list opens with the dialog values and
                // this page is neither relabelled nor refreshed.
                if (data["dwhk"].ToString() == "True")
                {
                    var dwAction = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(DwHkFxListAction));
                    data.CopyTo(dwAction.PageParams);
                    //打开对应的回款报表
                    dwAction.ExecuteMDI();
                    return;
                }
                //结果处理
                this.Form.repLabel.Text = "(" + data["startdate"].ToString() + "至" + data["enddate"].ToString() + ")";
                this.Form.accurrency.Text = data.GetValue<string>("cfullname", string.Empty);
                // The new values are merged into PageParams before the refresh, so the grid
                // reloads with the full merged set and no field renaming.
                data.CopyTo(this.PageParams);
                GridPagerRefresh.doGridPagerRefresh(base.PageParams, null, null, this.Form.grid);
            };
        }

        /// <summary>
        /// 重写CreateForm方法
        /// </summary>
        /// <returns>返回PageForm</returns>
        protected override EmpHkListForm CreateForm()
        {
            return GamlReader.LoadForm<EmpHkListForm>("Account/EmpHkList.gaml");
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public EmpHkListAction(EmpHkListForm form)
            : base(form)
        {
        }

        public EmpHkListAction()
            : base()
        {
        
        }
    }
}
