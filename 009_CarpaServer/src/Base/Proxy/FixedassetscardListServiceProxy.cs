using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	///<summary>
	///class FixedassetscardListServiceProxy
	///固定资产卡片列表服务代理
	///</summary>
	public class FixedassetscardListServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public FixedassetscardListServiceProxy(): base("CarpaServer/CarpaServer.Base.FixedassetscardListService.ajax"){}
	
		///<summary>
		///删除卡片信息
		///</summary>
		///<param name="cardinfo">卡片信息</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void DelCardInfo(Carpa.Collections.IHashObject cardinfo, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// The card is passed as a whole object under "cardinfo". The server's reply comes back
			// as an IHashObject through onSuccess.
			base.Invoke<Carpa.Collections.IHashObject>("DelCardInfo", new Carpa.Collections.HashObject(new string[1]{"cardinfo"}, new object[1]{cardinfo}), onSuccess, null);
		}
	
		///<summary>
		///刷新数据
		///</summary>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void UpdateCache(WebServiceSucceedEventHandler onSuccess)
		{
			// An empty HashObject is still passed, so the request carries no arguments. The
			// non-generic handler means no result value is returned.
			base.Invoke("UpdateCache", new Carpa.Collections.HashObject(), onSuccess, null);
		}
	
	}
}
