/*
 * Turns the purchase analysis page parameters into the parameters of the FZBuyFenxiList procedure
 * and returns its table. It first rewrites the parameter hash in place with defaults and no-filter
 * markers. It then binds those entries to the caller's DbHelper. The hash is the data source's own
 * object, so the rewritten keys stay in it after the query.
 */
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Common;
using System.Data;
using Galbenia.Web;

namespace CarpaServer.Buy
{
    public class StockAnalyseForGoodsListDataSourceHelper
    {
        private DbHelper dbHelper;
        public StockAnalyseForGoodsListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // An empty product filter is bound as '00000' and stays that way in the hash for later
            // queries.
            if (queryParams["ptypeid"].ToString() == "")
            {
                queryParams["ptypeid"] = "00000";
            }
            // PriceMode is reset to empty on every call, whatever the page sent.
            queryParams["PriceMode"] = "";
            // attribN is rebuilt from otypeidN on every call, so repeated queries give the same
            // value. An empty otypeid becomes -1, and any other value passes through unchanged.
            queryParams["attrib1"] = queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"];
            queryParams["attrib2"] = queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"];
            queryParams["attrib3"] = queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"];
            queryParams["attrib4"] = queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"];
            queryParams["attrib5"] = queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"];
            queryParams["attrib6"] = queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"];
            queryParams["attrib7"] = queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"];
            queryParams["attrib8"] = queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"];



            // Type ids use '0' instead of an empty string as the no-filter marker. For example,
            // otypeid3 = '' with otypeParentId3 = '7' gives attrib3 -1 and Assist3TypeID '7'.
            queryParams["Assist1TypeID"] = queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"];
            queryParams["Assist2TypeID"] = queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"];
            queryParams["Assist3TypeID"] = queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"];
            queryParams["Assist4TypeID"] = queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"];
            queryParams["Assist5TypeID"] = queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"];
            queryParams["Assist6TypeID"] = queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"];
            queryParams["Assist7TypeID"] = queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"];
            queryParams["Assist8TypeID"] = queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"];
            dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"]);
            // The date keys differ in case: 'StartDate' and 'Enddate' are read and bound as
            // szStartDate and szEndDate.
            dbHelper.AddParameter("szStartDate", queryParams["StartDate"]);
            dbHelper.AddParameter("szEndDate", queryParams["Enddate"]);
            dbHelper.AddParameter("ifstop", queryParams["DisplayStoped"]);
            dbHelper.AddParameter("priceMode", queryParams["PriceMode"]);
            dbHelper.AddParameter("szKtypeid", queryParams["ktypeid"]);

            dbHelper.AddParameter("attrib1", queryParams["attrib1"]);
            dbHelper.AddParameter("attrib2", queryParams["attrib2"]);
            dbHelper.AddParameter("attrib3", queryParams["attrib3"]);
            dbHelper.AddParameter("attrib4", queryParams["attrib4"]);
            dbHelper.AddParameter("attrib5", queryParams["attrib5"]);
            dbHelper.AddParameter("attrib6", queryParams["attrib6"]);
            dbHelper.AddParameter("attrib7", queryParams["attrib7"]);
            dbHelper.AddParameter("attrib8", queryParams["attrib8"]);

            dbHelper.AddParameter("Assist1TypeID", queryParams["Assist1TypeID"]);
            dbHelper.AddParameter("Assist2TypeID", queryParams["Assist2TypeID"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["Assist3TypeID"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["Assist4TypeID"]);
            dbHelper.AddParameter("Assist5TypeID", queryParams["Assist5TypeID"]);
            dbHelper.AddParameter("Assist6TypeID", queryParams["Assist6TypeID"]);
            dbHelper.AddParameter("Assist7TypeID", queryParams["Assist7TypeID"]);
            dbHelper.AddParameter("Assist8TypeID", queryParams["Assist8TypeID"]);

            // The branch filter comes from ctypeid, and OpId2 and OpId3 come from the hash's Opid2
            // and Opid3 entries.
            dbHelper.AddParameter("szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
            dbHelper.AddParameter("OpId3", queryParams["Opid3"]);
            // Every parameter must be added before this call, because the procedure runs with
            // whatever the helper has collected.
            DataTable table = dbHelper.ExecuteProcedure("FZBuyFenxiList");              
            return table;
        }
    }
}
