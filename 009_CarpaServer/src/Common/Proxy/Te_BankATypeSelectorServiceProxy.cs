/*
 * Calls the bank account type selector service, whose doFilter operation takes one filter object
 * and yields an IList, through a callback or as a return value.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	///<summary>
	///class Te_BankATypeSelectorServiceProxy
	///银行账类型选择服务代理
	///</summary>
	public class Te_BankATypeSelectorServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public Te_BankATypeSelectorServiceProxy(): base("CarpaServer/CarpaServer.Common.Te_BankATypeSelectorService.ajax"){}
	
		///<summary>
		///根据筛选条件查询出符合条件的银行账的类型(左连接从其他账)
		///</summary>
		///<param name="obj">赋加条件</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void doFilter(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// The filter object is sent under the key "obj", and the resulting list is passed to
			// onSuccess.
			base.Invoke<System.Collections.IList>("doFilter", new Carpa.Collections.HashObject(new string[1]{"obj"}, new object[1]{obj}), onSuccess, null);
		}
	
		///<summary>
		///根据筛选条件查询出符合条件的银行账的类型(左连接从其他账)
		///</summary>
		///<param name="obj">赋加条件</param>
		public System.Collections.IList doFilter(Carpa.Collections.IHashObject obj)
		{
			// Sends the same request as the callback overload, with the IList returned to the
			// caller.
			return base.Invoke<System.Collections.IList>("doFilter", new Carpa.Collections.HashObject(new string[1]{"obj"}, new object[1]{obj}));
		}
	
	}
}
