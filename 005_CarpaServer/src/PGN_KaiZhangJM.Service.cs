/*
 * Static helpers that call stored procedures for a branch, each opening and disposing its own
 * DbHelper. CanStart runs FnCanStartJM, which fills a hash through its output parameters, and adds
 * the procedure's return code under "re". Start and EndStart both run FZsetinitover_BS and differ
 * only in the leading flag, 1 or 0.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.Base;

[Serializable]
class KaiZhangJMPageHelper
{
    #region Business_Methods
    public static IHashObject CanStart(String branchid)
    {
        IHashObject msg = new HashObject();
        int vReturn = 0;
        string dBOpErrcode = "";
        string dBOpErrmsg = "";
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            // The two empty strings travel by value inside the object array, so these locals never
            // change; output values come back only through msg.
            vReturn = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FnCanStartJM", out msg, new object[] {
                branchid
                ,dBOpErrcode
                ,dBOpErrmsg
            });
        }
        // A null result is replaced with an empty hash so that "re" can still be set and the
        // caller always gets an object.
        if (msg == null)
        {
            msg = new HashObject();
        }
        msg["re"] = vReturn;
        return msg;
    }

    public static int Start( string startdate,String branchid)
    {
        int vReturn = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            // A leading 1 here against a leading 0 in EndStart is the only difference between the
            // two calls; the procedure's return value is passed back unchanged.
            vReturn = dbHelper.ExecuteReturnValueProcedure("FZsetinitover_BS", new object[] {
                1
                ,startdate
                ,branchid
            });
        }
        return vReturn;
    }
    public static int EndStart(string startdate, String branchid)
    {
        int vReturn = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            vReturn = dbHelper.ExecuteReturnValueProcedure("FZsetinitover_BS", new object[] {
                0
                ,startdate
                ,branchid
            });
        }
        return vReturn;
    }
    #endregion
}
