/*
 * Page service with one web method, which passes the posted rebuild options to
 * SystemRebuildHelper.Rebuild and returns its result.
 */
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    /// <summary>
    /// PGN_SystemRebuild页面服务对象。
    /// </summary>
    public class SystemRebuildService : Galbenia.Web.Ajax.PageService
    {
        /// <summary>
        /// 对象初始化方法。该方法被框架自动调用。
        /// </summary>
        public override void Initialize()
        {
          base.Initialize();


        }
        #region event

        [Galbenia.Web.Ajax.NeedSyncProxy,Galbenia.Web.Ajax.WebMethod]
        public bool Rebuild(IHashObject data)
        {
            // global:: refers to the SystemRebuildHelper declared in the global namespace.
            bool result= global::SystemRebuildHelper.Rebuild(data);
            return result;
        }


        #endregion

        #region util

        #endregion
    }
}
