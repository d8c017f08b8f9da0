/*
 * Proxy bound to the card-type selection service path, with no operations of its own.
 */
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy {
	/// <summary>
	/// 会员种类选择 ChooseCardTypeService WEB服务代理
	/// </summary>
	public class ChooseCardTypeServiceProxy : Carpa.Net.PageServiceProxy {
		
		public ChooseCardTypeServiceProxy() : base("CarpaServer/CarpaServer.Nvip.ChooseCardTypeService.ajax") {
		}
	}
}
