/*
 * Defines the page-parameter type for the range data sources and the helper that writes an
 * employee's range settings. Each helper method reads type, etypeID and typeID from the posted
 * hash. It then runs one stored procedure inside a transaction on the caller's DbHelper and
 * returns the procedure's return value. The caller owns and disposes the DbHelper.
 */
using System;
using Galbenia.Web.Script;


namespace CarpaServer.Service
{
    /// <summary>
    /// 页面参数
    /// </summary>
    [Serializable]
    public class MultiRangeParam
    {
        /// <summary>
        ///操作员typeID
        /// </summary>
        public string etypeID;
        /// <summary>
        /// 数据权限类型
        /// </summary>
        public int flag;
    }

    /// <summary>
    /// Works on a DbHelper it does not own, so the connection and its parameter list belong to the
    /// caller.
    /// </summary>
    public class MultiLevelRangeSettingsHelper
    {
        private DbHelper dbHelper;

        public MultiLevelRangeSettingsHelper(DbHelper dbHelper)
        { this.dbHelper = dbHelper; }

        public int SaveSettings(HashObject data)
        {
            // These reads are outside the try, so a missing or non-numeric "type", or a missing
            // "etypeID" or "typeID", throws to the caller instead of returning -1.
            int type = Convert.ToInt32(data["type"]);
            string userId = data["etypeID"].ToString();
            string typeIds = data["typeID"].ToString();
            int returnValue ;
            try
            {
                dbHelper.BeginTransaction();
                dbHelper.AddParameter("@UserID", userId);
                dbHelper.AddParameter("@Type", type);
                // typeID is passed to the procedure unchanged as one string.
                dbHelper.AddParameter("@TypeIDs", typeIds);
                returnValue = dbHelper.ExecuteReturnValueProcedure("FN_UserRange_Insert");
                // A negative return rolls back; zero or a positive return commits.
                if (returnValue < 0)
                    dbHelper.RollbackTransaction();
                else
                    dbHelper.CommitTransaction();
            }
            catch
            {
                // Any exception, including one from the procedure call, rolls back and maps to -1.
                dbHelper.RollbackTransaction();
                returnValue = -1;
            }

            return returnValue;
        }

        public int RemoveSettings(HashObject data)
        {
            // As in SaveSettings, these reads can throw before the transaction starts.
            int type = Convert.ToInt32(data["type"]);
            string userId = data["etypeID"].ToString();
            string typeId = data["typeID"].ToString();


            int returnValue; 
            try
            {
                dbHelper.BeginTransaction();
                dbHelper.AddParameter("@UserID", userId);
                dbHelper.AddParameter("@Type", type);
                dbHelper.AddParameter("@TypeID", typeId);
                returnValue = dbHelper.ExecuteReturnValueProcedure("FN_UserRange_Del");
                // The same commit rule applies: negative rolls back, anything else commits.
                if (returnValue < 0)
                    dbHelper.RollbackTransaction();
                else
                    dbHelper.CommitTransaction();
            }
            catch
            {
                dbHelper.RollbackTransaction();
                returnValue = -1;
            }


            return returnValue;
        }
    }
}
