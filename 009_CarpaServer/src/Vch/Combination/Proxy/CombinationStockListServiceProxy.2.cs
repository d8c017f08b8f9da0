/*
 * Binds a PageServiceProxy to the combination stock list service address. Despite its wider
 * imports, it defines no calls.
 */
namespace CarpaServer.Vch.Combination.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Data;	
	using Carpa.Net;
	using Galbenia.Web.Script.Serialization;

	public class CombinationStockListServiceProxy : PageServiceProxy {
		public CombinationStockListServiceProxy() : base("CarpaServer/CarpaServer.Vch.Combination.CombinationStockListService.ajax") {
		}
	}
}
