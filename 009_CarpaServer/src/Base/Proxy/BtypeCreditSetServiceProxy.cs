/*
 * Client-side proxy with one call, Save, which sends a data hash to the service path given to the
 * base constructor and types the answer as an int.
 */
using Carpa.Collections;


namespace CarpaServer.Base.Proxy
{
    public class BtypeCreditSetServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BtypeCreditSetServiceProxy()
            : base("CarpaServer/CarpaServer.Base.BtypeCreditSetService.ajax")
        {
        }

        public void Save(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
