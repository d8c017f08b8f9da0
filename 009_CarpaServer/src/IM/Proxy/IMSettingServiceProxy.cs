/*
 * Proxy for two calls on one service path: Save sends a data hash and types its answer as bool,
 * while testIp sends an empty HashObject and expects a string.
 */
using Carpa.Collections;


namespace CarpaServer.IM.Proxy
{
    public class IMSettingServiceProxy : Carpa.Net.PageServiceProxy
    {
        public IMSettingServiceProxy()
            : base("CarpaServer/CarpaServer.IM.IMSettingService.ajax")
        {
        }

        public void Save(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void testIp(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke<string>("testIp", new HashObject(), onSuccess);
        }
    }
}
