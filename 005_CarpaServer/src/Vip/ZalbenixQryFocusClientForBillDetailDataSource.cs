/*
 * Supplies the detail rows for a VIP customer bill query page. The data source keeps the page
 * parameters and connects with the current user's connection string. Its DoQuery hands those
 * parameters to the helper, which turns them into stored-procedure parameters and returns the
 * table from FN_FZBSGetVipPtypeSale. AddSummaryItems marks Qty, Total and Integral as the
 * summarized columns.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vip
{
    [Serializable]
    [DelayQuery]
    public class ZalbenixQryFocusClientForBillDetailDataSource : XWDbPagerDataSource
    {
        public ZalbenixQryFocusClientForBillDetailDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
		{
            // Kept for DoQuery, which reads them when the query runs.
            this.queryParams = pageParams;
		}

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ZalbenixQryFocusClientForBillDetailDataSourceHelper dsh = new ZalbenixQryFocusClientForBillDetailDataSourceHelper(dbHelper);
            return dsh.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("Total");
            items.Add("Integral");
        }
    }

    public class ZalbenixQryFocusClientForBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;

        public ZalbenixQryFocusClientForBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname is replaced with "全部", so @SaleTrait always
            // receives a non-empty value.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }

            // These five parameters are fixed for this page rather than taken from the query.
            dbHelper.AddParameter("@HandOutDept", "");
            dbHelper.AddParameter("@inputno", "");
            dbHelper.AddParameter("@Colorid", "");
            dbHelper.AddParameter("@Sizeid", "");
            dbHelper.AddParameter("@Distype", 3);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@CardTypeid", queryParams["CardType"]);
            // A missing cardno key sends an empty string instead.
            dbHelper.AddParameter("@CardNo", queryParams.Keys.Contains("cardno") ? queryParams["cardno"] : "");
            dbHelper.AddParameter("@HolderName", queryParams["sHolderName"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@vchType", queryParams["vchtype"]);
            dbHelper.AddParameter("@SaleTrait", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@CustType", queryParams["oparenttypeid"]);
            // iscount and isred default to 0 when absent.
            dbHelper.AddParameter("@isCount", queryParams.GetValue<int>("iscount", 0));
            dbHelper.AddParameter("@isRed", queryParams.GetValue<int>("isred", 0));
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            // Passes the current user's ID as a string alongside the query filters.
            dbHelper.AddParameter("@Operateid", AppUtils.UserInfo.UserID.ToString());
            return dbHelper.ExecuteProcedure("FN_FZBSGetVipPtypeSale");
        }

    }
}
