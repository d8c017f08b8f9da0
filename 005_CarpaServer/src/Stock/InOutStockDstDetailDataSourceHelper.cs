/*
 * Runs the FZGetStockInOut procedure for the stock in/out detail grid, using the DbHelper given to
 * the constructor. DoQuery turns the page parameters into procedure arguments. It then adds a
 * computed keykeyid column that joins product, colour and size into one key.
 */
using System.Data;


using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.Stock
{
    public class InOutStockDstDetailDataSourceHelper
    {
        /// <summary>
        /// The caller supplies this DbHelper and DoQuery never disposes it; it only adds parameters
        /// and runs the procedure.
        /// </summary>
        private DbHelper dbHelper;

        public InOutStockDstDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Branch, warehouse, product and date values are passed through as the strings given, and
        /// Mode is always 1.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("BranchIdList", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("KtypeidList", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("PtypeiD", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("DateBegin", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("DateEnd", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("Mode", 1);
            // Empty colour, size and attribute ids become -1. The attribute parent ids below use
            // "0" as their empty value and are also sent as -1.
            dbHelper.AddParameter("ColorId", queryParams["pcrec"].ToString() == "" ? -1 : queryParams["pcrec"]);
            dbHelper.AddParameter("SizeId", queryParams["psrec"].ToString() == "" ? -1 : queryParams["psrec"]);
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
            dbHelper.AddParameter("attribTypeid1", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("attribTypeid2", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("attribTypeid3", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("attribTypeid4", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("attribTypeid5", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("attribTypeid6", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("attribTypeid7", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("attribTypeid8", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
            // ShowNotInout is passed unchanged as @ShowNoInOut, and OperatorId is the logged-in
            // user.
            dbHelper.AddParameter("@ShowNoInOut", queryParams["ShowNotInout"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            DataTable table = dbHelper.ExecuteProcedure("FZGetStockInOut");

            // keykeyid is an expression column that the DataTable computes for each row. For
            // example, a ptypeid of "P01", pctypeid of 2 and pstypeid of 5 give "P01|2|5". The
            // procedure's result must contain those three columns, or adding the expression
            // throws.
            DataColumn column = table.Columns.Add("keykeyid", typeof(string));
            column.Expression = "Convert(ptypeid, 'System.String') + '|' + Convert(pctypeid, 'System.String') + '|' + Convert(pstypeid, 'System.String')";
            return table;
        }
    }
}
