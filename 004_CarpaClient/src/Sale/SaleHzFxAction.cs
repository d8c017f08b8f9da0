/*
 * Runs a paged sales summary page loaded from Sale/SaleHzFx.gaml. The grid is paired with a second
 * pager, pgCustomer, and both page through the query parameter mPageNo. The btypeid control is
 * seeded from user config, and two handlers read it to open related summary pages with a copy of
 * the current query. Changing grid layers resets both pagers to page one. The refresh handler
 * opens the input dialog modally and requeries the grid when the dialog's Ok fires.
 */
using System.ComponentModel;
using CarpaServer.Sale.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Sale
{
    public class SaleHzFxAction : ReportBasePager<SaleHzFxForm, SaleHzFxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The control holds "1" when UserConfig.BtypeAll is set and "0" otherwise.
            // doChangeGridStype and doChangeGridStypeDetail read this value back.
            Form.btypeid.Value = UserConfig.BtypeAll ? "1" : "0";
            // The label shows the range as start date, then "至", then end date.
            Form.queryDate.Text = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString();
        }
        /// <summary>
        /// 获取是否导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALE_DISTRIBUTING_STAT_EXPORT;
        }

        /// <summary>
        /// 获取是否打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_DISTRIBUTING_STAT_PRINT;
        }

        public void doSummaryLoaded(object sender, System.EventArgs e)
        {
            // Passes the grid that raised the event, together with pgCustomer, to
            // MultiHeadPagerEvent.
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }

        public void doCustomerPageIndexChanged(object sender, System.EventArgs e)
        {
            // Passes the customer pager, the query parameter name "mPageNo" and the main grid to
            // MultiHeadPagerEvent.
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "mPageNo", Form.grid);
        }

        public void doChangeGridStype(object sender, System.EventArgs e)
        {
            IHashObject refpm = Form.grid.Pager.QueryParams.Clone();
            // Example: when BtypeAll is set, the control holds "1", so the new page gets btypeid
            // "00000". A value of "0" gives "00001".
            if (Form.btypeid.Value.ToString() == "0")
                refpm["btypeid"] = "00001";
            else
                refpm["btypeid"] = "00000";
            var action = ObjectFactory.Create<PageAction>(typeof(SaleHzFxQhAction));
            // Copies the cloned query into the new action's PageParams and opens it as an MDI
            // window. This page stays open.
            refpm.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        public void doChangeGridStypeDetail(object sender, System.EventArgs e)
        {
            IHashObject refpm = Form.grid.Pager.QueryParams.Clone();
            if (Form.btypeid.Value.ToString() == "0")
                refpm["btypeid"] = "00001";
            else
                refpm["btypeid"] = "00000";
            var action = ObjectFactory.Create<PageAction>(typeof(SaleHzFxDetialAction));
            refpm.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        public void doLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Setting mPageNo to 1 and resetting pgCustomer keeps the query and the pager control
            // on the same page after a layer change.
            Form.grid.Pager.QueryParams["mPageNo"] = 1;//层次发生变化后客户端要求显示第一页的数据
            Form.pgCustomer.ResetPageIndex();//分页控件的拉选返回第一页
        }
        public void doGridPagerRefresh(object sender, System.EventArgs e)
        {
            IHashObject refpm = new HashObject();
            // notre is passed to the input action with the value 1.
            refpm["notre"] = 1;
            PageAction input = ObjectFactory.Create<PageAction>(typeof(SaleHzFxInputAction));
            input.PageParams = refpm;
            input.ExecuteModal();
            // The Ok handler is attached after ExecuteModal is called. When it runs, it reads the
            // dialog's saved data, updates the date label, and refreshes this grid with those
            // conditions.
            input.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject refpm1 = input.Form.SaveData();
                Form.queryDate.Text = refpm1["startdate"].ToString() + "至" + refpm1["enddate"].ToString();
                GridPagerRefresh.doGridPagerRefresh(refpm1, null, null, Form.grid);
            };
        }
        #region 构造函数
        public SaleHzFxAction(SaleHzFxForm form)
            : base(form)
        {

        }

        public SaleHzFxAction()
        {
        }

        #endregion
        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override SaleHzFxForm CreateForm()
        {
            return GamlReader.LoadForm<SaleHzFxForm>("Sale/SaleHzFx.gaml");
        }
    }
}
