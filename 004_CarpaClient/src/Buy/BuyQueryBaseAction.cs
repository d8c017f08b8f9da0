/*
 * Drives a paged purchase query report: it sets up a grid form loaded from a layout file, gates
 * export, print and the display of cost columns on permission flags, and opens line-level and
 * detail views for the selected row. Refreshing the grid first opens a modal query-condition
 * dialog, seeded with the page's saleflag and buyType. When that dialog's Ok fires, its saved data
 * is turned into begin and end dates according to saleflag. Those values are then merged into
 * PageParams, which drives the grid reload.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using CarpaClient.Sale;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 采购查询
    /// </summary> 
    public class BuyQueryBaseAction : ReportBasePager<BuyQueryBaseForm, BuyQueryBaseServiceProxy>
    {

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Without the cost-price permission, the price, total and tax total columns get "****"
            // as their replacement text, while users with the permission get an empty replacement.
            Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        /// <summary>
        /// The report base class consults this override, and the next one, for purchase-report
        /// export and print permission.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BUY_REPORT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BUY_REPORT_PRINT;
        }

        /// <summary>
        /// 明细查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        public void doShowLine(object sender, EventArgs e)
        {
            // The four strings are passed through unchanged to the traveler, which opens a
            // BuyQueryLineBaseAction page for the current grid row.
            var traveler = new LineTwoTraveler("ptype", "parid", "typeid", "00000");
            traveler.ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(BuyQueryLineBaseAction)));
        }

        /// <summary>
        /// 详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        public void doShowDetail(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BuyQueryDetailBaseAction));
            // A saleflag of 1 on this page is forwarded to the detail action, and any other value
            // is not set on it.
            if (PageParams.GetValue<int>("saleflag") == 1)
            {
                action.PageParams["saleflag"] = 1;
            }

            new DetailTwoTraveler("parid", "typeid").ShowDetail(Form.grid, action,Form.Action);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doOrder(object sender, EventArgs e) { }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();

            // notre is always sent as 1, while saleflag and buyType are read from this page's own
            // parameters.
            param["notre"] = 1;

            param["saleflag"] = PageParams.GetValue<string>("saleflag");
            param["buyType"] = PageParams.GetValue<string>("buyType");
            var action = ObjectFactory.Create<saleQueryInputAction>(typeof(saleQueryInputAction));
            action.PageParams = param;
            action.ExecuteModal();
            // The grid reloads only from this Ok handler, so cancelling the dialog leaves the
            // current results in place.
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                Form.kfullnametext.Text = data.GetValue<string>("kfullname", "全部仓库");

                // A saleflag of 1 sets all four date keys to the chosen end date, so the query
                // covers that single day.
                if (data.GetValue<int>("saleflag") == 1)
                {
                    data["BEGINDate"] = data["enddate"];
                    data["EndDate"] = data["enddate"];
                    data["startdate"] = data["enddate"];
                    data["enddate"] = data["enddate"];
                }
                else if (data.GetValue<int>("saleflag") == 2)
                {
                    string str = action.Form.DataList.Text;
                    // The dialog's DataList text must look like "A 到 B (…)": the text before 到
                    // becomes the begin date, and the trimmed text between 到 and "(" becomes the
                    // end date.
                    string str1 = str.Substring(0, str.IndexOf("到")).Trim();
                    string str2 = str.Substring(str.IndexOf("到") + 1, str.IndexOf("(") - str.IndexOf("到") - 1).Trim();
                    data["BEGINDate"] = str1;
                    data["EndDate"] = str2;
                    data["startdate"] = str1;
                    data["enddate"] = str2;
                }
                else
                {
                    // In the default case, the uppercase keys mirror the dialog's own start and
                    // end dates.
                    data["BEGINDate"] = data["startdate"];
                    data["EndDate"] = data["enddate"];
                }
                // Copying into PageParams keeps these conditions for later refreshes and for the
                // next dialog's saleflag and buyType.
                data.CopyTo(PageParams);
                GridPagerRefresh.doGridPagerRefresh(PageParams, null, null, Form.grid);
            };
            
        }

        #region 构造函数

        public BuyQueryBaseAction(BuyQueryBaseForm form)
            : base(form)
        {
        }

        public BuyQueryBaseAction()
        {

        }

        protected override BuyQueryBaseForm CreateForm()
        {
            // The form is built from the Buy/BuyQueryBase.gaml layout, which must define the grid
            // and kfullnametext used above.
            var form = GamlReader.LoadForm<BuyQueryBaseForm>("Buy/BuyQueryBase.gaml");
            return form;
        }

        #endregion
    }
}
