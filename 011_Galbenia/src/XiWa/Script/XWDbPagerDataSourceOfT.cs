/*
 * Pager data source that keeps its query parameters as a typed T object, converted from the
 * client's hash object each time they are set and handed back by GetQueryParams.
 */
using System;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// DbPagerDataSourceBase 自定义基础信息查询类
    /// </summary>
    /// <remarks>查询条件提供者需要从输入参数中获取初始化数据，需要方法在客户端与服务器端公共的查询实体类对象。</remarks>
    /// <typeparam name="T">查询参数信息的数据类型</typeparam>
    [Serializable]
    public abstract class XWDbPagerDataSource<T> : XWDbPagerDataSourceBase 
        where T : new()
    {
        /// <summary>
        /// 保存查询参数
        /// </summary>
        /// <remarks>供翻页或刷新查询时复用。</remarks>
        protected T queryParams;

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public XWDbPagerDataSource(string connectionString)
            : base(connectionString)
        {
            // For a value type the boxed default(T) is non-null and is kept, e.g. 0 for int; for a
            // reference type it is null, so a new T is built and queryParams never starts as null.
            this.queryParams = (default(T)) != null ? default(T) : new T();
        }

        public override object GetQueryParams()
        {
            return this.queryParams;
        }

        public override void SetQueryParams(IHashObject queryParams)
        {
            // The base class receives the raw hash object first; the typed value GetQueryParams
            // returns comes only from ConvertToType.
            base.SetQueryParams(queryParams);
            this.queryParams = base.ConvertToType<T>(queryParams);
        }
    }
}
