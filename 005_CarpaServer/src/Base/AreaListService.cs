/*
 * Web methods for the area list page. Delete, Stop and Start each first drop the cached data of
 * the pager named by pagerId, so that pager re-queries on its next load. They then hand the record
 * to the shared BaseUtils helpers with the area type. UpdateCache clears the profile-wide
 * base-info cache instead.
 */
namespace CarpaServer.Base
{
    using System.Web;
    using Galbenia.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    /// <summary>
    /// 地区列表：路径、删除、停用、启用与缓存刷新，同其它基本信息列表（BtypeLineService）
    /// </summary>
    public class AreaListService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        [NeedSyncProxy]
        public string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.AreaType);
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // The invalidation runs before the delete, so the pager cache is already dropped even
            // when DeleteBase returns false or throws.
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.DeleteBase(obj, BaseTypeOfDeleteBaseInfo.AreaType);
        }

        [WebMethod]
        public bool Stop(HashObject obj, string pagerId, bool stop)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Stop(obj, BaseTypeOfDeleteBaseInfo.AreaType);
        }

        [WebMethod]
        public bool Start(HashObject obj, string pagerId)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Start(obj, BaseTypeOfDeleteBaseInfo.AreaType);
        }

        [WebMethod]
        [NeedSyncProxy]
        public void UpdateCache()
        {
            // The key "areatype" names a profile-wide cache, separate from the per-pager caches
            // cleared by the other methods.
            XWProfileCache.Current.InvalidateBaseInfoCache("areatype");
        }
    }
}
