/*
 * Runs the GP_SystemRebuild stored procedure inside a transaction on a DbHelper supplied by the
 * caller. It passes the current user ID and six flags taken from the data hash, then reports 0
 * after commit and cache invalidation, or 1 after rollback.
 */
using System;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Service
{
    #region 期初调用接口
    /// <summary>
    /// 恢复期初备份表
    /// </summary>
    public class SystemRebuildHelper
    {
        /// <summary>
        /// Owned by the caller; this class opens and ends transactions on it but never disposes it.
        /// </summary>
        private DbHelper dbHelper;

        public SystemRebuildHelper(DbHelper obj)
        {
            dbHelper = obj;
        }

        //调用过程恢复期初备份表
        public int Rebuild(IHashObject data)
        {
            // The lock is on this instance, so it serializes Rebuild calls only among callers that
            // share the same helper object.
            lock (this)
            {
                dbHelper.BeginTransaction();
                try
                {
                    //添加过程中参数

                    dbHelper.AddParameter("@etypeID", UserInfo.UserID);
                    dbHelper.AddParameter("@bRebulidIni", data["cInit"]);
                    dbHelper.AddParameter("@bRebulidDraft", data["cDraft"]);
                    dbHelper.AddParameter("@bitRecPrice", data["chkRecPrice"]);
                    dbHelper.AddParameter("@bitEventLog", data["chkEventLog"]);
                    dbHelper.AddParameter("@bitPriceTrack", data["chkPriceTrack"]);
                    dbHelper.AddParameter("@bitMessage",data["chkclearmessage"]);
                    dbHelper.ExecuteReturnValueProcedure("GP_SystemRebuild");
                    dbHelper.CommitTransaction();
                    // The cache is invalidated only after a successful commit, never after a
                    // rollback.
                    SysData.InvalidateCache();
                    return 0;
                }
                catch (Exception)
                {
                    // Any exception is absorbed here; the caller sees only the code 1, not the
                    // error. The procedure's own return value is ignored in the success path.
                    dbHelper.RollbackTransaction();
                    return 1;
                }
            }
        }

    }
    #endregion
}
