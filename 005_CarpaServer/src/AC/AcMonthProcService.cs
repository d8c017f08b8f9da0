/*
 * Runs month-end closing as a login-only web method. It passes the caller's flag to the
 * Gp_Voucher_MonthProc stored procedure, returns that procedure's return value, and then clears
 * the SysData cache.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.AC
{
    /// <summary>
    /// 月结账
    /// </summary>
    [NeedLogin]
    public class AcMonthProcService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 月结账
        /// </summary>
        /// <param name="flag">月结账验证</param>
        [WebMethod]
        public int monthProc(int flag)
        {
            int rtn = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@flag", flag);
                dbHelper.ExecuteProcedureAndReturnValue("Gp_Voucher_MonthProc", ref rtn);
            }
            // Reached only when the procedure call returned without throwing, so a failed closing
            // leaves the cache as it was.
            SysData.InvalidateCache();        
            return rtn;           
        }
    }
}
