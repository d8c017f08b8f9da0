/*
 * Serves one order summary report for both purchase and sale orders, chosen by the flag parameter.
 * A flag of "1" means purchase. Any other value, or none, means sale. The querytype code "1" to
 * "4" picks the grouping: product, business unit, employee or warehouse. Init builds the title
 * from both codes and HandLimit hides figures by permission. doLoading then shows the grouping
 * column and picks the grid's layout config. DoInput reopens the criteria dialog, re-runs Init and
 * refreshes the grid. DoShowDetail opens the order detail page filtered by the selected row's
 * grouping ID.
 */
namespace CarpaClient.Stat
{
    using System;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Utils;
    using CarpaServer.Stat.Proxy;
    using CarpaClient.Sale;

    public class SaleOrderCollectQueryAction : ReportBasePager<SaleOrderCollectQueryForm, SaleOrderCollectQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Init();

            HandLimit();

            // The unit selector only appears for sale summaries, including when flag is absent,
            // since the default is "0".
            Form.unit.IsVisible = PageParams.GetValue<string>("flag", "0") == "0";
        }

        public override bool ExportLimit()
        {
            // Flag "1" checks the purchase-order export right; every other flag value checks the
            // sale-order one.
            return PageParams.GetValue<string>("flag", "0") == "1" ? Limit.LIMIT_BUYORDER_SUMINFO_EXPORT : Limit.LIMIT_SALE_ORDER_SUMINFO_EXPORT;
        }

        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("flag", "0") == "1" ? Limit.LIMIT_BUYORDER_SUMINFO_PRINT : Limit.LIMIT_SALE_ORDER_SUMINFO_PRINT;
        }

        private void Init()
        {
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname shows a fixed label instead of a blank branch box.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            string title = "";
            // The base title comes from flag and then gets a prefix per querytype. An unknown
            // querytype leaves it unprefixed, and a missing one is treated as "1".
            title = PageParams.GetValue<string>("flag", "0") == "1" ? "采购订单汇总表" : "销售订单汇总表";
            string queryType = PageParams.GetValue<string>("querytype", "1");
            switch (queryType)
            { 
                case "1":
                    title = "商品" + title;
                    break;
                case "3":
                    title = "职员" + title;
                    break;
                case "4":
                    title = "仓库" + title;
                    break;
                case "2":
                    title = "往来单位" + title;
                    break;
            }
            // The same text goes to the window, the on-page label and the report name, so printed
            // and exported reports carry it too.
            Form.Title = title;
            Form.lblTitle.Text = title;
            Form.report.ReportName = title;
        }


        private void HandLimit()
        {
            // The detail button follows SALE_ORDER_GROUPMX by default. The purchase-order detail
            // right replaces it only in purchase mode without cost-price rights, which is also the
            // only case where the price and amount columns are masked.
            Form.btnShowDetail.IsVisible = Limit.SALE_ORDER_GROUPMX;
            if (!Limit.LIMIT_CHECKCOSTPRICE && PageParams.GetValue<string>("flag", "0") == "1")
            {
                Form.btnShowDetail.IsVisible = Limit.LIMIT_BUYORDER_MXINFO;
                Form.grid.Columns["pricew"].ReplaceText = "****";
                Form.grid.Columns["total"].ReplaceText  = "****";
                Form.grid.Columns["taxtotal"].ReplaceText = "****";
                Form.grid.Columns["reachpricpe"].ReplaceText = "****";
                Form.grid.Columns["reachtotal"].ReplaceText = "****";
                Form.grid.Columns["reachtaxtotal"].ReplaceText = "****";
                Form.grid.Columns["notpriced"].ReplaceText = "****";
                Form.grid.Columns["nottotal"].ReplaceText = "****";
                Form.grid.Columns["nottaxtotal"].ReplaceText = "****";
                Form.grid.Columns["orderpricet"].ReplaceText = "****";
                Form.grid.Columns["ordertotal"].ReplaceText = "****";
                Form.grid.Columns["ordertaxtotal"].ReplaceText = "****";
                Form.grid.Columns["overproice"].ReplaceText = "****";
                Form.grid.Columns["overtotal"].ReplaceText = "****";
                Form.grid.Columns["overtaxtotal"].ReplaceText = "****";
            }
        }
        /// <summary>
        /// 录入订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleOrderCollectQueryInputAction));
            // Tells the criteria dialog it was opened for re-entry and passes the current report
            // kind and grouping.
            action.PageParams["doinput"] = 1;
            action.PageParams["flag"] = PageParams["flag"];
            action.PageParams["querytype"] = PageParams["querytype"];
            action.PageParams["notre"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // On Ok, the dialog's choices overwrite this page's parameters. Init runs again so
                // the title follows any changed flag or querytype, and the merged set is copied
                // back before refreshing the grid.
                IHashObject hash = action.Form.PageParams;
                hash.CopyTo(this.PageParams);
                Init();
                this.PageParams.CopyTo(hash);
                GridPagerRefresh.doGridPagerRefresh(hash, null, null, Form.grid);
            };
        }

        /// <summary>
        /// 显示明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoShowDetail(object sender, EventArgs e)
    
        {
            IHashObject hash = Form.grid.SelectedRowData;
            // With no selected row there is no ID to filter by, so nothing opens.
            if (hash == null)
            {
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleOrderMxQueryAction));
            action.PageParams = PageParams;
            // Sale summaries (flag "0") request bill type "300"; any other flag requests "301".
            action.PageParams["billtype"] = PageParams.GetValue<string>("flag") == "0" ? "300" : "301";
            // The includestop choice is passed on under the name isstop.
            action.PageParams["isstop"] = PageParams.GetValue<int>("includestop");

            // Uses the same querytype-to-column mapping as GetQueryType to take the grouping ID
            // from the selected row.
            switch (PageParams.GetValue<string>("querytype"))
            {
                case "1":
                    action.PageParams["ptypeid"] = hash["ptypeid"];
                    break;
                case "2":
                    action.PageParams["dealbtypeid"] = hash["dealbtypeid"];
                    break;
                case "3":
                    action.PageParams["etypeid"] = hash["etypeid"];
                    break;
                case "4":
                    action.PageParams["ktypeid"] = hash["ktypeid"];
                    break;
            }
            action.ExecuteMDI();

        }

        /// <summary>
        /// 获取查询列
        /// </summary>
        /// <param name="queryType"></param>
        /// <returns></returns>
        private string GetQueryType(string queryType)
        {
            // Maps the querytype code to its grid column name, e.g. "2" gives "dealbtypeid"; an
            // unmatched code is returned as "1".
            string typeName = "1";
            switch (queryType)
            {
                case "1":
                    typeName = "ptypeid";
                    break;
                case "2":
                    typeName = "dealbtypeid";
                    break;
                case "3":
                    typeName = "etypeid";
                    break;
                case "4":
                    typeName = "ktypeid";
                    break;
            }
            return typeName;
        }

        public void doLoaded(object sender, EventArgs e)
        {
           
        }

        public void doLoading(object sender, EventArgs e)
        {
            // Shows the grouping column both at run time and in the column designer, and gives
            // each grouping its own grid ConfigID.
            string typeName = GetQueryType(PageParams.GetValue<string>("querytype", "1"));
            Form.grid.Columns[typeName].IsVisible = true;
            Form.grid.Columns[typeName].DesignVisible = true;
            Form.grid.ConfigID = GetConfigID(typeName);
        }


        private int GetConfigID(string typeName)
        {
            // Fixed column-to-config table, e.g. "etypeid" gives 4. Any other name falls back to
            // 1.
            IHashObject getConfigID = new HashObject();
            getConfigID["ptypeid"] = 2;
            getConfigID["dealbtypeid"] =3;
            getConfigID["etypeid"] = 4;
            getConfigID["ktypeid"] = 5;
            return getConfigID.GetValue<int>(typeName,1);
        }

        /// <summary>
        /// 行渲染
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            // Rows whose billover flag is set are drawn in red.
            bool over = row.GetValue<bool>("billover");
            if (over)
                e.TextColor = "red";
        }

        public void doClick(object sender, EventArgs e)
        {
            DoShowDetail(sender, e);
        }

        /// <summary>
        /// 单位状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doonchange(object sender, EventArgs e)
        {
            // Re-queries with the form's current field values plus unitconvert. The unit choice is
            // not written back into PageParams.
            IHashObject hash = Form.SaveData();
            hash["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(hash);
        }

        #region 构造函数

        public SaleOrderCollectQueryAction(SaleOrderCollectQueryForm form)
            : base(form)
        { }

        public SaleOrderCollectQueryAction()
        { }
        #endregion

        protected override SaleOrderCollectQueryForm CreateForm()
        {
            return GamlReader.LoadForm<SaleOrderCollectQueryForm>("Stat/SaleOrderCollectQuery.gaml");
        }
    }
}
