/*
 * Client proxy whose ModifyBrand call sends one data entry through the untyped Invoke, so
 * onSuccess is the non-generic handler with no typed reply.
 */
namespace CarpaServer.Test.DIYsys.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class DiySysBgModifyBrandServiceProxy : PageServiceProxy
    {

        public DiySysBgModifyBrandServiceProxy()
            : base("CarpaServer/CarpaServer.Test.DIYsys.DiySysBgModifyBrandService.ajax")
        {
        }
        
        public void ModifyBrand( IHashObject data ,WebServiceSucceedEventHandler onSuccess )
        {
            this.Invoke("ModifyBrand", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
