/*
 * Stock query page. ShowData requires a warehouse, adds today's date as fenddate, and reloads
 * StockGrid's pager using the form values as the query. WarnSetup opens UpDownWarnSetupAction as
 * an MDI page, seeded with the chosen branch and warehouse.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Stock.Proxy;
using CarpaClient.Selector;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Stock
{
    public class StockOverStockAction : PageAction<StockOverStockForm, StockOverStockServiceProxy>
    {
        public StockOverStockAction(StockOverStockForm form)
            : base(form)
        {
        }

        public StockOverStockAction()
        {
        }

        protected override StockOverStockForm CreateForm()
        {
            return GamlReader.LoadForm<StockOverStockForm>("Stock/StockOverStock.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void ShowData(object sender, EventArgs e)
        {
            IHashObject hashObj = Form.SaveData();
            // An empty ktypeid means no warehouse was chosen, so the query is not run.
            if (hashObj["ktypeid"].ToString() == "")
            {
                MessageBox.Show("请选择仓库信息！");
                return;
            }else{
                // The end date is today in yyyy-MM-dd form, overwriting any fenddate taken from
                // the form.
                hashObj["fenddate"] = System.DateTime.Today.ToString("yyyy-MM-dd");
                Form.StockGrid.Pager.Refresh(hashObj);
            }

        }

        internal void WarnSetup(object sender, EventArgs e)
        {
            UpDownWarnSetupAction act = new UpDownWarnSetupAction();
            // Ids come from each control's Value and display names from its Text.
            act.PageParams["ctypeid"] =Form.Branch.Value.ToString();
            act.PageParams["cfullname"] =Form.Branch.Text.ToString();
            act.PageParams["ktypeid"] = Form.sKtype.Value.ToString();
            act.PageParams["kfullname"] = Form.sKtype.Text.ToString();
            act.ExecuteMDI();
        }
    }
}
