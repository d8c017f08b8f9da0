/*
 * Two helpers each turn query parameters into stored procedure inputs and return the procedure's
 * table unchanged. One feeds FZSaleDistribute_BS and the other feeds FZSaleBillDetail. Each one
 * adds its parameters to a DbHelper supplied by the caller before executing.
 */
namespace CarpaServer.SaleSystem
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System.Data;
    using System.Web;
    using System.IO.Compression;

    public class USaleDistributeForListDataSourceHelper
    {
        private DbHelper dbHelper;

        public USaleDistributeForListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string str = "";
            string str2 = "";
            // ptypeid and ctypeid must be non-null. A non-empty value gets a trailing comma, so
            // P01 is sent as "P01,", and an empty value is sent as an empty string.
            if (!string.IsNullOrEmpty(queryParams["ptypeid"].ToString()))
            {
                str = queryParams["ptypeid"] + ",";
            }
            if (!string.IsNullOrEmpty(queryParams["ctypeid"].ToString()))
            {
                str2 = queryParams["ctypeid"] + ",";
            }
            this.dbHelper.AddParameter("@PTypeID", str);
            // The store list, size, colour and mode inputs are fixed values, not read from
            // queryParams.
            this.dbHelper.AddParameter("@KtypeIDs", "");
            this.dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            this.dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            this.dbHelper.AddParameter("@SizeID", -1);
            this.dbHelper.AddParameter("@ColorID", -1);
            this.dbHelper.AddParameter("@cMode", 1);
            this.dbHelper.AddParameter("@branchid", str2);
            this.dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
            // A missing or empty opid is sent as "0", and otherwise the given opid is sent.
            this.dbHelper.AddParameter("@OpID", (string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0")));
            DataTable table = this.dbHelper.ExecuteProcedure("FZSaleDistribute_BS");
            return table;
        }
    }

    public class UQuerySaleDetailDataSourceHelper {
        private DbHelper dbHelper;

        public UQuerySaleDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Unlike the helper above, this one passes vtypeid, ptypeid, btypeid, ktypeid and ctypeid
        /// through as stored, and IsBillMode is always "0".
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams) {
            this.dbHelper.AddParameter("IsBillMode", "0");
            this.dbHelper.AddParameter("VchTypeID", queryParams["vtypeid"]);
            this.dbHelper.AddParameter("PtypeID", queryParams["ptypeid"]);
            this.dbHelper.AddParameter("BtypeID", queryParams["btypeid"]);
            this.dbHelper.AddParameter("KtypeID", queryParams["ktypeid"]);
            this.dbHelper.AddParameter("BeginDate", queryParams["startdate"]);
            this.dbHelper.AddParameter("EndDate", queryParams["enddate"]);
            this.dbHelper.AddParameter("branchid", queryParams["ctypeid"]);
            this.dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            // The opid rule is the same as above: a missing or empty value becomes "0".
            this.dbHelper.AddParameter("@OpID", (string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0")));
            DataTable table = this.dbHelper.ExecuteProcedure("FZSaleBillDetail");
            return table;
        }
    }
}
