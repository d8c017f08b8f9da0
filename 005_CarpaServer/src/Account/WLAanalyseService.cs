/*
 * Serves the unit analysis page: Initialize sets the title, a default range from the
 * month-processing date to the current date, the data source and print permission. WarnSetup saves
 * receivable and payable warning limits for one unit through FZWarnSetBtypeWarn in a transaction.
 * It returns the procedure's value, or -1 after rollback on an exception. WarnSetupMulti applies
 * the same limits to a list of units inside one transaction, so they are saved all together or not
 * at all.
 */
using Galbenia.Web.Script;
using System.Web.UI;
using Galbenia.Web.Ajax;
using System.Collections.Generic;

namespace CarpaServer.Account
{
	public class WLAanalyseService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			this.Context["title"] = "往来分析";
			this.Context["StartDate"] = AppUtils.CheckMonthProcDate();
			this.Context["Enddate"] = AppUtils.GetCruDate();

			this.Context[ "WLAanalyseDataSource" ] = new WLAanalyseDataSource( PageParams );
			
			this.Context["enablePrint"] = UserLimit.WLFX_DY;
		}	
        [WebMethod]
        public int WarnSetup(string Btypeid, string ARLimite, string APLimite)
        {
            // Created outside the try, so the finally block disposes it on every path.
            DbHelper db = AppUtils.CreateDbHelper();
            int DoReturn;
            try
            {
                db.BeginTransaction();
                db.AddParameter("TypeId", Btypeid);
                db.AddParameter("R_WARNUP", ARLimite);
                db.AddParameter("P_WARNUP", APLimite);
                DoReturn = db.ExecuteReturnValueProcedure("FZWarnSetBtypeWarn");
                db.CommitTransaction();
                return DoReturn;
            }
            catch
            {
                // Any exception rolls the transaction back, and the method answers -1 instead of
                // throwing.
                db.RollbackTransaction();
                return -1;
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }
        [WebMethod]
        public int WarnSetupMulti(System.Collections.IList BtypeData, string ARLimite, string APLimite)
        {
            // With an empty list the loop is skipped and the empty transaction commits, returning
            // 0.
            int DoReturn = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.BeginTransaction();
                    foreach (IHashObject btype in BtypeData)
                    {
                        // Each item must carry a "btypeid" key; its limits are the same ARLimite
                        // and APLimite for every unit.
                        db.AddParameter("TypeId", btype["btypeid"].ToString());
                        db.AddParameter("R_WARNUP", ARLimite);
                        db.AddParameter("P_WARNUP", APLimite);
                        DoReturn = db.ExecuteReturnValueProcedure("FZWarnSetBtypeWarn");
                        // Any non-zero result, positive or negative, rolls back the units already
                        // updated in this call and returns -1.
                        if (DoReturn != 0)
                        {
                            db.RollbackTransaction();
                            return -1;
                        }
                    }
                    db.CommitTransaction();
                    // Reaching here means every call returned 0, so the result is 0.
                    return DoReturn;
                }
                catch
                {
                    db.RollbackTransaction();
                    return -1;
                }
            }
        }
	}
}
