using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	///<summary>
	///class BalanceTypeManagmentServiceProxy
	///核算方式管理代理
	///</summary>
	public class BalanceTypeManagmentServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public BalanceTypeManagmentServiceProxy(): base("CarpaServer/CarpaServer.Base.BalanceTypeManagmentService.ajax"){}
	
		///<summary>
		///删除
		///</summary>
		///<param name="data">条件</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void DoDeleted(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The server's bool result is delivered through onSuccess; only an async form exists
			// here.
			base.Invoke<bool>("DoDeleted", new Carpa.Collections.HashObject(new string[1]{"data"}, new object[1]{data}), onSuccess, null);
		}
	
	}
}
