/*
 * Manages POS retail cash settings per stype. Initialize puts a paged list, backed by the
 * Gp_PosRetailCashListInfo procedure, into Context with two display flags. The page can call
 * DelInfo to delete every setting for one stypeid and CheckPosSaleSet to ask whether any exist.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Pose
{
    [NeedLogin]
    public class PosRetailCashSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new PosRetailCashSetDataSource(PageParams);
            
            Context["isstypeshow"] = SysData.IfSType;
            // The button flag is true when SysData.IfSType is set or when PosRetailCash has no row
            // for stypeid 00001. The check opens its own connection through CheckPosSaleSet.
            Context["isbuttonused"] = SysData.IfSType || !CheckPosSaleSet("00001");
        }

        [WebMethod(), NeedSyncProxy()]
        public bool DelInfo(string stypeid)
        {
            try
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    string sqlstr = "Delete from PosRetailCash where stypeid=@stypeid";
                    // A null stypeid becomes an empty string, which matches only rows whose
                    // stypeid is empty.
                    db.AddParameter("@stypeid", stypeid ?? string.Empty);
                    db.ExecuteNonQuerySQL(sqlstr);
                    // Returns true even when no row matched; only an exception gives false, and
                    // the exception itself is dropped.
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        [WebMethod, NeedSyncProxy]
        public bool CheckPosSaleSet(string stypeid)
        {
            DataTable dt = new DataTable();
            string sqlstr = "select * from PosRetailCash where stypeid=@stypeid";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@stypeid", stypeid ?? string.Empty);
                dt = db.ExecuteSQL(sqlstr);
            }
            // True when at least one row exists for the stypeid.
            return dt.Rows.Count > 0;
        }
    }

    [Serializable]
    public class PosRetailCashSetDataSource : XWDbPagerDataSource
    {
        public PosRetailCashSetDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;


            
            
            queryParams.CheckSetValue("stypeid", "");
            queryParams.CheckSetValue("cashatypeid", "");
            queryParams.CheckSetValue("bankatypeid", "");
            queryParams.CheckSetValue("ysatypeid", "");
            // Unlike the defaults above, this is always overwritten with the current user,
            // whatever value the page sent.
            queryParams["OperatorId"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Gp_PosRetailCashListInfo", queryParams);
        }
    }
}
