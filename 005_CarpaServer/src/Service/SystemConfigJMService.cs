/*
 * Page service that shows the current user's branch name, id and self-help settings. Its Save web
 * method delegates to SystemConfigJMPageHelper, which writes to that same branch.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Base;

namespace CarpaServer.Service
{
    /// <summary>
    /// PGN_SystemConfigJM页面服务对象。
    /// </summary>
    public class SystemConfigJMService : PageService
    {
        /// <summary>
        /// 对象初始化方法。该方法被框架自动调用。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            String flag = AppUtils.UserInfo.BranchID;
            Context["branchname"] = AppUtils.GetBaseFullName("branch", flag);
            Context["branchid"] = flag;
            IHashObject obj = SystemConfigJMPageHelper.Getselfhelp(flag);
            Context["obj"] = obj;
        }


        #region event
        [WebMethod]
        public Boolean Save(IHashObject data)
        {
            // Returns true only when FnSaveSelfHelp returns 0.
            return SystemConfigJMPageHelper.Save(data);
        }

        #endregion

        #region util

        #endregion
    }
}
