/*
 * Binds a PageServiceProxy to the SMS template search service address and adds no calls of its
 * own.
 */
namespace CarpaServer.Service.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class SearchSmsTemplateInfoServiceProxy : PageServiceProxy {
		public SearchSmsTemplateInfoServiceProxy() : base("CarpaServer/CarpaServer.Service.SearchSmsTemplateInfoService.ajax") {
		}
	}
}
