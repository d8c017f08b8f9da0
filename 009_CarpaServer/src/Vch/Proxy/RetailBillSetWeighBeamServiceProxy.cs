/*
 * Proxy to the RetailBillSetWeighBeamService endpoint; SaveConfig nests the weighBeam IHashObject
 * under one key and passes the int result to a callback, with no blocking overload.
 */
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class RetailBillSetWeighBeamServiceProxy : Carpa.Net.PageServiceProxy
    {
        public RetailBillSetWeighBeamServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.RetailBillSetWeighBeamService.ajax")
        {
        }

        public void SaveConfig(Carpa.Collections.IHashObject weighBeam, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("SaveConfig", new Carpa.Collections.HashObject(new string[] { "weighBeam" }, new object[] { weighBeam }), onSuccess, null);
        }
    }
}
