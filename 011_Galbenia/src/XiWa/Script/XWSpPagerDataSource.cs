/*
 * Two abstract paged data sources over a connection string, which differ in how they keep query
 * parameters. The non-generic one stores the incoming IHashObject as it is, while the generic one
 * converts it into a T through the base ConvertToType. Both create an empty parameter object in
 * the constructor, so GetQueryParams returns a non-null value before any set. Both also pass the
 * raw hash to the base SetQueryParams before storing their own copy.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 动态SQl数据分页源基类，查询参数为<see cref="IHashObject"/>。
    /// </summary>
    /// <seealso cref="XWSpPagerDataSource&lt;T&gt;"/>
    [Serializable]
    public abstract class XWSpPagerDataSource : XWSpPagerDataSourceBase
    {
        /// <summary>
        /// 查询参数
        /// </summary>
        protected IHashObject queryParams;

        /// <summary>
        /// 动态SQl数据分页源基类，构造方法
        /// </summary>
        /// <param name="connectionString">数据库连接参数</param>
        public XWSpPagerDataSource(string connectionString)
            : base(connectionString)
        {
            queryParams = new HashObject();
        }

        /// <summary>
        /// 获取当前查询参数
        /// </summary>
        public override object GetQueryParams()
        {
            return queryParams;
        }

        /// <summary>
        /// Assigning through this property replaces the stored parameters without calling
        /// base.SetQueryParams.
        /// </summary>
        public IHashObject QueryParams
        {
            get { return queryParams; }
            set { queryParams = value; }
        }

        /// <summary>
        /// 设置查询参数
        /// </summary>
        /// <param name="queryParams">查询参数</param>
        public override void SetQueryParams(IHashObject queryParams)
        {
            // The base receives the raw hash first; only then is the field replaced.
            base.SetQueryParams(queryParams);
            this.queryParams = queryParams;
        }
    }

    /// <summary>
    /// 动态SQl数据分页源基类，查询参数为指定类型。
    /// </summary>
    /// <seealso cref="XWSpPagerDataSource"/>
    /// <typeparam name="T">查询参数类型</typeparam>
    [Serializable]
    public abstract class XWSpPagerDataSource<T> : XWSpPagerDataSourceBase
        where T : new()
    {
        /// <summary>
        /// 查询参数
        /// </summary>
        protected T queryParams;

        /// <summary>
        /// 动态SQl数据分页源基类，构造方法
        /// </summary>
        /// <param name="connectionString">数据库连接参数</param>
        public XWSpPagerDataSource(string connectionString)
            : base(connectionString)
        {
            // The new() constraint lets the constructor build a default parameter object.
            this.queryParams = new T();
        }

        /// <summary>
        /// 获取当前查询参数
        /// </summary>
        public override object GetQueryParams()
        {
            return queryParams;
        }

        /// <summary>
        /// 设置查询参数
        /// </summary>
        /// <param name="queryParams">查询参数</param>
        public override void SetQueryParams(IHashObject queryParams)
        {
            base.SetQueryParams(queryParams);
            // The base ConvertToType turns the incoming hash into T, and GetQueryParams then
            // returns that typed object.
            this.queryParams = ConvertToType<T>(queryParams);
        }
    }
}
