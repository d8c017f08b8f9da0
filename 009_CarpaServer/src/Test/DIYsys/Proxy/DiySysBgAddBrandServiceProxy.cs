/*
 * Client proxy for the Test.DIYsys DiySysBgAddBrandService ajax endpoint; AddBrand sends data
 * under the key "data" and signals completion to an untyped onSuccess that receives no result.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Test.DIYsys.Proxy
{
	public class DiySysBgAddBrandServiceProxy : PageServiceProxy
	{
		public DiySysBgAddBrandServiceProxy() : base("CarpaServer/CarpaServer.Test.DIYsys.DiySysBgAddBrandService.ajax") { }

		public void AddBrand(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("AddBrand",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data }),onSuccess,null);
		}
	} // End of class DiySysBgAddBrandServiceProxy
} // End of namespace CarpaServer.Test.DIYsys.Proxy
