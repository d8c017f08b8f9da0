/*
 * Reaches the sale plan selector service, offering GetSalePlanIDentity with a success callback or
 * as a call that returns the result, both sending pageparams under the same key.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	///<summary>
	///class SalePlanSelectorServiceProxy
	///零售促销服务代理
	///</summary>
	public class SalePlanSelectorServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public SalePlanSelectorServiceProxy(): base("CarpaServer/CarpaServer.Common.SalePlanSelectorService.ajax"){}
	
		///<summary>
		///根据负荷拿到促销方案所对应的规则和应用范围值
		///</summary>
		///<param name="pageparams">查询促销方案的相关信息</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void GetSalePlanIDentity(Carpa.Collections.IHashObject pageparams, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// The caller's pageparams object becomes the only entry, under the key "pageparams",
			// and the reply is handed to onSuccess.
			base.Invoke<Carpa.Collections.IHashObject>("GetSalePlanIDentity", new Carpa.Collections.HashObject(new string[1]{"pageparams"}, new object[1]{pageparams}), onSuccess, null);
		}
	
		///<summary>
		///根据负荷拿到促销方案所对应的规则和应用范围值
		///</summary>
		///<param name="pageparams">查询促销方案的相关信息</param>
		public Carpa.Collections.IHashObject GetSalePlanIDentity(Carpa.Collections.IHashObject pageparams)
		{
			// Builds the same one-entry argument set as the callback overload, but returns the
			// IHashObject directly.
			return base.Invoke<Carpa.Collections.IHashObject>("GetSalePlanIDentity", new Carpa.Collections.HashObject(new string[1]{"pageparams"}, new object[1]{pageparams}));
		}
	
	}
}
