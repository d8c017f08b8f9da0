/*
 * Proxy that hands its fixed ajax endpoint path to PageServiceProxy and exposes one remote Save
 * call.
 */
using Carpa.Collections;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
namespace CarpaServer.WdShop.Proxy
{
	public class WdExceptionOrderDealServiceProxy : PageServiceProxy
	{
        public WdExceptionOrderDealServiceProxy()
            : base("CarpaServer/CarpaServer.WdShop.WdExceptionOrderDealService.ajax")
        { 
        }
		public void Save(IHashObject obj,IList list,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Sends both arguments keyed "obj" and "list"; a bool result goes to onSuccess, with
			// null as the fourth argument.
			Invoke<bool>("Save",new HashObject(new string[]{"obj","list"},new object[]{obj,list}),onSuccess,null);
		}
    }
}
