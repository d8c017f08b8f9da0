/*
 * Runs the reconciliation statistics page. doStat validates the date range and refreshes the
 * grid's paged query from the form. doShowBill opens a MarketCheckDebtDetailAction page for the
 * selected row. That page gets the row's own fields plus the start and end dates of the query that
 * produced the grid, read back from the pager's QueryParams. The detail therefore covers the same
 * period the grid shows, even if the date pickers were changed afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Account;
using CarpaServer.Vch;
using CarpaServer.Base.Proxy;
using CarpaServer.Account.Proxy;

using CarpaClient.Controls;

using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account
{
    /// <summary>
    /// 往来对账统计
    /// </summary>
    public class MarketCheckDebtAction : PageAction<MarketCheckDebtForm,MarketCheckDebtServiceProxy>
    {
        #region constructors

        public MarketCheckDebtAction(MarketCheckDebtForm form)
            : base(form)
        {
        }

        public MarketCheckDebtAction()
        {
        }

        protected override MarketCheckDebtForm CreateForm()
        {
            return GamlReader.LoadForm<MarketCheckDebtForm>("Account/MarketCheckDebt.gaml");
        }

        #endregion

        #region initialize

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region component event

        /// <summary>
        /// 单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            IHashObject pagerData = Form.grid.Pager.QueryParams;
            // With no selected row the handler does nothing.
            if (data == null)
                return;
            // The dates are written into the selected row's data object itself, as strings, before
            // that object becomes the detail page's PageParams.
            data["startdate"] = pagerData["startdate"].ToString();            
            data["enddate"] = pagerData["enddate"].ToString();
            PageAction ShowBillAction = new MarketCheckDebtDetailAction();
            ShowBillAction.PageParams=data;
            // The detail opens as an MDI page, not a modal dialog.
            ShowBillAction.ExecuteMDI();

        }

        /// <summary>
        /// 统计按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doStat(object sender, EventArgs e)
        {
            // Same checks in the same order (null start, null end, start after end), but unlike
            // the bill detail page no control gets focus on failure.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // The pager receives a clone of the saved form values, not the object SaveData
            // returned.
            IHashObject row = Form.SaveData().Clone();
            Form.grid.Pager.Refresh(row);
        }

        #endregion

        #region methods
        #endregion
    }
}
