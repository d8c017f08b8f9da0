/*
 * Wraps the ChangeUnits operation of the PmPriceInfoModifyService ajax endpoint. It takes a
 * page-parameter map under the key "PageParams" and yields a list, either through a callback or
 * returned directly by the blocking overload.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.PriceInfo.Proxy
{
    public class PmPriceInfoModifyServiceProxy : PageServiceProxy
    {
        public PmPriceInfoModifyServiceProxy( ) : base("CarpaServer/CarpaServer.PriceInfo.PmPriceInfoModifyService.ajax")
        {
        }
        public void ChangeUnits( IHashObject PageParams,WebServiceSucceedEventHandler<IList> onSuccess )
        {
            Invoke("ChangeUnits",new HashObject(new string[] { "PageParams" },new object[] { PageParams}),onSuccess);
        }
        public IList ChangeUnits( IHashObject PageParams )
        {
            return Invoke<IList>("ChangeUnits",new HashObject(new string[] { "PageParams" },new object[] { PageParams}));
        }
    }
}
