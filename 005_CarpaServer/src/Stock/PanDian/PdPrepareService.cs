/*
 * Backs the stocktake preparation page. Initialize sets the default date range, the data source
 * and the print flag. TruncateData is a web method that clears the table TableForAllJXC and resets
 * subvalue in every QueryVchcodeRec row, inside one transaction.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using System.Web;

namespace CarpaServer.Stock.PanDian
{
    public class PdPrepareService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "盘点准备查询";
            // The default start date comes from CheckMonthProcDate and the default end date from
            // GetCruDate.
            Context["StartDate"] = AppUtils.CheckMonthProcDate();
            Context["EndDate"] = AppUtils.GetCruDate();
            Context["PdPrepareDataSource"] = new PdPrepareDataSource(PageParams);
            Context["enablePrint"] = UserLimit.PDZBCX_DY;
        }

        [WebMethod]
        public bool TruncateData()
        {
            bool result = true;
            using (var db = AppUtils.CreateDbHelper())
            {
                db.BeginTransaction();
                // Both statements run in one batch under the same transaction, so either both take
                // effect or neither does.
                string sql = @"DELETE TableForAllJXC;UPDATE QueryVchcodeRec SET subvalue = 0;";
                try
                {
                   db.ExecuteNonQuerySQL(sql);
                   db.CommitTransaction();
                    
                }
                catch(Exception ex)
                {
                    db.RollbackTransaction();
                    result = false;
                }
                return result;
            }
        }
    }
}
