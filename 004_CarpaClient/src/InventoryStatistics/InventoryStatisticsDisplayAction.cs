/*
 * Inventory statistics report page. Initialize shows the query criteria passed in PageParams and
 * masks the total cost column for users without cost-price permission. Export and print depend on
 * their own Limit flags. The pager refresh handler reopens the input page modally with notre = 1.
 * When it returns OK, the new criteria are shown, copied into PageParams and the grid is refreshed
 * with them.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.InventoryStatistics.Proxy;
using CarpaClient.InventoryStatistics;
using CarpaClient.Plug;

namespace CarpaClient.InventoryStatistics
{
    public class InventoryStatisticsDisplayAction : ReportBasePager<InventoryStatisticsDisplayForm, InventoryStatisticsDisplayServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // PageParams must hold enddate, jsname and kfullname, because each one is read with
            // ToString.
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.jishu.Text = PageParams["jsname"].ToString();
            Form.storage.Text = PageParams["kfullname"].ToString();

            // A non-empty ReplaceText hides the real values in that column.
            Form.grid.Columns["totalcost"].ReplaceText = checkInputGjAndLimitReplaceText();
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCK_JY_SUM_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCK_JY_SUM_QUERY_PRINT;
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new CommonMouseTipTraveler().Set(sender, e);
        }
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InventoryStatisticsInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // The Ok handler only runs if the user confirms the input dialog. Cancelling leaves
            // the current criteria and grid as they are.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject Data = action.Form.SaveData();
                Form.grid.Columns["jsname"].Caption = Data["jsname"].ToString();
                Form.enddate.Text = Data["enddate"].ToString();
                Form.jishu.Text = Data["jsname"].ToString();
                // An empty ktypeid or "00000" shows the fixed label "所辖仓库" instead of a storage
                // name. For example, ktypeid "00000" with kfullname "A" still shows the label.
                Form.storage.Text = (Data["ktypeid"].ToString() == "" || Data["ktypeid"].ToString() == "00000") ? "所辖仓库" : Data["kfullname"].ToString();
                // Copying into PageParams before Refresh makes the next query use the new
                // criteria.
                Data.CopyTo(PageParams);

                Form.Refresh();
            };
        }
        /// <summary>
        /// Returns "****" when the user lacks LIMIT_CHECKCOSTPRICE, otherwise an empty string.
        /// </summary>
        private string checkInputGjAndLimitReplaceText()
        {
            string fun = "";
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                fun = "****";
            }
            return fun;
        }
        public InventoryStatisticsDisplayAction(InventoryStatisticsDisplayForm form) : base(form) { }
        public InventoryStatisticsDisplayAction() { }
        protected override InventoryStatisticsDisplayForm CreateForm()
        {
            return GamlReader.LoadForm<InventoryStatisticsDisplayForm>("InventoryStatistics/InventoryStatisticsDisplay.gaml");
        }
    }
}
