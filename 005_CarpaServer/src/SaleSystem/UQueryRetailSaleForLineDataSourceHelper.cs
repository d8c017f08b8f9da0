/*
 * Builds the parameters for the FZQueryRetailSaleList_BS procedure from page values and returns
 * the procedure's table unchanged. Unset selections are replaced with fixed values first: "全部" for
 * the sale trait name and -1 for the attribute and assist type IDs. ifstop is turned into a "1" or
 * "0" string.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Common;
using Galbenia.XiWa;

namespace CarpaServer.SaleSystem
{
    public class UQueryRetailSaleForLineDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQueryRetailSaleForLineDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname becomes "全部". The value is written back into
            // the caller's queryParams, so it is still set after the call.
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
            String ifstopstr;
            // ifstop must hold a boxed bool; it is sent as the string "1" or "0".
            bool ifstop = (bool)(queryParams["ifstop"]);
            if (ifstop) ifstopstr = "1";
            else ifstopstr = "0";

            dbHelper.AddParameter("szPtypeId"    ,queryParams["ptypeid"]);
            dbHelper.AddParameter("szKtypeid"    ,queryParams["ktypeid"]);
            dbHelper.AddParameter("szBtypeid"    ,queryParams["btypeid"]);
            dbHelper.AddParameter("szBeginData"  , queryParams["startdate"]);
            dbHelper.AddParameter("szEndData"    , queryParams["enddate"]);
            dbHelper.AddParameter("ifstop"       , ifstopstr);
            // An empty otypeidN is sent as -1 and any other value is passed through unchanged; a
            // null value makes ToString throw. Example: otypeid1 "" gives attrib1 -1, while "7"
            // gives "7".
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            // Assist type IDs use "0", not an empty string, as the unset marker: otypeParentId2
            // "0" sends -1 and "12" sends "12".
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("@SaleTraitName", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid ", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@ifxiaopiao", queryParams["ifxiaopiao"]);
            dbHelper.AddParameter("@ifdraft", queryParams["ifdraft"]);

            DataTable dtMain = dbHelper.ExecuteProcedure("FZQueryRetailSaleList_BS");
            return dtMain;
        }
    }
}
