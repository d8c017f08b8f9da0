/*
 * Static helpers that run start and end procedures and read the iniover flag, each opening its own
 * DbHelper from AppUtils.CreateDbHelper and disposing it when the call ends. The two check methods
 * run a procedure and return its output parameters together with the return value under the key
 * re. Start, StartBranch, EndStart and EndBranchStart all call FZsetinitover_BS, passing 1 to
 * start and 0 to end, and the branch forms add a branch id. The Is methods each run one
 * single-value SQL query and compare the result with 1.
 */
using System;
using System.Web.Services;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

[Serializable]
class KaiZhangPageHelper
{
    public static IHashObject CanStart()
    {
        int re = 0;
        IHashObject param=new HashObject();
        string msg="";
        string backsql="";
        using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
        {
            re = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FnCanStart",out param, msg, backsql);
        }
        // If the call leaves param null, a new hash replaces it, so the assignment below has a
        // target and callers always receive at least the re key.
        if (param == null)
        {
            param = new HashObject();
        }
        // The procedure's return value is stored under re, replacing any output parameter of that
        // name; for example, a return of 0 gives the outputs plus re = 0.
        param["re"] = re;
        return param;
    }
    public static IHashObject CanBranchStart(string branchid)
    {
        IHashObject param = new HashObject();
        int re = 0;
      
        string msg = "";
        string backsql = "";
        using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
        {
            // Works like CanStart but runs FnCanStartJM and passes the branch id as the first
            // input.
            re = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FnCanStartJM", out param, branchid, msg, backsql);
        }
        if (param == null)
        {
            param = new HashObject();
        }
        param["re"] = re;
        return param;
    }


    public static int Start(string startdate)
    {
        int re = 0;
        using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper()) 
        {
            string branchid = CarpaServer.AppUtils.UserInfo.BranchID;
            // The value 1 selects starting; EndStart passes 0 to the same procedure with the same
            // date argument.
            re = dbHelper.ExecuteReturnValueProcedure("FZsetinitover_BS", 1, startdate);
        }
        return re;
    }
    public static int StartBranch(string branchID)
    {
         int re = 0;
         using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper()) 
        {
            string LoginbranchID = CarpaServer.AppUtils.UserInfo.BranchID;
            // The date passed is the server's current date in yyyy-MM-dd form, not a caller value,
            // followed by the target branch id.
            re = dbHelper.ExecuteReturnValueProcedure("FZsetinitover_BS", 1, DateTime.Now.ToString("yyyy-MM-dd"), branchID);
        }
        return re;
    }

    public static int EndStart(string startdate)
    {
        int re = 0;
        using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper()) 
        {
            re = dbHelper.ExecuteReturnValueProcedure("FZsetinitover_BS", 0, startdate);
        }
        return re;
    }

    public static int EndBranchStart(string branchID)
    {
        int re = 0;
        using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
        {
            re = dbHelper.ExecuteReturnValueProcedure("FZsetinitover_BS", 0, DateTime.Now.ToString("yyyy-MM-dd"), branchID);
        }
        return re;
    }

    public static bool IsStart(string branchid)
    {
        int re = 0;
        using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper()) 
        {
            // An empty id checks the sysdata row whose subname is iniover. A null id goes to the
            // branch query instead, where ?? turns it into an empty string.
            if (branchid == "")
            {
                re = dbHelper.ExecuteIntSQL("select 1 from sysdata where subname ='iniover' and subValue=1");
            }
            else 
            {
                // Single quotes in the id are doubled so the value stays inside the SQL string
                // literal; for example, a'b becomes a''b.
                re = dbHelper.ExecuteIntSQL("select 1 from branch where iniover =1 and branchid='" + (branchid ?? "").Replace("'", "''") + "'");
            }
        }
        // True only when the query result equals 1.
        return (re == 1);
    }

    public static bool ZbIsStart()
    {
        int re = 0;
        using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper()) 
        {
            // Checks one fixed branch id rather than one supplied by the caller.
            re = dbHelper.ExecuteIntSQL("select 1 from branch where iniover =1 and branchid='0000100001'");
        }
        return (re == 1);
    }

    public static bool JmIsSelfiniyear(string branchid)
    {
        int re = 0;
        using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
        {
            re = dbHelper.ExecuteIntSQL("select SelfIniYear from branch where  branchid='" + (branchid ?? "").Replace("'", "''") + "'");
        }
        // True only when the branch's SelfIniYear value is 1; any other result gives false.
        return re == 1;
    }
}
