using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 门店出库进度表: the report QueryOutStockProgress_InputAction opens with its conditions; the
    /// query button reopens the input page (notre = 1) and refreshes the grid with what it saves.
    /// </summary>
    public class QueryOutStockProgressAction : ReportBasePager<QueryOutStockProgressForm, CarpaServer.Stock.Proxy.QueryOutStockProgressServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCK_CK_BILL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCK_CK_BILL_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        internal void doQueryClick(object sender, EventArgs e)
        {
            IHashObject oldParams = new HashObject();
            PageParams.CopyTo(oldParams);
            oldParams["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryOutStockProgress_InputAction));
            action.PageParams = oldParams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject selectedData = action.Form.SaveData(false, true);
                if (selectedData.GetValue<string>("billtype", "-1").Equals("-1") || selectedData.GetValue<string>("billtype", string.Empty).Equals(string.Empty))
                    selectedData["billtype"] = ((QueryOutStockProgress_InputAction)action).GetBillTypes();
                Form.startdate.Text = selectedData["startdate"].ToString();
                Form.enddate.Text = selectedData["enddate"].ToString();
                GridPagerRefresh.doGridPagerRefresh(selectedData, null, null, Form.grid);
            };
        }

        public QueryOutStockProgressAction(QueryOutStockProgressForm form)
            : base(form)
        {
        }

        public QueryOutStockProgressAction()
        {
        }

        protected override QueryOutStockProgressForm CreateForm()
        {
            return GamlReader.LoadForm<QueryOutStockProgressForm>("Stock/QueryOutStockProgress.gaml");
        }
    }
}
