/*
 * Proxy for the price-info service. SavePTypeInfo sends one field map under the key obj and
 * reports an int result through onSuccess. UpdateCache runs a no-argument remote operation, either
 * with a completion callback or as a blocking call.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceInfo.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.PriceInfo.PmPriceInfoService.ajax
    /// </summary>
    public class PmPriceInfoServiceProxy : PageServiceProxy {
        public PmPriceInfoServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PmPriceInfoService.ajax") { }
        
		/// <summary>
        /// code,name,clss,shortname,spell,p1name,p1wastrate,sh_unit,py_unit,zk_unit,unit_ratio,wholesaleprice,zhgajia,cbj_fixed,zh_fixedpr,last_pihao 
        /// </summary>
        /// <param name="obj"></param>
		public void SavePTypeInfo(IHashObject obj,WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("SavePTypeInfo", new HashObject(new []{"obj"},new object[]{obj}) , onSuccess, null);
		}
		
		/// <summary>
		/// Uses the non-generic Invoke and handler, so the caller gets no typed result, only a
		/// completion callback.
		/// </summary>
		public void UpdateCache(WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("UpdateCache", new HashObject() , onSuccess, null);
		}
		public void UpdateCache() {
			this.Invoke("UpdateCache", new HashObject());
		}
    }
}
