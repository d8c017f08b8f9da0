/*
 * Proxy for the AreaLineService endpoint with one handler-only Delete call. It sends the obj
 * record and a pagerId string under the keys "obj" and "pagerId" and reports a bool.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AreaLineServiceProxy : Carpa.Net.PageServiceProxy
    {
		public AreaLineServiceProxy() : base("CarpaServer/CarpaServer.Base.AreaLineService.ajax") { }
		
        /// <summary>
		/// 删除
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="pagerId"></param>
		/// <param name="onSuccess"></param>
		public void Delete(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("Delete",new HashObject( new string[]{ "obj","pagerId" }, new object[]{ obj, pagerId }), onSuccess, null);
		}
    }
}
