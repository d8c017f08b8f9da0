/*
 * Sets up a stock-distribution report page whose layout depends on the nType page parameter.
 * Initialize masks the cost columns by permission, reads nType, takes the report title and
 * quantity caption from GetTitle, and shows price and total only for type 1. doLoading picks the
 * grid configuration from the same parameter. ExportLimit and PrintLimit gate export and print on
 * permission flags.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using Carpa;

namespace CarpaClient.Common
{
    public class j_StockDistributeBaseAction
        : ReportBasePager<j_StockDistributeBaseForm, j_StockDistributeBaseServiceProxy>
    {
        int nType = 1;

        public override void Initialize()
        {
            base.Initialize();
            // Masking depends only on the cost-price permission, not on nType; when the permission
            // is false, the price and total cells show "****" instead of values.
            GridReplaceText();
            nType = Convert.ToInt32(PageParams["nType"].ToString());

            // GetTitle returns "title;caption". In the default branch (for example nType 2) the
            // title has no ';', so Split gives one element, vTitle[1] throws, and the catch sets
            // the generic caption.
            string[] vTitle = GetTitle().Split(';');
            try
            {
                Form.grid.FindColumn("qty").Caption = vTitle[1];
            }
            catch
            {
                Form.grid.FindColumn("qty").Caption = "数量";
            }

            Form.grid.FindColumn("price").IsVisible = nType == 1;
            Form.grid.FindColumn("total").IsVisible = nType == 1;
            Form.printAction.ReportName = vTitle[0];
            Form.Title = vTitle[0];
            Form.stocklb.Text = vTitle[0];
        }

        private string GetTitle()
        {
            string sTitle, sName;
            switch (nType)
            {
                case 1:
                    sTitle = "库存期初分布状况;";
                    sName = "账面库存数量";
                    break;

                case 3:
                    sTitle = "实物库存期初分布状况;";
                    sName = "实物期初库存数量";
                    break;

                default:
                    sTitle = "维修品库存期初分布状况";
                    sName = "库存数量";
                    break;
            }
            return sTitle + sName;
        }

        private void GridReplaceText()
        {
            Form.grid.FindColumn("price").ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****");
            Form.grid.FindColumn("total").ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****");
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_INI_GOODS_REPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INI_GOODS_PRINT;
        }
        

        public j_StockDistributeBaseAction(j_StockDistributeBaseForm form)
            : base(form)
        {
        }

        public j_StockDistributeBaseAction()
        {
        }

        protected override j_StockDistributeBaseForm CreateForm()
        {
            return GamlReader.LoadForm<j_StockDistributeBaseForm>("Common/j_StockDistributeBase.gaml");
        }

        public void doLoading(object sender, EventArgs e)
        {

            // Reads the raw parameter string, defaulting to "1" when it is absent, so ConfigID is
            // 1 only for type 1 and 0 otherwise.
            Form.grid.ConfigID = PageParams.GetValue<string>("nType", "1") == "1" ? 1 : 0;
        }
    }
}
