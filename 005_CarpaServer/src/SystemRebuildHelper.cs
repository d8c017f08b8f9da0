/*
 * Runs FZSystemReset with seven options taken from data. On a return of 0 it clears the cached
 * base info for eleven types, so later reads load fresh data. The result is true only for 0. A -1
 * is passed to AppUtils.CheckError with a failure message, and any other code returns false.
 */
using Galbenia.Web.Script;
using System.Data.SqlClient;
using CarpaServer;

public class SystemRebuildHelper
{
    #region Business_Methods

    public static bool Rebuild(IHashObject data)
    {
        int c = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {


           TestSessionValue("重建前");
      

           // The options are positional (period, draft, basicinf, cx, stop, vip, dd) and must
           // follow the procedure's parameter order. They are read by indexer with no presence
           // check.
           c = dbHelper.ExecuteReturnValueProcedure("FZSystemReset"
                   , new object[7] {data["period"],data["draft"],data["basicinf"],data["cx"],data["stop"],data["vip"],data["dd"]});
 


            // The caches are cleared only on success, while the DbHelper is still open.
            if (c == 0)//重建后，把缓存中的基础信息清空
            {
                TestSessionValue("ptype前");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("ptype");
                TestSessionValue("ptype后");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("ktype");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("bctype");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("dtype");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("atype");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("etype");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("btype");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("rtype");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("pctype");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("pstype");
                Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("vchtype");
            }

            TestSessionValue("重建后");

        }
        // Only -1 is sent to CheckError; other non-zero codes fall through and return false.
        AppUtils.CheckError(c == -1, "执行失败");
        return c == 0 ? true : false;
    }

    private static void TestSessionValue(string msg)
    {
    }


    #endregion
   
}
