/*
 * Serves the virtual-draft settings page. Initialize puts the table from FZGoodsVirtualSet into
 * the context as dataSource. Save applies the page's removals and additions through
 * FZGoodsVirtualBakSet inside one transaction on a single DbHelper. addStr and delStr are passed
 * to the procedure unchanged, and the fourth argument is 0 for the delete calls and 1 for the add
 * call.
 */
using System;

namespace CarpaServer.Service
{
    /// <summary>
    /// 虚拟单设置
    /// </summary>
    public class VirDraftSetService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["dataSource"] = 
                VirDraftSetPageHelper.GetVirtualDraft();
        }
        /// <summary>
        /// 保存虚拟单
        /// </summary>
        /// <param name="addStr"></param>
        /// <param name="delStr"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.WebMethod]
        public bool Save(string addStr, string delStr)
        {
            return VirDraftSetPageHelper.Save(addStr, delStr);
        }
    }
}

/// <summary>
/// 虚拟单设置页面业务类
/// </summary>
[Serializable]
class VirDraftSetPageHelper
{
    /// <summary>
    /// 取得所有虚拟单
    /// </summary>
    /// <returns></returns>
    public static System.Data.DataTable GetVirtualDraft()
    {
        using (Galbenia.Web.Script.DbHelper dbHelper = 
            CarpaServer.AppUtils.CreateDbHelper())
        {
            // Fixed arguments 0, "", 0, 0 are used; the DataTable is returned as the using block
            // disposes the helper.
            return dbHelper.ExecuteProcedure("FZGoodsVirtualSet",0,"",0,0);
        }
    }
    /// <summary>
    /// 保存虚拟单据类型
    /// </summary>
    /// <param name="addStr"></param>
    /// <param name="delStr"></param>
    /// <returns></returns>
    public static bool Save(string addStr,string delStr)
    {
        int returnValue = 0;
        using (Galbenia.Web.Script.DbHelper dbHelper =
            CarpaServer.AppUtils.CreateDbHelper())
        {
            dbHelper.BeginTransaction();
            // When both strings are non-empty, deletions run first and the add is attempted only
            // if they returned 0. When both are empty, no procedure runs and the method returns
            // true.
            if (addStr != "")
            {
                if (delStr != "")
                {
                    //先删除数据
                    returnValue = dbHelper.ExecuteReturnValueProcedure(
                        "FZGoodsVirtualBakSet", 1,
                        delStr, 0, 0);
                }
                // returnValue is still 0 when delStr was empty, so this check passes and the add
                // goes ahead.
                if(returnValue!=0)
                {
                    dbHelper.RollbackTransaction();
                    return false;//删除失败
                }
                //再新增
                returnValue = dbHelper.ExecuteReturnValueProcedure(
                        "FZGoodsVirtualBakSet", 1,
                        addStr, 1, 0);
                // Only a 0 return commits; any other code rolls back both the earlier delete and
                // this add, so neither half is kept.
                if (returnValue == 0)
                {
                    dbHelper.CommitTransaction();
                }
                else
                {
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }
            else if (delStr != "")
            {
                //直接删除
                returnValue = dbHelper.ExecuteReturnValueProcedure(
                        "FZGoodsVirtualBakSet", 1,
                        delStr, 0, 0);
                if (returnValue == 0)
                {
                    dbHelper.CommitTransaction();
                }
                else
                {
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }
        }
        return true;
    }
}
