using System;
using Galbenia.Common;

namespace Galbenia.Web.Script
{
	/// <summary>
	/// 专用的分页数据源类的数据源基类
	/// </summary>
	/// <remarks>
	/// 用于深分页的数据源，必须只使用存储过程返回查询和总和数据
	/// </remarks>
	[Serializable]
	public abstract class SpPagerDataSource : SpPagerDataSourceBase
	{
		/// <summary>
		/// 传递给数据库存储过程的参数
		/// </summary>
		protected IHashObject queryParams;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="connectionString">连接字符串</param>
		protected SpPagerDataSource(string connectionString)
			:base(connectionString)
		{
			// Starts with an empty parameter set so GetQueryParams never returns null before
			// SetQueryParams is called.
			queryParams = new HashObject();
		}

		/// <summary>
		/// 设置传递给存储过程的参数值
		/// </summary>
		/// <param name="queryParams"></param>
		public override void SetQueryParams(IHashObject queryParams)
		{
			base.SetQueryParams(queryParams);
			// Keeps the same object that was passed in, so later changes by the caller reach the
			// stored procedure.
			this.queryParams = queryParams;
		}
		/// <summary>
		/// 获取传递给存储过程的参数值
		/// </summary>
		/// <returns></returns>
		public override object GetQueryParams()
		{
			return queryParams;
		}
	}
}
