/*
 * Runs the internal distribution query. DoQuery binds the page's filter values and the current
 * user's ID as named parameters, executes the FN_FZGetQuerySend procedure, and adds a computed
 * OutRate column before returning the table to PtypeQrySendDataSource.
 */
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.PH
{
    public class PtypeQrySendDataSourceHelper
    {
        private DbHelper dbHelper;

        public PtypeQrySendDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            //Adddata
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
            // Parameter names differ from the key names here: ctypeid feeds @szBranchId, and
            // vchildtypeid feeds @vchtype.
            dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@vchtype", queryParams["vchildtypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            dbHelper.AddParameter("@BranchId2", queryParams["ctypeid2"]);

            dbHelper.AddParameter("@drftState", queryParams["drftState"]);
            dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            dbHelper.AddParameter("@IncludeDP", queryParams["IncludeDP"]);

            DataTable d = new DataTable();
            //Execute Procedure
            d = dbHelper.ExecuteProcedure("FN_FZGetQuerySend");
            //Calculate Rate
            DataColumn dc = d.Columns.Add("OutRate", typeof(decimal));
            // OutRate is a percentage that the DataTable evaluates for each row. Rows where qtyin
            // is zero get 0 instead of a division. For example, qtyin 40 and QtyOut 10 give 25.
            dc.Expression = "IIF(qtyin<>0,QtyOut/qtyin*100,0)";
            return d;
        }
    }
}
