/*
 * Runs the FN_FZGetQuerySendDetail stored procedure on a DbHelper handed in by the caller and adds
 * a computed OutRate percentage column to the returned table. The operator id always comes from
 * the current user, not from the query parameters.
 */
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.PH
{
    public class PtypeQrySendDetailDataSourceHelper
    {
        private DbHelper dbHelper;

        public PtypeQrySendDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }



        public DataTable DoQuery(IHashObject queryParams)
        {
            //调用存储过程   
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
            // The page's ctypeid value is passed to the procedure as the branch id.
            dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@vchtype", queryParams["vchildtypeid"]);
            dbHelper.AddParameter("@szColorId", queryParams["pcrec"]);
            dbHelper.AddParameter("@szSizeId", queryParams["psrec"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@BranchId2", queryParams["ctypeid2"]);
            dbHelper.AddParameter("@drftState", queryParams["drftState"]);
            dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            dbHelper.AddParameter("@IncludeDP", queryParams["IncludeDP"]);
            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("FN_FZGetQuerySendDetail");

            DataColumn dc = dt.Columns.Add("OutRate", typeof(decimal));
            // OutRate is QtyOut as a percentage of qtyin, for example 30 out of 120 gives 25, and
            // it is 0 when qtyin is 0 to avoid dividing by zero.
            dc.Expression = "IIF(qtyin<>0,QtyOut/qtyin*100,0)";
            return dt;
        }

    }
}
