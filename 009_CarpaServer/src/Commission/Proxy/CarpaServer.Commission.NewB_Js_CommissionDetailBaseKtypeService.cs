namespace CarpaServer.Commission.Proxy
{
	using System.Web.Services;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Enum.Collections;
	using Carpa.Net;
	using Carpa.Util;
	using Galbenia.Web;
	
	using CarpaServer.Commission;

	/// <summary>
	/// 客户类型设置（计算提成）
	/// </summary>
	public class NewB_Js_CommissionDetailBaseKtypeServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 客户类型设置（计算提成）
		/// </summary>
		public NewB_Js_CommissionDetailBaseKtypeServiceProxy() : base("CarpaServer/CarpaServer.Commission.NewB_Js_CommissionDetailBaseKtypeService.ajax") {		
		}
				
	}
}
