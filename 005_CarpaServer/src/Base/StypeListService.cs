/*
 * Serves the Stype list page for logged-in users. Initialize puts three things into Context: the
 * parent path for the parid parameter, a pager source and a flag for user 00001. The web methods
 * delete, stop or start the selected rows. Each of them first invalidates the named pager's cache,
 * so the next fetch reloads the rows changed by the BaseUtils call.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web;
using Galbenia.XiWa;
using System.Data;
using CarpaServer;

namespace CarpaServer.Base
{
	[NeedLogin]
	public class StypeListService : DbPageService {
		public override void Initialize() {
			base.Initialize();
            // parid defaults to "00000" when missing, and its path is resolved for the Stype base
            // type.
            Context["typeIdPath"] = BaseUtils.GetParentPath(base.PageParams.GetValue<string>("parid", "00000"), BaseTypeOfDeleteBaseInfo.Stype);
			Context["list"] = new StypeListPagerSource(PageParams);
            // isCustom is true only when the user ID is exactly "00001".
            Context["isCustom"] = UserInfo.UserID == "00001";
		}
        /// <summary>
        /// 获取树节点
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        [WebMethod]
        public string GetPath(string typeId)
        {
            return StypePageHelper.GetPath(typeId);
        }
        /// <summary>
        /// 删除选中行
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <returns></returns>
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // The cache is dropped before the delete runs, so it is dropped even when
            // BaseUtils.DeleteBase returns false.
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.DeleteBase(obj, BaseTypeOfDeleteBaseInfo.Stype);
        }
        /// <summary>
        /// 停用选中行
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <param name="stop"></param>
        /// <returns></returns>
        [WebMethod]
        public bool Stop(HashObject obj, string pagerId,bool stop)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Stop(obj, BaseTypeOfDeleteBaseInfo.Stype);
        }
        /// <summary>
        /// 启用选中行
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <returns></returns>
        [WebMethod]
        public bool Start(HashObject obj, string pagerId)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Start(obj, BaseTypeOfDeleteBaseInfo.Stype);
        }
	}
}
