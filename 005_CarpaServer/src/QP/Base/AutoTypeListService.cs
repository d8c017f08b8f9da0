/*
 * Login-only page service for the auto brand list. Initialize puts the current user id and an
 * AutoTypeListPagerSource built from the page parameters into the context. Its two web methods
 * delete a brand and test whether a brand id exists in autotype.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.QP;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 汽车品牌
    /// </summary>
    [NeedLogin]
    public class AutoTypeListService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["operaterid"] = UserInfo.UserID;
            Context["list"] = new AutoTypeListPagerSource(PageParams);
        }

        /// <summary>
        /// 删除汽车品牌
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <returns></returns>
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // The pager's cached data is invalidated before the delete, so the next fetch re-reads
            // the table; this happens even when the delete then reports failure.
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.DeleteBase(obj, BaseTypeOfDeleteBaseInfo.AutoType);
        }

        #region 查是否有汽车品牌数据

        [NeedSyncProxy]
        [WebMethod]
        public bool IfHaveAuto(string typeid)
        {
            // Looks for typeid in the id column of the autotype table.
            return BaseUtils.IfHavedata(typeid, "id", "autotype");
        }

        #endregion
    }
}
