/*
 * Login-required page service for the current user's branch. Initialize shows the branch id and
 * full name. It asks KaiZhangPageHelper.IsStart whether the branch has started, and if so disables
 * the page and adds a title suffix. The web methods pass straight through to KaiZhangJMPageHelper.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    /// <summary>
    /// PGN_KaiZhangJM页面服务对象。
    /// </summary>
    [NeedLogin]
    public class KaiZhangJMService : Galbenia.Web.Ajax.PageService
    {
        /// <summary>
        /// 对象初始化方法。该方法被框架自动调用。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            IHashObject info = new HashObject();
            string flag = AppUtils.UserInfo.BranchID;
            info["branchid"] = flag;
            info["cfullname"] = AppUtils.GetBaseFullName("branch", flag);
            Context["obj"] = info;
            // IsStart is on KaiZhangPageHelper, a different class from the KaiZhangJMPageHelper
            // that the web methods call.
            Boolean strFlag = KaiZhangPageHelper.IsStart(flag);
            Context["isEnabled"] = !strFlag;
            Context["title"] = strFlag ? "--已开账" : "";
        }

        #region event
        /// <summary>
        /// 判断是否能开账，并显示警示信息
        /// </summary>
        /// <param name="branchid"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.WebMethod]
        public IHashObject CanStart(String branchid)
        {
            // The result is the procedure's output hash, with its return code stored under "re".
            return KaiZhangJMPageHelper.CanStart(branchid);
        }

        /// <summary>
        /// 确定开账
        /// </summary>
        /// <param name="branchid"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.WebMethod]
        public int Start(String branchid)
        {
            // The start date is passed as null, and the branch comes from the client argument
            // rather than from UserInfo.
            return KaiZhangJMPageHelper.Start(null, branchid);
        }
        [Galbenia.Web.Ajax.WebMethod]
        public int EndStart(String branchid)
        {
            // This is the same call with null and the client's branch; the helper sends flag 0
            // instead of 1.
            return KaiZhangJMPageHelper.EndStart(null, branchid);
        }
        #endregion

        #region util

        #endregion
    }
}
