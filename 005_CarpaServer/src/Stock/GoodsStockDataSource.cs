/*
 * Pager data source for the stock status report. When a barcode is given, DoQuery first resolves
 * it through FN_FZGetPtypeFromBar into a "ptypeid,colorid,sizeid;" list and writes that list back
 * into the page parameters in place of the barcode. It then hands the query to
 * GoodsStockDataSourceHelper on the same DbHelper. AddSummaryItems names the columns the pager
 * totals.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Galbenia.Web.Script;
using Galbenia.Common;
using Galbenia.XiWa.Script;
using System.Collections.Generic;

namespace CarpaServer.Stock
{
    [Serializable]
    [DelayQuery]
    public class GoodsStockDataSource : XWDbPagerDataSource
    {
        public GoodsStockDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            if (!string.IsNullOrEmpty(queryParams.GetValue("ptypebar", "")))
            {
                dbHelper.AddParameter("BarCode", queryParams.GetValue("ptypebar", ""));
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("IsUnique", queryParams.GetValue<bool>("isunique", false));
                dbHelper.AddParameter("bDisplayStop", 1);
                IList ptypeList = AppUtils.ConvertDataTableToList(dbHelper.ExecuteProcedure("FN_FZGetPtypeFromBar"));
                StringBuilder strBarptype = new StringBuilder();
                foreach (IHashObject ptype in ptypeList)
                {
                    // Each matched product adds one triple, so product P1 with colour 3 and no
                    // size gives "P1,3,0;". A missing colour or size defaults to "0".
                    strBarptype.Append(string.Format("{0},{1},{2};", ptype.GetValue<string>("ptypeid", ""), ptype.GetValue<string>("colorid", "0"), ptype.GetValue<string>("sizeid", "0")));
                }
                string barptype = strBarptype.ToString();
                // When no product matches the barcode, an empty table comes back and the stock
                // procedures never run.
                if (string.IsNullOrEmpty(barptype))
                {
                    return new DataTable();
                }
                // The resolved list replaces the typed barcode in the shared page parameters, and
                // the helper passes it on as @ptypeBarcode.
                queryParams["ptypebar"] = barptype;
            }
            GoodsStockDataSourceHelper helper = new GoodsStockDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("RetailTotal");
            items.Add("unit2qty");
            items.Add("PriceTotal");
            
        }

    }
}
