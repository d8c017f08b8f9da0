/*
 * Turns the barcode filter values in queryParams into the parameters of the FZGetPtypeBarCodeInfo
 * procedure and returns the table it produces. Empty or unset filters become -1. The eight attrib
 * values and the eight attribTypeid values follow the same pattern, keyed by index 1 to 8. Every
 * key is read with ToString, so each must hold a non-null value.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    public class UPtypeBarCodeInfoDataSourceHelper
    {
        private DbHelper dbHelper;
        public UPtypeBarCodeInfoDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"].ToString());
            // An empty pcrec becomes -1. Any other value is parsed as an integer, so "12" becomes
            // 12, and text that is not a number throws FormatException.
            dbHelper.AddParameter("Colorid", queryParams["pcrec"].ToString() == "" ? -1 : Convert.ToInt32(queryParams["pcrec"].ToString()));
            dbHelper.AddParameter("Sizeid", queryParams["psrec"].ToString() == "" ? -1 : Convert.ToInt32(queryParams["psrec"].ToString()));
            dbHelper.AddParameter("SysBarCode", queryParams["fullbarcode"].ToString());
            // DisplayFlag is 1 only for the exact text "True", which is what a boolean true gives
            // from ToString; any other value gives 0.
            dbHelper.AddParameter("DisplayFlag", queryParams["isstop"].ToString() == "True" ? 1 : 0);
            // Non-empty values are passed as the original objects, not converted to integers as
            // color and size are.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);

            // For the parent ids, the unset value is "0" rather than an empty string; it is also
            // sent as -1.
            dbHelper.AddParameter("attribTypeid1", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("attribTypeid2", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("attribTypeid3", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("attribTypeid4", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("attribTypeid5", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("attribTypeid6", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("attribTypeid7", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("attribTypeid8", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
            return dbHelper.ExecuteProcedure("FZGetPtypeBarCodeInfo");
        }

    }
}
