/*
 * Concrete pivoting data source that keeps the page's query parameters in a field, so that
 * GetQueryParams can return them. It can also put a finished table into SessionCacheManager when
 * those parameters ask for it. SetQueryParams must run, or queryParams must be assigned, before
 * CacheDataTable has anything to read.
 */
using Galbenia.Web.Script;
using System;
using System.Data;

namespace CarpaServer.DbPage
{
    /// <summary>
    /// 一个可以多条件查获的处理数据的直接子类实现
    /// 扩展属性为protected IHashObject queryParams
    /// </summary>
    [Serializable]
    public class DistributingDbPagerDataSource : DistributingDbPagerDataSourceBase
    {
        /// <summary>
        /// 扩展查询参数
        /// </summary>
        protected IHashObject queryParams;
        /// <summary>
        /// SessionCacheManager缓存数据管理
        /// 请在具体化类型处重载的函数调用此函数
        /// 适用于数据后台统一处理后前端按缓存键值查询数据并分特性处理
        /// </summary>
        /// <param name="dt">数据源</param>
        public void CacheDataTable(DataTable dt)
        {
            // Only a HashObject counts here. A null field or another IHashObject type makes the
            // cast null, and nothing is cached.
            HashObject hash = GetQueryParams() as HashObject;
            if (hash == null) return;
            // The flag defaults to false, so parameters without it leave the session cache
            // untouched. When it is set, the table is stored under the string held in "__DsKey__".
            bool isSelfCachedDs = hash.GetValue<bool>("__IsSelfCacheDS__", false);
            if (!isSelfCachedDs) return;
            SessionCacheManager.Add(hash.GetValue<string>("__DsKey__"), dt);
        }


        public DistributingDbPagerDataSource(string connectionString)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            KeyField = "ptypeid";
            DistributingField = "ktypeid";
        }
        /// <summary>
        /// 返回查询参数
        /// </summary>
        /// <returns>HashObject</returns>
        public override object GetQueryParams()
        {
            return queryParams;
        }
        /// <summary>
        /// 设置查询参数
        /// </summary>
        /// <param name="queryParams"></param>
        public override void SetQueryParams(IHashObject queryParams)
        {
            // The base runs first, and then the same object is kept here, so GetQueryParams hands
            // back exactly what was passed in.
            base.SetQueryParams(queryParams);
            this.queryParams = queryParams;
        }
    }
}
