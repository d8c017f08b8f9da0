/*
 * Static helpers for a branch's self-help settings. Getselfhelp reads the "BC" base record for a
 * branch through BaseUtils.GetBaseHashObject, and Save writes the selfhelp and selfiniyear flags
 * through FnSaveSelfHelp.
 */
using System;
using Galbenia.Web.Script;
using System.Data.SqlClient;
using System.Data;
using Galbenia.Web.UI;
using Galbenia.XiWa.Script;
using System.Web;
namespace CarpaServer.Service
{
     [Serializable]
    class SystemConfigJMPageHelper
    {
        #region Business_Methods

        /// <summary>
        /// 获取自助设置
        /// </summary>
        public static IHashObject Getselfhelp(string branchid)
        {
            IHashObject obj = Base.BaseUtils.GetBaseHashObject("BC", branchid, "");
            return obj;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Boolean Save(IHashObject data)
        {
            // Save always targets the logged-in user's branch, whatever branch the caller has in
            // mind.
            String branchid = AppUtils.UserInfo.BranchID;
            int vRet = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                vRet = dbHelper.ExecuteReturnValueProcedure("FnSaveSelfHelp", new object[] {
                                branchid
                                ,data.GetValue<bool>("selfhelp")
                                , data.GetValue<bool>("selfiniyear")
                            });
            }
            // A return code of 0 means success; any other code gives false.
            return vRet == 0;
        }
        #endregion

    }
}
