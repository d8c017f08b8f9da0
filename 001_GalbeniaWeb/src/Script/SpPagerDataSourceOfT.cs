using System;
using Galbenia.Common;

namespace Galbenia.Web.Script
{
	/// <summary>
	/// 使用存储过程获取数据的分页数据源
	/// </summary>
	/// <typeparam name="T">封装传入存储过程的参数对象</typeparam>
	[Serializable]
	public abstract class SpPagerDataSource<T> : SpPagerDataSourceBase where T:new()
	{
		/// <summary>
		/// 传递给数据库存储过程的参数
		/// </summary>
		protected T queryParams;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="connectionString">连接字符串</param>
		protected SpPagerDataSource(string connectionString)
			:base(connectionString)
		{
			// For value types default(T) is non-null and used as is; for reference types a new
			// instance is created so the parameters are never null.
			queryParams = default(T)!=null ? default(T) : new T();
		}

		/// <summary>
		/// 设置传递给存储过程的参数值
		/// </summary>
		/// <param name="queryParams"></param>
		public override void SetQueryParams(IHashObject queryParams)
		{
			base.SetQueryParams(queryParams);

			// 将传入的Object类型的对象转化为T类型的对象
			this.queryParams = this.ConvertToType<T>(queryParams);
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
