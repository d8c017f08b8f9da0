/*
 * Backs a goods-count report page. Initialize puts the default date range, a mask for retail
 * prices and the data source into the page context. The data source's DoQuery creates a
 * UGoodsCountDataSourceHelper around the supplied DbHelper. The helper fills in a default
 * sale-trait name and passes the page filters and a set of fixed values to the FZrepGoodsCount
 * procedure. Five quantity and amount columns are listed for totalling.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.SaleSystem
{
    public class UGoodsCountService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["startdate"] = AppUtils.CheckMonthProcDate();
            this.Context["enddate"] = AppUtils.GetCruDate();
            this.Context["UGoodsCountDataSource"] = new UGoodsCountDataSource(this.PageParams);         
            // An empty string lets retail prices show. "****" replaces them when the user lacks
            // the retail-price right.
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            

        }

      
 
        
    }
    [Serializable]
    [DelayQuery]
    public class UGoodsCountDataSource : XWDbPagerDataSource
    {
        public UGoodsCountDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The same parameter object is kept and later changed by the helper, so defaults it
            // writes stay in PageParams for later queries.
            queryParams = pageParams;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UGoodsCountDataSourceHelper helper = new UGoodsCountDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These five columns are totalled over all rows for the summary line.
            items.Add("qty");
            items.Add("BargainTotal");
            items.Add("RetailTotal");
            items.Add("Convert");
            items.Add("CostTotal");
        }
    }
    public class UGoodsCountDataSourceHelper
    {
        DbHelper dbHelper;
        public UGoodsCountDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {

            // A missing, null or empty ochildfullname is replaced with "全部" before it is passed as
            // SaleTraitname. A later query on the same parameters then sees that value.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            // These parameter names have no @ prefix, unlike the other reports.
            dbHelper.AddParameter("beginDate", queryParams["startdate"]);
            dbHelper.AddParameter("EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("BtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("KtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("PtypeID", queryParams["ptypeid"]);
            // Size, colour and the four attribute filters are always sent as -1. The four assist
            // type ids are always sent as 1 to 4.
            dbHelper.AddParameter("Sizeid", -1);
            dbHelper.AddParameter("Colorid", -1);
            dbHelper.AddParameter("attrib1", -1);
            dbHelper.AddParameter("attrib2", -1);
            dbHelper.AddParameter("attrib3", -1);
            dbHelper.AddParameter("attrib4", -1);
            dbHelper.AddParameter("Assist1TypeID", 1);
            dbHelper.AddParameter("Assist2TypeID", 2);
            dbHelper.AddParameter("Assist3TypeID", 3);
            dbHelper.AddParameter("Assist4TypeID", 4);
            // The mode argument is always "zl". The remaining filters are taken from the page
            // parameters as they are, and a missing key is passed through as whatever the indexer
            // returns.
            dbHelper.AddParameter("sMode", "zl");
            dbHelper.AddParameter("Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("dtypeid", queryParams["dtypeid"]);
            dbHelper.AddParameter("SaleTraitname", queryParams["ochildfullname"]);
            dbHelper.AddParameter("pricetype", queryParams["iPriceType"]);
            dbHelper.AddParameter("CustType", queryParams["oparenttypeid"]);
            dbHelper.AddParameter("branchid", queryParams["branchid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            DataTable table = dbHelper.ExecuteProcedure("FZrepGoodsCount");
            return table;
        
        }

    }
}
