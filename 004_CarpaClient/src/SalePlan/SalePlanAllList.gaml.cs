/*
 * Runs the paged sales plan overview report. DoSelect opens the query page as a modal dialog; when
 * that page completes, the grid reloads from its values, starting at page one. A second pager,
 * pgCustomer, is kept in step with the grid through MultiHeadPagerEvent. Printing every row asks
 * for confirmation first, and export and print each check their own right.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.SalePlan.Proxy;

namespace CarpaClient.SalePlan
{
    public class SalePlanAllListAction : ReportBasePager<SalePlanAllListForm, SalePlanAllListServiceProxy>
    {
        #region IAction 成员
        public override void Initialize()
        {
            base.Initialize();
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALE_PLAN_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_PLAN_QUERY_PRINT;
        }

        public void DoSelect(Object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SalePlanAllListQueryAction));

            // notre is set first, and then this page's own parameters are copied in, which carries
            // the current filters over to the query page.
            action.PageParams["notre"] = "1";
            this.PageParams.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject o = action.Form.SaveData();
                this.Form.grid.Pager.Refresh(o);
                // pageno is set to 1 so that Form.Refresh starts again at the first page under the
                // new filter.
                o["pageno"] = 1;
                this.Form.Refresh(this.Form.Url, o);
            };
        }

        public void doSummaryLoaded(Object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, this.Form.pgCustomer);
        }

        public void DoFormLoading(Object sender, EventArgs e)
        {

        }

        public void doCustomerPageIndexChanged(Object sender, EventArgs e)
        {
            // The customer pager's page index is passed on under the key bpageno.
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "bpageno", this.Form.grid);
        }

        public void doFullReportBeforeExecute(Object sender, EventArgs e)
        {
            // Returns without a prompt when the button is hidden. Otherwise the button's action
            // runs only after the user accepts the warning about printing a large amount of data.
            if (!(sender as Button).IsVisible)
                return;

            MessageBoxConfirm.ConfirmOk("您选择了打印销售计划一览表的所有数据，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
            {
                (sender as Button).Action.Execute();
            });
        }

        #endregion

        public SalePlanAllListAction(SalePlanAllListForm form) : base(form) { }

        public SalePlanAllListAction() { }

        protected override SalePlanAllListForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanAllListForm>("SalePlan/SalePlanAllList.gaml");
        }
    }
}
