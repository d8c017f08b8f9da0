/*
 * Binds the detail query filters to a caller-supplied DbHelper and runs the stored procedure
 * FZGetUnSaleData. It sends the date range, business unit, product and warehouse, then eight
 * attribute filters and eight parent type filters, then color, size, a fixed mode of 3 and the
 * branch. The procedure's table is returned unchanged.
 */
using System.Data;
using Galbenia.Web.Script;
namespace CarpaServer.SaleSystem
{
    public class UPUnSaleQryForDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public UPUnSaleQryForDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("DateBegin", queryParams["startdate"]);
            dbHelper.AddParameter("DateEnd", queryParams["enddate"]);
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"]);
            // For otypeid1 to otypeid8, an empty string becomes -1 and any other value is passed
            // through. Each key must be non-null, since ToString is called on it.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);

            // For the eight parent type filters, "0" is the empty value and becomes -1:
            // otypeParentId5 = "0" sends -1, while "7" is sent as is.
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);

            // Color and size are taken from the pcrec and psrec keys.
            dbHelper.AddParameter("Colorid", queryParams["pcrec"]);
            dbHelper.AddParameter("Sizeid", queryParams["psrec"]);
            // The mode is always sent as 3 from this helper.
            dbHelper.AddParameter("imode", 3);
            dbHelper.AddParameter("branchid", queryParams["branchid"]);
            DataTable table = dbHelper.ExecuteProcedure("FZGetUnSaleData");
            return table;
        }
    }
}
