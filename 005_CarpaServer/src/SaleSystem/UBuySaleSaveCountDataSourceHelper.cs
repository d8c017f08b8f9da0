/*
 * Runs the FZBuySaleSaveCount stored procedure on a DbHelper that the caller supplies. It binds
 * the page's date, warehouse, branch and product filters together with fixed flags, and returns
 * the resulting table.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// UBuySaleSaveCountDataSourceHelper 的摘要说明
    /// </summary>
    public class UBuySaleSaveCountDataSourceHelper
    {
        /// <summary>
        /// This class neither creates nor disposes the helper; its lifetime and connection belong
        /// to the caller.
        /// </summary>
        private DbHelper dbHelper;

        public UBuySaleSaveCountDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// queryParams must hold startdate, enddate, ktypeid, branchid and ptypeid; their values
        /// are passed to the procedure without any checks.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("BranchId", queryParams["branchid"]);
            dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"]);
            // The remaining parameters are fixed: flags 'K' and 'Z', -1 for sizeID, ColorID and
            // attrib1 to attrib8, and attribTypeid1 to attribTypeid8 numbered 1 to 8.
            dbHelper.AddParameter("kFlag", 'K');
            dbHelper.AddParameter("DisplayFlag", 'Z');
            dbHelper.AddParameter("sizeID", -1);
            dbHelper.AddParameter("ColorID", -1);
            dbHelper.AddParameter("attrib1", -1);
            dbHelper.AddParameter("attrib2", -1);
            dbHelper.AddParameter("attrib3", -1);
            dbHelper.AddParameter("attrib4", -1);
            dbHelper.AddParameter("attrib5", -1);
            dbHelper.AddParameter("attrib6", -1);
            dbHelper.AddParameter("attrib7", -1);
            dbHelper.AddParameter("attrib8", -1);
            dbHelper.AddParameter("attribTypeid1", 1);
            dbHelper.AddParameter("attribTypeid2", 2);
            dbHelper.AddParameter("attribTypeid3", 3);
            dbHelper.AddParameter("attribTypeid4", 4);
            dbHelper.AddParameter("attribTypeid5", 5);
            dbHelper.AddParameter("attribTypeid6", 6);
            dbHelper.AddParameter("attribTypeid7", 7);
            dbHelper.AddParameter("attribTypeid8", 8);
            DataTable result = dbHelper.ExecuteProcedure("FZBuySaleSaveCount");
            return result;
        }
    }
}
