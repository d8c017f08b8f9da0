/*
 * Reads and writes opening figures. GetSaleData fetches sales totals for a goods and stock pair
 * through a stored procedure, and GetBaseIni loads one row of a named table. GetIniOver and
 * GetKtypeIniOver return a status code, either for a branch or for the branch that owns a stock.
 * SaveData and Save write opening figures through the FZSetbaseIni procedure and turn its negative
 * return codes into messages via AppUtils.CheckError; Save then writes one FZSetDetailIni row per
 * size and colour entry under the id returned. SqlText and SqlName escape the values and names
 * that these methods splice into their SQL text.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.vch;
using System.Data;
using Carpa;

[Serializable]
class IniGoodsPageHelper
{
    #region IniServicePageHelper
    /// <summary>
    /// Starts from four zero-valued totals so callers get those keys even when the procedure
    /// returns no rows. If a row comes back, that row replaces the whole object, so its keys are
    /// whatever FZPtypeSaleamountPrice returns.
    /// </summary>
    public static IHashObject GetSaleData(IHashObject obj) {
        IHashObject d = new  HashObject();
        d["monthsaleqty"]         = 0;
        d["monthsaletaxtotal"]    = 0;
        d["yearsaleqty"]          = 0;
        d["yearsaletaxtotal"]     = 0;

        using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
			IHashObjectList dd =
                dbHelper.ProcedureSelect
                (
                    "FZPtypeSaleamountPrice", 
                    obj["ptypeid"], 
                    obj["ktypeid"]
                );
			// Only the first returned row is used.
			if(dd.Count > 0) {
                d = dd[0];
            }
		}
		return d;
    }
    #endregion

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b becomes
    /// a''b. A null value becomes an empty string.
    /// </summary>
    private static string SqlText(string value) {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Brackets each dot-separated part of a name, unwrapping an already bracketed part first so it
    /// is not wrapped twice. Example: dbo.[x]]y] gives "dbo" -&gt; [dbo] and "[x]]y]" -&gt; x]y
    /// -&gt; [x]]y], so the result is [dbo].[x]]y]. A null or empty name returns an empty string.
    /// </summary>
    private static string SqlName(string name) {
        if (string.IsNullOrEmpty(name)) return "";
        string[] parts = name.Split('.');
        for (int i = 0; i < parts.Length; i++) {
            string p = parts[i].Trim();
            // Only a part at least two characters long that starts with [ and ends with ] counts
            // as bracketed. Its inner ]] escape is undone so the next line escapes it exactly
            // once.
            if (p.Length >= 2 && p.StartsWith("[") && p.EndsWith("]")) {
                p = p.Substring(1, p.Length - 2).Replace("]]", "]");
            }
            parts[i] = "[" + p.Replace("]", "]]") + "]";
        }
        return string.Join(".", parts);
    }

    /// <summary>
    /// Returns the first row of the table named by tabname whose branchid equals ctypeid and whose
    /// typeid equals typeid. The table name goes through SqlName and both values go through
    /// SqlText.
    /// </summary>
    public static IHashObject GetBaseIni(string tabname, string ctypeid, string typeid) {
        IHashObject aa = new HashObject();
        using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
            aa =  
                dbHelper.SelectFirstRow
                (
                    "select * from " + SqlName(tabname) + 
                    " where branchid='" + SqlText(ctypeid) + 
                    "' and typeid='" + SqlText(typeid) + "'"
                ); 
        }
        return aa;
    }

    /// <summary>
    /// Returns 3 for a jm operator looking at a branch other than their own, and this check happens
    /// before any query runs. Otherwise it returns 1 when the branch's iniover is 1; 2 when the
    /// branch id starts with 00004, the user is not a jm operator and selfhelp is 1; and 0 in every
    /// other case. The checks run in that order, so iniover 1 takes precedence over the selfhelp
    /// case.
    /// </summary>
    public static int GetIniOver(string branchid) {
        int v = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
            // 不是本机构的操作员，而是进门操作员--------------
            if (AppUtils.UserInfo.IsJmOperator  && 
                AppUtils.UserInfo.BranchID != branchid) {
                return 3;
            }

            IHashObject o = dbHelper.SelectFirstRow(
                "select iniover,selfhelp from  branch where branchid='" + SqlText(branchid) + "' "
            );
            // iniover is read with a default of 0, so a missing value counts as not 1.
            if (o.GetValue<int>("iniover", 0) == 1)         return 1;
            if (AppUtils.Left(branchid, 5) == "00004"       && 
                !AppUtils.UserInfo.IsJmOperator             && 
                o.GetValue<int>("selfhelp", 0) == 1
            )                                                return 2;
        }
        return v;
    }

    /// <summary>
    /// Uses the same status codes as GetIniOver, but the branch is first looked up from the
    /// undeleted stock row whose typeid is ktypeid.
    /// </summary>
    public static int GetKtypeIniOver(string ktypeid) {
        int v = 0;
        string branchid = "";

        using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
            IHashObject s = dbHelper.SelectFirstRow(
                "select branchid from stock where typeid='" + SqlText(ktypeid) + "' and deleted =0"
            );
            // A missing or deleted stock is reported here, through AppUtils.CheckError, before its
            // branchid is read.
            AppUtils.CheckError(s == null, "仓库不存在或已被删除！");
            branchid = s.GetValue<string>("branchid");

            // 不是本机构的操作员，而是进门操作员--------------
            if (AppUtils.UserInfo.IsJmOperator &&
                AppUtils.UserInfo.BranchID != branchid
            )                                                 return 3;

            IHashObject o = dbHelper.SelectFirstRow(
                "select iniover,selfhelp from  branch where branchid='" + SqlText(branchid) + "' "
            );
            if (o.GetValue<int>("iniover", 0) == 1)         return 1;
            if (AppUtils.Left(branchid, 5) == "00004" && 
                !AppUtils.UserInfo.IsJmOperator && 
                o.GetValue<int>("selfhelp", 0) == 1
            )                                               return 2;
        }
        return v;
    }

    /// <summary>
    /// Saves one opening amount through FZSetbaseIni after checking the sysdata inover setting
    /// through AppUtils.CheckError. Mode AP and mode AR each make two calls with the fixed type
    /// codes 0000200001 and 0000100005, in opposite order. The first call carries total and total1,
    /// the second carries zero amounts, and both pass data["typeid"] as argument 3 and ctypeid as
    /// argument 15. Any other mode passes data["typeid"] as argument 1 together with total. The
    /// method returns true only when the kept return code is 0.
    /// </summary>
    public static bool SaveData(IHashObject data)
    {
        // This check runs before any database connection is opened.
        AppUtils.CheckError(AppUtils.CheckUserConfigBool("sysdata", "inover", "1", false), "系统已开账，不能修改期初");
        int id = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
            string typeid = "";

            //------AP case 
            if (data.GetValue<string>("mode") == "AP") {
                typeid="0000200001";
                dbHelper.ExecuteReturnValueProcedure(
                    "FZSetbaseIni", 
                    typeid,        //  01
                    "",            //  02
                    data["typeid"],//  03
                    "",            //  04
                    "00",          //  05
                    0,             //  06
                    0,             //  07
                    0,             //  08
                    0,             //  09
                    0,             //  10
                    data["total"], //  11
                    0,             //  12
                    0,             //  13
                    0,             //  14
                    data["ctypeid"],// 15
                    data["total1"]  // 16
                );

                // Only this second call's return value is stored in id, so the code checks below
                // see its result and not the first call's.
                typeid="0000100005";
                id = dbHelper.ExecuteReturnValueProcedure(
                    "FZSetbaseIni", 
                     typeid,        //  01
                     "",            //  02
                     data["typeid"],//  03
                     "",            //  04
                     "00",          //  05
                     0,             //  06
                     0,             //  07
                     0,             //  08
                     0,             //  09
                     0,             //  10
                     0,             //  11
                     0,             //  12
                     0,             //  13
                     0,             //  14
                     data["ctypeid"]//  15
                );
            }
            else if (data.GetValue<string>("mode") == "AR") {
                //------AR case 
                typeid="0000100005";
                dbHelper.ExecuteReturnValueProcedure(
                    "FZSetbaseIni", 
                    typeid,        //  01
                    "",            //  02
                    data["typeid"],//  03
                    "",            //  04
                    "00",          //  05
                    0,             //  06
                    0,             //  07
                    0,             //  08
                    0,             //  09
                    0,             //  10
                    data["total"], //  11
                    0,             //  12
                    0,             //  13
                    0,             //  14
                    data["ctypeid"],// 15
                    data["total1"]  // 16
                );

                // The AR branch mirrors AP with the two type codes swapped, so here 0000200001 is
                // the zero-amount call whose code is kept.
                typeid="0000200001";
                id = dbHelper.ExecuteReturnValueProcedure(
                    "FZSetbaseIni", 
                    typeid,        //  01
                    "",            //  02
                    data["typeid"],//  03
                    "",            //  04
                    "00",          //  05
                    0,             //  06
                    0,             //  07
                    0,             //  08
                    0,             //  09
                    0,             //  10
                    0,             //  11
                    0,             //  12
                    0,             //  13
                    0,             //  14
                    data["ctypeid"]//  15
                );
            }
            else {
                // When no mode is given, the caller's typeid is the first argument and argument 3
                // is left empty.
                id = dbHelper.ExecuteReturnValueProcedure(
                    "FZSetbaseIni", 
                    data["typeid"], //  01
                    "",            //  02
                    "",            //  03
                    "",            //  04
                    "00",          //  05
                    0,             //  06
                    0,             //  07
                    0,             //  08
                    0,             //  09
                    0,             //  10
                    data["total"], //  11
                    0,             //  12
                    0,             //  13
                    0,             //  14
                    data["ctypeid"]//  15
                );
            }
        }

        // Known negative codes are mapped to messages through AppUtils.CheckError. An unlisted
        // code gets no message here but still makes the method return false.
        switch (id) {
            case -1:    AppUtils.CheckError(true, "金额不够");          break;
            case -2:    AppUtils.CheckError(true, "failure");           break;
            case -3:    AppUtils.CheckError(true, "金额为零"); break;
            case -101:  AppUtils.CheckError(true, "库存商品已经分类使用"); break;
            case -102:  AppUtils.CheckError(true, "仓库已经分类使用"); break;
            case -103:  AppUtils.CheckError(true, "往来单位已经分类使用"); break;
            case -104:  AppUtils.CheckError(true, "会计科目已经分类使用"); break;
            case -105:  AppUtils.CheckError(true, "商品已删除"); break;
            case -106:  AppUtils.CheckError(true, "仓库已删除"); break;
            case -107:  AppUtils.CheckError(true, "往来单位已删除"); break;
            case -108:  AppUtils.CheckError(true, "会计科目已删除"); break;
            case -111:  AppUtils.CheckError(true, "已停用单位，不能修改期初"); break;
        }
        return (id == 0);
    }

    /// <summary>
    /// 保存明细商品期初
    /// </summary>
    public static bool Save(string ptypeid, string ktypeid, decimal price, 
        decimal total, decimal qty, IHashObject[] list) {
        // id receives the FZSetbaseIni return value, which on success is used below as the key for
        // the detail rows.
        int id = 0, iRet = 0;
        IHashObject hoNewDetailID = new HashObject();
        using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
            // Writes the goods opening record for the ptypeid and ktypeid pair with qty, price and
            // total. Argument 14 is 1 when size and colour rows follow and 0 when the list is
            // empty.
            id = dbHelper.ExecuteOutputParameterProcedureAndReturnValue(
                    "FZSetbaseIni", out hoNewDetailID,
                    "0000100001",  //  01
                    ptypeid,       //  02
                    ktypeid,       //  03
                    ktypeid,       //  04
                    "00",          //  05
                    qty,           //  06
                    price,         //  07
                    0,             //  08
                    0,             //  09
                    0,             //  10
                    0,             //  11
                    0,             //  12
                    0,             //  13
                    list.Length>0?1:0, //  14
                    "",            //  15
                    0,             //  16
                    total
            );
            // A negative id means the main record failed, so no detail rows are written; the code
            // is mapped to a message through AppUtils.CheckError.
            if (id < 0) {
                switch (id) {
                    case -1:    AppUtils.CheckError(true, "数据库操作失败");           break;
                    case -2:    AppUtils.CheckError(true, "输入的记录不存在");         break;
                    case -3:    AppUtils.CheckError(true, "数量小于零");               break;
                    case -100:  AppUtils.CheckError(true, "已经开账,不能修改期初");    break;
                    case -101:  AppUtils.CheckError(true, "使用的库存商品信息已经被分类使用");   break;
                    case -102:  AppUtils.CheckError(true, "使用的仓库信息已经被分类使用");       break;
                    case -103:  AppUtils.CheckError(true, "使用的往来单位信息已经被分类使用");   break;
                    case -104:  AppUtils.CheckError(true, "使用的会计科目信息已经被分类使用");   break;
                    case -105:  AppUtils.CheckError(true, "使用的仓库信息已经被删除");           break;
                    case -106:  AppUtils.CheckError(true, "使用的商品信息已经被删除");           break;
                    case -111:  AppUtils.CheckError(true, "商品信息已经被停用,不能修改期初"); break;
                }
            }
            else {
                for (int i = 0; i < list.Length; i++) {
                    IHashObject vo = list[i];
                    // Each entry of list supplies sizeid, colorid and qty. These are written with
                    // the fixed "G" code, the id from the main call and the same price as the main
                    // record.
                    iRet = dbHelper.ExecuteReturnValueProcedure(
                        "FZSetDetailIni",
                        "G",               //  01
                        id,                //  02
                        vo["sizeid"],      //  03
                        vo["colorid"],     //  04
                        vo["qty"],         //  05
                        price              //  06
                    );

                    // Detail return codes use the same message table as the main call.
                    if (iRet < 0) {
                        switch (iRet) {
                            case -1:    AppUtils.CheckError(true, "数据库操作失败");           break;
                            case -2:    AppUtils.CheckError(true, "输入的记录不存在");         break;
                            case -3:    AppUtils.CheckError(true, "数量小于零");               break;
                            case -100:  AppUtils.CheckError(true, "已经开账,不能修改期初");    break;
                            case -101:  AppUtils.CheckError(true, "使用的库存商品信息已经被分类使用");   break;
                            case -102:  AppUtils.CheckError(true, "使用的仓库信息已经被分类使用");       break;
                            case -103:  AppUtils.CheckError(true, "使用的往来单位信息已经被分类使用");   break;
                            case -104:  AppUtils.CheckError(true, "使用的会计科目信息已经被分类使用");   break;
                            case -105:  AppUtils.CheckError(true, "使用的仓库信息已经被删除");           break;
                            case -106:  AppUtils.CheckError(true, "使用的商品信息已经被删除");           break;
                            case -111:  AppUtils.CheckError(true, "商品信息已经被停用,不能修改期初"); break;
                        }
                    }
                }
            }
        }
        // The method returns true whenever the steps above complete; error codes are only reported
        // through AppUtils.CheckError.
        return true;
    }
}
