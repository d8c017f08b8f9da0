/*
 * Backs a sales distribution report that spreads product rows across branch columns. The data
 * source keys rows by ptypeid, distributes them by branchid and shows qty and total for each
 * branch. Those branch columns are paged ten at a time. The column page index is read from
 * PageIndex at construction and again whenever query parameters are reset. DoQuery hands the
 * parameters to a helper that runs FZSaleDistribute_BS.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
namespace CarpaServer.SaleSystem
{
    [Serializable]
    [DelayQuery]
    public class USaleDistributeDataSource : CarpaServer.DbPage.DistributingDbPagerDataSource
    {
        public USaleDistributeDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            KeyField = "ptypeid";
            DistributingField = "branchid";
            ShowFields.Add("qty");
            ShowFields.Add("total");
            DistributingExpandColumnName = "DistributingExpand";
            DistributingBaseTypeName = "bctype";

            NeedColumnPager = true;
            // PageIndex is optional and defaults to 1. A non-numeric value makes Convert.ToInt32
            // throw FormatException.
            if (!pageParams.ContainsKey("PageIndex"))
            {
                ColumnPagerIndex = 1;	
            }
            else
            {
                ColumnPagerIndex = Convert.ToInt32(pageParams["PageIndex"].ToString());
            }
            ColumnPagerSize = 10;
        }

        protected override DataTable DoBeforeJoin(DbHelper dbHelper, DataTable table)
        {    
                DataTable retTable = base.DoBeforeJoin(dbHelper, table);
               
                return retTable;
           

        }

        public override void SetQueryParams(IHashObject queryParams)
        {
            // The index is set before base.SetQueryParams so that the next query already uses the
            // new column page.
            if (!queryParams.ContainsKey("PageIndex"))
            {
                ColumnPagerIndex = 1;
            }
            else
            {
                ColumnPagerIndex = Convert.ToInt32(queryParams["PageIndex"].ToString());
            }
            base.SetQueryParams(queryParams);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            USaleDistributeDataSourceHelper uSaleHelper = new USaleDistributeDataSourceHelper(dbHelper);

            DataTable dt = uSaleHelper.DoQuery(queryParams);

            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            base.AddSummaryItems(items);
        }


    }

    public class USaleDistributeDataSourceHelper
    {
        DbHelper dbHelper;

        public USaleDistributeDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string ptypeid = "";
            string ctypeid = "";
            // A non-empty product or branch id gets a trailing comma, so "00012" becomes "00012,";
            // an empty value stays empty. Both keys must be present, because ToString is called on
            // their values.
            if (!string.IsNullOrEmpty(queryParams["ptypeid"].ToString()))
            {
                ptypeid = queryParams["ptypeid"].ToString() + ",";
            }
            if (!string.IsNullOrEmpty(queryParams["ctypeid"].ToString()))
            {
                ctypeid = queryParams["ctypeid"].ToString() + ",";
            }

            dbHelper.AddParameter("@PTypeID", ptypeid);
            dbHelper.AddParameter("@KtypeIDs", "");
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@SizeID", -1);
            dbHelper.AddParameter("@ColorID", -1);
            dbHelper.AddParameter("@cMode", 0);
            dbHelper.AddParameter("@branchid", ctypeid);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
            // A missing or empty opid is sent as "0".
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
          
            DataTable dt = dbHelper.ExecuteProcedure("FZSaleDistribute_BS");
            return dt;
        }
    }
}
