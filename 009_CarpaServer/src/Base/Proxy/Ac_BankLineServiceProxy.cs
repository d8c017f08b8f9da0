using Carpa;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 功能：银行交易 的 服务器端代理类。
	/// 项目：资产管理系统
	/// 模块：资产单据
	/// </summary>
	public class Ac_BankLineServiceProxy : Carpa.Net.PageServiceProxy
	{	
		/// <summary>
		/// 构造。
		/// </summary>
		public Ac_BankLineServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_BankLineService.ajax")
		{
		}	
		
		/// <summary>
		/// 扩展功能：修改资产分录 的 保存服务。
		/// </summary>
		public void DoUpdate(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{ 
			// The key "data" must match the server method's parameter name; the record is sent as
			// given, null included.
			IHashObject parms = new HashObject();	
			parms.Add("data", data);
			
			// Passes null as the last argument, so only success is reported to the caller.
			this.Invoke("DoUpdate", parms, onSuccess, null);
		}
	}
}
