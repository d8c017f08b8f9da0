/*
 * Shows a paged stock-flow list whose label shows the queried date range. Re-querying opens
 * StockFlowInputAction modally; once that form is accepted, the label is updated and the grid is
 * refreshed from the parameters that form returns.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;
using System.ComponentModel;

namespace CarpaClient.Stock
{
    public class StockFlowListAction : ReportBasePager<StockFlowListForm, StockFlowListServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // Substring(0, 10) keeps the first ten characters of each date value; a value shorter
            // than ten characters throws ArgumentOutOfRangeException.
            Form.queryLb.Text = this.PageParams["startdate"].ToString().Substring(0,10) + "至" + this.PageParams["enddate"].ToString().Substring(0, 10);
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_STOCKFLOW_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_STOCKFLOW_PRINT;
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            
            IHashObject data = new HashObject();
            // The input action gets a parameter set that holds only notre, set to 1.
            data["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockFlowInputAction));
            action.ExecuteModal();
            action.PageParams = data;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                //处理查询lab
                IHashObject wdata= action.Form.PageParams;
                this.Form.queryLb.Text = wdata["startdate"].ToString().Substring(0, 10) + "至" + wdata["enddate"].ToString().Substring(0, 10);
                // The two comma lists each name four items in matching order, so startdate sits
                // beside chvStartDate and ktypeid beside chvKTypeID.
                GridPagerRefresh.doGridPagerRefresh(wdata, "startdate,enddate,ptypeid,ktypeid", "chvStartDate,chvEndDate,chvPTypeID,chvKTypeID", this.Form.grid);
            };
        }

        public StockFlowListAction(StockFlowListForm form)
            : base(form)
        {
        }

        public StockFlowListAction()
        {
        }

        protected override StockFlowListForm CreateForm()
        {
            return GamlReader.LoadForm<StockFlowListForm>("Stock/StockFlowList.gaml");
        }

    }


}
