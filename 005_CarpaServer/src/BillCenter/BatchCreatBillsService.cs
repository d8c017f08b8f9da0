/*
 * Generates bills in bulk and removes draft bills. BatchCreatBills converts each setting to an
 * integer and passes it to a stored procedure, returning that procedure's return value. CleanData
 * deletes every draft bill together with its backup headers and detail rows.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using System.Transactions;

namespace CarpaServer.BillCenter
{
    public class BatchCreatBillsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "批量生成单据";
        }

        [WebMethod]
        public int BatchCreatBills(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // 86400 seconds is 24 hours, which allows very large batches to finish.
                db.CommandTimeout = 86400;
                db.AddParameter("@VchType", Convert.ToInt32(data["vtypeid"]));
                db.AddParameter("@BillCount", Convert.ToInt32(data["BillCount"]));
                db.AddParameter("@BakDlyCount", Convert.ToInt32(data["BakDlyCount"]));
                db.AddParameter("@SetAllSizeNum", Convert.ToInt32(data["SetAllSizeNum"]));
                db.AddParameter("@SetMaxQty", Convert.ToInt32(data["SetMaxQty"]));
                db.AddParameter("@SetPrice", Convert.ToInt32(data["SetPrice"]));
                return db.ExecuteReturnValueProcedure("BatchCreatBills_Batch");
            }
        }

        [WebMethod]
        public int CleanData()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Detail rows are deleted first, then the BakDly rows, and last the draft DlyNdx
                // rows. The earlier statements find their rows through the DlyNdx drafts, so
                // deleting those first would leave nothing to match. All three statements run as
                // one batch.
                string sql = "DELETE FROM dbo.BakDlyDetaiL WHERE DlyOrder IN (SELECT DlyOrder FROM dbo.BakDly WHERE Vchcode IN (SELECT vchcode FROM dbo.DlyNdx WHERE Draft = 1)) ";
                sql += "DELETE FROM dbo.BakDly WHERE Vchcode IN (SELECT vchcode FROM dbo.DlyNdx WHERE Draft = 1) ";
                sql += "DELETE FROM dbo.DlyNdx WHERE Draft = 1 ";

                // Returns the count reported by ExecuteNonQuerySQL for the batch.
                return db.ExecuteNonQuerySQL(sql);
            }
        }
    }
}
