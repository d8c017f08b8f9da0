/*
 * Supports custom report columns. GetCoustomer numbers the posted detail entries into a
 * four-column table, then runs Web_QueryCustomData with that table and a flag and returns its
 * rows. The private GetCoustomerCount reports, for the header and detail definition tables, the
 * largest number of custom column definitions held by any single bill type.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace CarpaServer.Utils
{
    /// <summary>
    ///自定义列
    /// </summary>
    public class ReportCustomUtilsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        private IHashObject GetCoustomerCount()
        {
            IHashObject criteria = new HashObject();
            //索引
            string sql = "SELECT ISNULL(MAX(ID),0) FROM (SELECT COUNT(1) AS id FROM CustomBillColumnsDefines GROUP BY BillType)a";
            DataRow record = AppUtilsFunction.ExecuteFirstRowSQL(sql);
            criteria["IndexCoustomerCount"] = record[0];
            //明细
            sql = "SELECT ISNULL(MAX(ID),0) FROM (SELECT COUNT(1) AS id FROM CustomBillDetailColumnsDefines GROUP BY BillType)a";
            record = AppUtilsFunction.ExecuteFirstRowSQL(sql);
            criteria["DetailCoustomerCount"] = record[0];
            return criteria;
        }

        [WebMethod]
        public DataTable GetCoustomer(IList detail, int flag)
        {
            string[] columnNames = new string[] { "BillNumberID", "BillType", "ID", "OrderID" };

            DataTable tb = new DataTable();
            for (int i = 0; i < columnNames.Length; i++)
            {
                tb.Columns.Add(columnNames[i]);
            }
            // OrderID follows list order starting at 1, so three posted entries get 1, 2 and 3. An
            // entry without customdetailid gets ID 0.
            int orderId = 1;
            // Each element must be an IHashObject, or the foreach cast throws.
            foreach (IHashObject detailObject in detail)
            {
                DataRow r = tb.NewRow();
                r["BillNumberID"] = detailObject.GetValue<string>("billnumberid");
                r["BillType"] = detailObject.GetValue<string>("billtype");
                r["ID"] = detailObject.GetValue<int>("customdetailid", 0);
                r["OrderID"] = orderId++;

                tb.Rows.Add(r);
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@customTb", tb);
                dbHelper.AddParameter("@flag", flag);
                return dbHelper.ExecuteProcedure("Web_QueryCustomData");
            }
        }
    }
}
