/*
 * Backs the product-category sales statistics report. Initialize sets the titles and the
 * date-range label. It masks cost and profit columns for users without cost permission. It shows
 * the advantagetotal and pricetotal columns only when the chkPf option and the matching
 * ServerContext flags allow. doGridPagerRefresh reopens the query-input dialog on a copy of
 * PageParams. When the user clicks OK, it normalizes the entered values, merges them into
 * PageParams and re-queries. The detail handlers open category or product detail pages for the
 * selected row through DetailTwoTraveler.
 */
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.Stat.Proxy;
using CarpaClient.Sale;
using CarpaClient.Base;
using CarpaClient.Plug;
using System.Collections.Generic;
using CarpaClient.Utils;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 商类统计
    /// </summary>
    public class StatTypePTypeCategoryListBaseAction : ReportBasePager<StatTypePTypeCategoryListBaseForm, StatTypePTypeCategoryListBaseServiceProxy>
    {
        private Stat statClient;

        /// <summary>
        /// 数据绑定，当生成出页面的时候，需要到服务器查一些数据填充页面，这个时候就用到这个方法。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            statClient = new Stat();
            string title = string.Empty;
            title = "商品类别销售统计";
            Form.Title = title;
            Form.lblReport.Text = title;
            // Only the report name gets the "(折前)" suffix (chkDiscountQuery "1") or the "(折后)"
            // suffix (any other value). The window title and label keep the plain text.
            title += PageParams.GetValue<string>("chkDiscountQuery", "") == "1" ? "(折前)" : "(折后)";
            Form.tReport.ReportName = title;
            // Missing dates become empty strings, so the label can read just "(至)".
            Form.lbldata.Text = "(" + PageParams.GetValue<string>("startDate", "") + "至" + PageParams.GetValue<string>("endDate", "") + ")";
            // These five cost and profit columns show "****" unless the user may see cost prices.
            // When they may, ReplaceText is empty.
            Form.grid.Columns["sum_costTotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["sum_maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["sum_maolilu"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli_qz"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["pjlirun"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            string chkEl = PageParams.GetValue<string>("chkPe", "");

            // advantagetotal shows only when chkPf is the string "1" and the server flag's text
            // equals "True". The ServerContext entry is read with ToString, so it must be present.
            Form.grid.Columns["advantagetotal"].IsVisible = PageParams.GetValue<string>("chkPf", "") == "1" && ServerContext["advantagetotalVisible"].ToString()=="True";
            // pricetotal also needs the product check in IfShowPricetotal plus its own server
            // flag.
            Form.grid.Columns["pricetotal"].IsVisible = IfShowPricetotal() && ServerContext["pricetotalVisible"].ToString() == "True";

        }

        #region 事件处理

        public void doFormLoading(object sender, EventArgs e)
        {
            int i = 0;

            // Here chkPf is read as a bool. It selects layout 1 when set, and layout 0 otherwise.
            i += PageParams.GetValue<bool>("chkPf", false) ? 1 : 0;

            Form.grid.ConfigID = i;
        }


        public void doonchange(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();
            param["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(param);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Sets row tooltips as the mouse enters a row.
            new SetTipListTraveler().Set(sender, e);
        }
        //导出
        public override bool ExportLimit()
        {
            string type = "PC";
            Dictionary<string, bool> menuDisplay = new Dictionary<string, bool>();
            menuDisplay.Add("PC", Limit.LIMIT_GOODSCATEGORY_SALE_STAT_EXPORT);
            bool result;
            // The dictionary holds only the "PC" key, which is also the key looked up. The result
            // is therefore the category sales export permission.
            if (menuDisplay.TryGetValue(type, out result))
            {
                return result;
            }
            return base.PrintLimit();
        }

        public override bool PrintLimit()
        {
            string type = "PC";
            Dictionary<string, bool> menuDisplay = new Dictionary<string, bool>();
            menuDisplay.Add("PC", Limit.LIMIT_GOODSCATEGORY_SALE_STAT_PRINT);
            bool result;
            if (menuDisplay.TryGetValue(type, out result))
            {
                // As in ExportLimit, the "PC" lookup returns the category sales print permission.
                return result;
            }
            return base.PrintLimit();
        }

        private bool IfShowPricetotal() {
            // Requires chkPf "1" and a product name of "V3" or "A8".
            return PageParams.GetValue<string>("chkPf", "") == "1" && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8");
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // Opens the category detail page for the selected row, keyed by "parid" and "typeid".
            // doShowBillDetail does the same.
            new DetailTwoTraveler("parid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(StatTypePtypeCategoryDetailBaseAction)), Form.Action);
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            // The dialog works on a copy, so this page's PageParams change only after OK is
            // clicked.
            PageParams.CopyTo(param);

            param["inputType"] = "PC";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryPTypeCategoryTypeInputAction));
            action.PageParams = param;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject ar = action.Form.SaveData();
                Form.lbldata.Text = "(" + ar["startDate"].ToString() + "至" + ar["endDate"].ToString() + ")";

                // This rule checks "pricetotalVisible" for pricetotal, as Initialize does.
                Form.grid.Columns["advantagetotal"].IsVisible = ar.GetValue<string>("chkPf", "") == "True" && ServerContext["advantagetotalVisible"].ToString() == "True";
                Form.grid.Columns["pricetotal"].IsVisible = ar.GetValue<string>("chkPf", "") == "True" && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8") && ServerContext["pricetotalVisible"].ToString() == "True";
                // An empty category id falls back to the root id "00000".
                ar["parid"] = ar["ptypecategoryid"].ToString() == "" ? "00000" : ar["ptypecategoryid"].ToString();
                // chkPf is turned into an int (default 0) only after the visibility checks above.
                // Those checks compare its text with "True", so they must run first.
                ar["chkPf"] = ar.GetValue<int>("chkPf", 0);
                // chkXs becomes 0 when it is missing, "0" or "False", and 1 otherwise.
                ar["chkXs"] = (!ar.ContainsKey("chkXs") || ar.GetValue<string>("chkXs") == "0" || ar.GetValue<string>("chkXs") == "False") ?0 : 1;
                // Each name filter missing from the dialog is stored as an empty string.
                ar["sfullname"] = ar.GetValue<string>("sfullname", "");
                ar["pfullname"] = ar.GetValue<string>("pfullname", "");
                ar["dealbfullname"] = ar.GetValue<string>("dealbfullname", "");
                ar["bfullname"] = ar.GetValue<string>("bfullname", "");
                ar["efullname"] = ar.GetValue<string>("efullname", "");
                ar["kfullname"] = ar.GetValue<string>("kfullname", "");
                ar["dfullname"] = ar.GetValue<string>("dfullname", "");
                // chkPe comes from this page's Displaydopreferencemoney control, not from the
                // dialog.
                ar["chkPe"] = Convert.ToInt32(Form.Displaydopreferencemoney.Value);
                // Dialog values overwrite PageParams. PageParams is then copied back so that ar
                // also carries keys the dialog did not return.
                ar.CopyTo(this.PageParams);

                //传值重新赋值
                this.PageParams.CopyTo(ar);

                // Re-queries the grid with the merged parameters.
                GridPagerRefresh.doGridPagerRefresh(ar, null, null, Form.grid);
            };
        }

        public void doShowBillDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("parid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(StatTypePtypeCategoryDetailBaseAction)), Form.Action);
        }

        public void doShowSpDetail(object sender, EventArgs e) {
            string ptypecategoryid = PageParams["pcptypeid"].ToString();

            ptypecategoryid = "1";//强制赋第三级类商品

            PageAction action1 = ObjectFactory.Create<PageAction>(typeof(StatTypePTypeDetailListBaseAction));
            // Opens the product detail page without a date range, keyed by "ptypecategoryid" and
            // "typeid", passing the fixed category value.
            new DetailTwoTraveler("ptypecategoryid", "typeid").ShowDetailNoDateRangeforPC(Form.grid, action1, ptypecategoryid);

        } 

        #endregion

        /// <summary>
        /// 创建新的实例.
        /// </summary>
        public StatTypePTypeCategoryListBaseAction(StatTypePTypeCategoryListBaseForm form) : base(form)
        {
        }

        /// <summary>
        /// 创建新的实例.
        /// </summary>
        public StatTypePTypeCategoryListBaseAction()
            : base()
        {
        }

        /// <summary>
        /// 加载页面.
        /// </summary>
        /// <returns></returns>
        protected override StatTypePTypeCategoryListBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StatTypePTypeCategoryListBaseForm>("Stat/StatTypePTypeCategoryListBase.gaml");
        }

    }
}
