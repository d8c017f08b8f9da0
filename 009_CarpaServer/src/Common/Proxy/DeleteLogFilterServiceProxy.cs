using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	///<summary>
	///class DeleteLogFilterServiceProxy
	///删除日志所用的过滤器服务代理
	///</summary>
	public class DeleteLogFilterServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public DeleteLogFilterServiceProxy(): base("CarpaServer/CarpaServer.Common.DeleteLogFilterService.ajax"){}
	
		///<summary>
		///根据条件查询数据库
		///</summary>
		///<param name="dbname">可查询的数据库名称串</param>
		///<param name="usercodeOrfullname">可查询的用户名称或者用户的编号</param>
		///<param name="billtype">可查询的单据类型</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void Search(string dbname, string usercodeOrfullname, string billtype, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// The three keys must stay in the same order as their values, because HashObject pairs
			// the name array with the value array by position. Swapping one array alone would hand
			// the server mismatched filters.
			base.Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new string[3]{"dbname", "usercodeOrfullname", "billtype"}, new object[3]{dbname, usercodeOrfullname, billtype}), onSuccess, null);
		}
	
		///<summary>
		///根据条件查询数据库
		///</summary>
		///<param name="dbname">可查询的数据库名称串</param>
		///<param name="usercodeOrfullname">可查询的用户名称或者用户的编号</param>
		///<param name="billtype">可查询的单据类型</param>
		public Carpa.Collections.IHashObject Search(string dbname, string usercodeOrfullname, string billtype)
		{
			// This blocking overload sends the same request as the async one and returns the
			// result directly; keep both in step when the server signature changes.
			return base.Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new string[3]{"dbname", "usercodeOrfullname", "billtype"}, new object[3]{dbname, usercodeOrfullname, billtype}));
		}
	
	}
}
