/*
 * Forwards assist check item edit requests to one page service address, each method naming a
 * remote operation and passing its arguments to the inherited Invoke.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	///<summary>
	///class AssistCheckItemsEditServiceProxy
	///核算项目编辑代理
	///</summary>
	public class AssistCheckItemsEditServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public AssistCheckItemsEditServiceProxy(): base("CarpaServer/CarpaServer.Base.AssistCheckItemsEditService.ajax"){}
	
		///<summary>
		///根据对应的系统动态抓取属性
		///</summary>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void GetUserCode(WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// No arguments are needed, so an empty HashObject is sent, and the result is handed to
			// onSuccess.
			base.Invoke<Carpa.Collections.IHashObject>("GetUserCode", new Carpa.Collections.HashObject(), onSuccess, null);
		}
	
		///<summary>
		///根据对应的系统动态抓取属性
		///</summary>
		public Carpa.Collections.IHashObject GetUserCode()
		{
			// Sends the same request as the callback overload, but returns the IHashObject to the
			// caller.
			return base.Invoke<Carpa.Collections.IHashObject>("GetUserCode", new Carpa.Collections.HashObject());
		}
	
		///<summary>
		///保存类别
		///</summary>
		///<param name="data">数据</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void Save(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Keys and values pair by position, so "data" must stay first in both arrays.
			base.Invoke<bool>("Save", new Carpa.Collections.HashObject(new string[1]{"data"}, new object[1]{data}), onSuccess, null);
		}
	
	}
}
