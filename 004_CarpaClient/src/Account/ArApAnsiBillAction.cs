/*
 * Runs a paged report page whose grid is refreshed through its Pager, with a date range, a name
 * and six totals from Service shown above it. Initialize copies the date range and name out of
 * PageParams. doQuery takes new conditions from a modal input page, fetches the totals with
 * GetPreTotal and refreshes the grid only after that, so the totals and the rows come from one
 * parameter set. The zero toggle and doDetailShow both start from the grid's current QueryParams,
 * so they keep whatever the last query set.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 往来汇总查询，帐证表
    /// </summary>
    public class ArApAnsiBillAction
        : ReportBasePager<ArApAnsiBillForm, ArApAnsiBillServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// <para>页面初始化的时候要做的业务可以写在这个方法里（可选）</para>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // startdate and enddate are read with ToString, so both keys are expected in
            // PageParams; cfullname falls back to an empty string when absent.
            Form.startdate.Text = (PageParams["startdate"]).ToString();
            Form.enddate.Text = (PageParams["enddate"]).ToString();
            Form.cfullname.Text = PageParams.GetValue<string>("cfullname",string.Empty);            
        }

        #region 外界权限
        /// <summary>
        /// 导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            // Export is allowed only when this Limit flag is set; printing below follows its own
            // flag in the same way.
            return Limit.LIMIT_QPBINTEANSI_QUERY_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_QPBINTEANSI_QUERY_PRINT;
        }
        #endregion

        #region 简单查询明细

        /// <summary>
        /// 鼠标移动到列表上 显示明细
        /// </summary>
        /// <param name="sender">为表格控件</param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        #endregion

        #region 查看单据
        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid);
        }
        #endregion

        #region 隐藏/显示0往来
        /// <summary>
        /// 隐藏0往来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // Refresh gets the clone returned by Clone(), so the other conditions of the last
            // query stay as they were and only showredword changes to 0.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["showredword"] = "0";
            // The buttons are swapped in the refresh callback, leaving only the show button
            // visible; doShowZeroQty does the reverse with showredword 1.
            Form.grid.Pager.Refresh(queryParams,()=> {
                Form.btnHiddenZero.IsVisible = false;
                Form.btnShowZero.IsVisible = true;
            });
        }

        /// <summary>
        /// 显示0往来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["showredword"] = "1";
            Form.grid.Pager.Refresh(queryParams,()=> {
                Form.btnHiddenZero.IsVisible = true;
                Form.btnShowZero.IsVisible = false;
            });
        }

        #endregion


        /// <summary>
        /// 表格行渲染
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            // The input page gets notre = 1 and the stypeid and sfullname this page was opened
            // with; this class never writes the chosen values back to PageParams, so every later
            // query starts from those same values.
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(ArApQuryInputAction));
            action.PageParams["notre"] = 1;
            action.PageParams["stypeid"] = base.PageParams.GetValue<string>("stypeid");
            action.PageParams["sfullname"] = base.PageParams.GetValue<string>("sfullname");

            action.ExecuteModal();
            // The Ok handler builds the query from a fresh copy of PageParams, overlaid with the
            // chosen dates and stype fields, plus cid with a default of 0.
            action.Form.Ok += (sender1, e1) => {

                IHashObject param = action.Form.SaveData();

                #region 保存页面输入参数
                Form.startdate.Text = param.GetValue<string>("startdate");
                Form.enddate.Text = param.GetValue<string>("enddate");
                IHashObject queryParams = new HashObject();
                PageParams.CopyTo(queryParams);
                queryParams["startdate"] = param.GetValue<string>("startdate");
                queryParams["enddate"] = param.GetValue<string>("enddate");
                queryParams["stypeid"] = param.GetValue<string>("stypeid");
                queryParams["sfullname"] = param.GetValue<string>("sfullname");
                queryParams["cid"] = PageParams.GetValue<int>("cid", 0);
                #endregion

                // The grid refresh waits for GetPreTotal: result.CopyTo merges the returned totals
                // into queryParams first, so the grid query carries them along with the date
                // range.
                Service.GetPreTotal(queryParams, result =>
                {

                    result.CopyTo(queryParams);
                    // Each total is shown with 2 decimals through FormatNumberZero.
                    Form.pretotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("pretotal"), 2);
                    Form.artotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("artotal"), 2);
                    Form.aptotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("aptotal"), 2);
                    Form.npretotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("npretotal"), 2);
                    Form.nartotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("nartotal"), 2);
                    Form.naptotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("naptotal"), 2);

                    GridPagerRefresh.doGridPagerRefresh(queryParams, null, null, Form.grid);

                });
            };
        }

        #region 明细查询

        /// <summary>
        /// 明细查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDetailShow(object sender, EventArgs e)
        {

            // The detail page opens as an MDI page and receives the grid's current query
            // parameters as its PageParams, including any showredword set by the zero toggle.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            PageAction action = ObjFty.New<ArApAnsiDetailAction>();
            action.PageParams = queryParams;
            action.ExecuteMDI();
        }
        #endregion

        public ArApAnsiBillAction(ArApAnsiBillForm form)
            : base(form)
        {
        }

        public ArApAnsiBillAction()
        {
        }

        #region 重写CreateForm方法
        /// <summary>
        /// 重写CreateForm方法
        /// <para>创建当前页面实例并返回</para>
        /// </summary>
        /// <returns>返回当前页面实例</returns>
        protected override ArApAnsiBillForm CreateForm()
        {
            // The form layout is loaded from the Account/ArApAnsiBill.gaml resource.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ArApAnsiBillForm>("Account/ArApAnsiBill.gaml");
        }
        #endregion
    }
}
