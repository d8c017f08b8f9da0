/*
 * Drives a per-unit receivables and payables detail report for a paged grid. Initialize copies the
 * incoming page parameters into the header fields. The query dialog builds new conditions and
 * fetches opening and period totals from the service, and only inside that callback is the grid
 * pager refreshed. The zero-quantity buttons re-run the current pager query with a different
 * showredword flag and swap which button is visible. Row, tooltip and bill-opening events are
 * handed to shared traveler helpers.
 */
using System;
using Carpa.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa.Net;
using System.ComponentModel;
using System.Windows.Controls;
using CarpaServer;
using System.IO;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using CarpaClient.Common;
using System.Windows.Ink;
using CarpaClient.Plug;
using GProgressBar;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    /// <summary>
    /// 查询单位往来明细表
    /// </summary>
    public class ArApAnsiDetailAction : ReportBasePager<ArApAnsiDetailForm, ArApAnsiDetailServiceProxy>
    {
        #region 重新事件宏观处理方法
        /// <summary>
        /// Runs base initialization first, then fills the header. startdate and enddate are read
        /// with the indexer and ToString, so both keys must be present in PageParams. cfullname
        /// falls back to an empty string when absent.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();          
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            this.Form.cfullname.Text = this.PageParams.GetValue<string>("cfullname", string.Empty);
        }

        #endregion

        /// <summary>
        /// The export and print buttons are gated by fixed permission flags on Limit. They are not
        /// computed from the report data.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QPBINTEANSI_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QPBINTEANSI_QUERY_PRINT;
        }

        #region 事件区
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        /// <summary>
        /// 隐藏零数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // The query params are cloned so the pager's stored query is not edited in place. Only
            // showredword changes, and every other filter and date is kept.
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            queryParams["showredword"] = "0";
            // The button swap runs in the refresh callback, so the visible button changes only
            // after the pager has reloaded.
            this.Form.grid.Pager.Refresh(queryParams,()=>
            {
                this.Form.btnHiddenZero.IsVisible = false;
                this.Form.btnShowZero.IsVisible = true;
            });
        }

        /// <summary>
        /// 显示零数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            queryParams["showredword"] = "1";
            // This mirrors doHiddenZeroQty with showredword "1", which makes the hide button
            // visible again.
            this.Form.grid.Pager.Refresh(queryParams, () =>
            {
                this.Form.btnHiddenZero.IsVisible = true;
                this.Form.btnShowZero.IsVisible = false;
            });
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        #region 查询相关

        public void doQuery(object sender, EventArgs e)
        {
            // The condition dialog opens with notre set to 1 and the current stypeid and sfullname
            // so it starts from the present selection. The Ok handler below reads the dialog's
            // saved data.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApQuryInputAction));
            action.PageParams["notre"] = 1;
            action.PageParams["stypeid"] = this.PageParams.GetValue<string>("stypeid");
            action.PageParams["sfullname"] = this.PageParams.GetValue<string>("sfullname");
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                IHashObject queryParams = new HashObject();
                // Starting from a copy of PageParams keeps every original page key, such as
                // cfullname. The dialog's dates, stypeid and sfullname are then laid over it.
                this.PageParams.CopyTo(queryParams);
                IHashObject queryCondition = action.Form.SaveData();
                this.Form.startdate.Text = queryCondition.GetValue<string>("startdate");
                this.Form.enddate.Text = queryCondition.GetValue<string>("enddate");
                queryParams["startdate"] = queryCondition.GetValue<string>("startdate");
                queryParams["enddate"] = queryCondition.GetValue<string>("enddate");
                queryParams["stypeid"] = queryCondition.GetValue<string>("stypeid");
                queryParams["sfullname"] = queryCondition.GetValue<string>("sfullname");
                // cid is read from PageParams with a default of 0, so the dialog cannot change
                // which unit is being queried.
                queryParams["cid"] = this.PageParams.GetValue<int>("cid", 0);
                // The pre-totals call is asynchronous, and the grid refresh lives inside its
                // callback so the grid always reloads after the totals arrive. The result is
                // copied into queryParams, so any returned keys are also sent with the grid query.
                this.Service.GetPreTotal(queryParams, result =>
                {
                    result.CopyTo(queryParams);
                    // Each of the six totals is shown with two decimals through
                    // AppUtils.FormatNumberZero. A key missing from the result is read as decimal
                    // 0.
                    this.Form.pretotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("pretotal"),2);
                    this.Form.artotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("artotal"),2);
                    this.Form.aptotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("aptotal"),2);
                    this.Form.npretotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("npretotal"),2);
                    this.Form.nartotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("nartotal"),2);
                    this.Form.naptotal.Text = AppUtils.FormatNumberZero(result.GetValue<decimal>("naptotal"),2);
                    GridPagerRefresh.doGridPagerRefresh(queryParams, null, null, this.Form.grid);
                }); 
            });
        }

       

        #endregion
        #endregion

        public ArApAnsiDetailAction(ArApAnsiDetailForm form) 
            : base(form)
        {
        }

        public ArApAnsiDetailAction() : base()
        {
            
        }

        protected override ArApAnsiDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ArApAnsiDetailForm>("Account/ArApAnsiDetail.gaml");
        }
    }
}
