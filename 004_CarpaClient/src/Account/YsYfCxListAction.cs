/*
 * Shows the receivables/prepayments balance report in a paged grid. Initialize fills the header
 * from PageParams, which the caller supplies. doInput reopens the query dialog. On its Ok, the
 * handler merges the new criteria into PageParams and reloads the grid from page 1. Other handlers
 * open the detail query or the analysis chart from the grid, and guard full-report printing behind
 * a permission and a confirmation.
 */
using System;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Account
{
    /// <summary>
    /// 区域名称：账务模块-预收预付查询区域；
    /// 功能说明：显示按预收预付单位分类的预收预付总账信息；
    /// </summary>
    public class YsYfCxListAction : ReportBasePager<YsYfCxListForm, YsYfCxListServiceProxy>
    {
        public YsYfCxListAction(YsYfCxListForm form)
            : base(form)
        {
        }

        public YsYfCxListAction()
        {
        }

        protected override YsYfCxListForm CreateForm()
        {
            // Builds the form from the Account/YsYfCxList.gaml layout.
            return GamlReader.LoadForm<YsYfCxListForm>("Account/YsYfCxList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // PageParams must contain startdate, enddate and sfullname. An empty sfullname shows
            // the label for all branches under jurisdiction instead.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.repLabel.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.repLabel.IsVisible = SysData.IfSType;
            AppUtils.PrintButtonVisible(Form.btnPrint);
        }

        public override bool ExportLimit()
        {
            // Export and printing are allowed only when the matching limit flags are set.
            return Limit.LIMIT_YSYF_TOTAL_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_YSYF_TOTAL_QUERY_PRINT;
        }

        #region 往来单位往来余额表

        /// <summary>
        /// 往来单位往来余额换页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            // Passes the pager, the page-number key intBpageNo and the grid to the shared
            // multi-header pager handler.
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "intBpageNo", Form.grid);
        }

        /// <summary>
        /// 往来单位往来余额表-汇总行加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }
        #endregion

        #region 分户账查询
        /// <summary>
        /// 分户账查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
         // Does nothing when no row is selected. The row data gets branch and type ids from
         // PageParams but its dates from Form.PageParams.
         IHashObject data=  Form.grid.SelectedRowData;
         if (data == null)
            {
                return;
            }
            data["stypeid"] = PageParams["stypeid"];
            data["dtypeid"] = PageParams["dtypeid"];
            data["sfullname"] = PageParams["sfullname"];
            data["startdate"] = Form.PageParams["startdate"];
            data["enddate"] = Form.PageParams["enddate"];
            ActionFormEvent busAction = new ActionFormEvent();
            busAction.doExecuteModal(ObjectFactory.Create<PageAction>(typeof(YsYfCxDetailInputAction)),
                data, Form);
        }
        #endregion

        #region 输入

        public void doInput(object sender, EventArgs e)
        {

            IHashObject notre = new HashObject();
            PageAction action;
            // notre = 1 tells the input page that it was opened from this balance report.
            notre["notre"] = 1;//从预收预付往来余额表进来的
            action = ObjectFactory.Create<PageAction>(typeof(YsYfCxInputAction));
            action.PageParams = notre;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                Form.startdate.Text = data["startdate"].ToString();
                Form.enddate.Text = data["enddate"].ToString();
                Form.repLabel.Text = data["sfullname"].ToString() == "" ? "所辖分支机构" : data["sfullname"].ToString();

                // Resets to page 1. Copying data into PageParams and then back means keys held
                // only in PageParams also reach the refresh request.
                data["intBpageNo"] = 1;
                data.CopyTo(PageParams);
                PageParams.CopyTo(data);
                GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
                DataPager pager = Form.pgCustomer;
                pager.ResetPageIndex();
            };
        }
        #endregion

        #region 全报表打印跳转界面
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // Stops when the button is hidden or printing is not permitted. Otherwise it warns
            // that a large report may hang the print manager and runs the button's own action only
            // on confirmation.
            if (!(sender as Button).IsVisible)
            {
                return;
            }
            if (!Limit.LIMIT_YSYF_TOTAL_QUERY_PRINT)
            {
                return;
            }
            MessageBoxConfirm.ConfirmOk("您选择了打印所有往来单位的预收预付分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
                () =>
                {
                    ((sender as Button).Action as IAction).Execute();
                });
        }
        #endregion

        #region Tip

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        #endregion Tip


        #region 显示往来分析
        public void doShowLine(object sender, EventArgs e)
        {
            // Passes the grid and a new YsYfCxLineAction to the two-line analysis helper, keyed on
            // btype and btypeid.
            new LineTwoTraveler("btype", "btypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(YsYfCxLineAction)));
        }
        #endregion

    }

}
