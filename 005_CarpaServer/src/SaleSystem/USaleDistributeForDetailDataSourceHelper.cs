/*
 * Calls the FZSaleDistribute_BS procedure for the distribution detail. Goods and branch ids are
 * sent with a trailing comma, size and color ids default to -1, and opid defaults to 0.
 */
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.SaleSystem
{
    public class USaleDistributeForDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public USaleDistributeForDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string szPretid = "";
            string bszktypeid = "";
            // A non-empty id gets a trailing comma, so 0001 is sent as "0001,". An empty id is
            // sent as an empty string.
            if (!string.IsNullOrEmpty(queryParams["ptypeid"].ToString()))
            {
                szPretid = queryParams["ptypeid"].ToString() + ",";
            }
            if (!string.IsNullOrEmpty(queryParams["ctypeid"].ToString()))
            {
                bszktypeid = queryParams["ctypeid"].ToString() + ",";
            }
            // pcrec and psrec become -1 when they are absent or empty, and these defaults are
            // written back into queryParams.
            if (!queryParams.ContainsKey("pcrec")) queryParams["pcrec"] = -1;
            if (queryParams["pcrec"].ToString() == "") queryParams["pcrec"] = -1;//颜色并没有显示，
            if (!queryParams.ContainsKey("psrec")) queryParams["psrec"] = -1;
            if (queryParams["psrec"].ToString() == "") queryParams["psrec"] = -1;//2011-12-19大小既没有显示
            dbHelper.AddParameter("@PTypeID", szPretid);
            // No warehouse filter is passed here; @KtypeIDs is always an empty string.
            dbHelper.AddParameter("@KtypeIDs", "");
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@SizeID", queryParams["psrec"]);
            dbHelper.AddParameter("@ColorID", queryParams["pcrec"]);
            dbHelper.AddParameter("@cMode", 2);  //1 仓管员，2 前台
            dbHelper.AddParameter("@branchid", bszktypeid);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
            DataTable dt = dbHelper.ExecuteProcedure("FZSaleDistribute_BS");
            return dt;
        }
    }
}
