/*
 * Proxy bound to the POS selector service path; it adds no operations beyond the base class.
 */
using Carpa.Collections;

namespace CarpaServer.Common.Proxy {
	/// <summary>
	/// POS用户选择界面 PosSelectorService WEB服务代理
	/// </summary>
	public class PosSelectorServiceProxy : Carpa.Net.PageServiceProxy {
		
		public PosSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.PosSelectorService.ajax") {
		}
	}
}
