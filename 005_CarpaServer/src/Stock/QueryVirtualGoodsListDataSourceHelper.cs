/*
 * Runs the FZQueryVirtualGoodsList procedure for the virtual goods list. DoQuery copies the
 * request's query parameters onto procedure parameters on a DbHelper supplied by the caller and
 * returns the resulting table unchanged. The DbHelper is never disposed here.
 */
namespace CarpaServer.Stock
{

    public class QueryVirtualGoodsListDataSourceHelper
    {
        Galbenia.Web.Script.DbHelper dbHelper;
        public QueryVirtualGoodsListDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public System.Data.DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {
            // The ptypeid, StartDate, Enddate, ktypeid and ctypeid entries must be present, with
            // the key spellings as written, because each value is converted with ToString. btypeid
            // is always sent as an empty string.
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("szBeginData", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("szEndData", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("btypeid", "");
            dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());

            // Each of the eight attribute filters sends -1 when its value is empty and the raw
            // value otherwise; for example, an empty otypeid3 gives attrib3 = -1.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
            // The parent IDs use "0", not an empty string, as the unset marker: "0" is sent as -1,
            // and any other value, such as "7", is passed through unchanged.
            dbHelper.AddParameter("attribTypeid1", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("attribTypeid2", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("attribTypeid3", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("attribTypeid4", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("attribTypeid5", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("attribTypeid6", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("attribTypeid7", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("attribTypeid8", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
            // Querytype is always the string "0" and type is always the integer 0; OperatorId
            // passes the current user to the procedure.
            dbHelper.AddParameter("Querytype", "0");
            dbHelper.AddParameter("type", 0);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            System.Data.DataTable dt = dbHelper.ExecuteProcedure("FZQueryVirtualGoodsList");
            return dt;
        }
    }
}
