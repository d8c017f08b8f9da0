/*
 * Proxy for the AssistCheckItemsDetailEditService endpoint with one handler-only call, DoSave,
 * which sends item under the key "item" and reports a bool.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AssistCheckItemsDetailEditServiceProxy : Carpa.Net.PageServiceProxy
    {
		public AssistCheckItemsDetailEditServiceProxy() : base("CarpaServer/CarpaServer.Base.AssistCheckItemsDetailEditService.ajax") { }
		
        public void DoSave(IHashObject item, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("DoSave",new HashObject( new string[]{ "item" }, new object[]{ item }), onSuccess, null);
		}
    }
}
