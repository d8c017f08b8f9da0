using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	///<summary>
	///class PtypeCategoryEditServiceProxy
	///货品类别编辑代理
	///</summary>
	public class PtypeCategoryEditServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public PtypeCategoryEditServiceProxy(): base("CarpaServer/CarpaServer.Base.PtypeCategoryEditService.ajax"){}
	
		///<summary>
		///根据parid,查找货品类型的fullname
		///</summary>
		///<param name="parid">parid</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void GetFullNameByParid(string parid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// parid is sent as a string, not a number, under the key "parid"; the server receives
			// whatever string the caller passes.
			base.Invoke<string>("GetFullNameByParid", new Carpa.Collections.HashObject(new string[1]{"parid"}, new object[1]{parid}), onSuccess, null);
		}
	
		///<summary>
		///根据parid,查找货品类型的fullname
		///</summary>
		///<param name="parid">parid</param>
		public string GetFullNameByParid(string parid)
		{
			// Returns the server's string directly; same request as the async overload.
			return base.Invoke<string>("GetFullNameByParid", new Carpa.Collections.HashObject(new string[1]{"parid"}, new object[1]{parid}));
		}
	
		///<summary>
		///保存
		///</summary>
		///<param name="data">数据</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void doSave(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			// This uses the untyped Invoke with a non-generic handler, so no result value reaches
			// the caller. onSuccess only signals completion.
			base.Invoke("doSave", new Carpa.Collections.HashObject(new string[1]{"data"}, new object[1]{data}), onSuccess, null);
		}
	
	}
}
