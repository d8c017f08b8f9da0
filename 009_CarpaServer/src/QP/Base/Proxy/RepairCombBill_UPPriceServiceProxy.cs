/*
 * Proxy whose Save sends Param under the key "Param" and gets a String back from the service named
 * in the base constructor.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	/// <summary>
	/// 价格同步
	/// </summary>
	public class RepairCombBill_UPPriceServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 价格同步
		/// </summary>
		public RepairCombBill_UPPriceServiceProxy()
		:base("CarpaServer/CarpaServer.QP.Base.RepairCombBill_UPPriceService.ajax")
		{
		}
		
		
		public void Save(IHashObject Param,WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            Invoke<System.String>("Save",new HashObject(new String[]{"Param"},new Object[]{Param}),onSuccess,null);
        }
		
        /// <summary>
        /// Blocking counterpart of the handler overload above: it sends the same request and
        /// returns the String to the caller.
        /// </summary>
        public System.String Save(IHashObject Param)
        {
            return Invoke<System.String>("Save",new HashObject(new String[]{"Param"},new Object[]{Param}));
        }
	}
}
