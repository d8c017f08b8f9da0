/*
 * Targets the PriceProtect PTypeDbmSetCopyService ajax path. SaveCopyData sends one object under
 * the key obj and returns its int result only through onSuccess.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PriceProtect.Proxy
{
    public class PTypeDbmSetCopyServiceProxy : PageServiceProxy
    {
        public PTypeDbmSetCopyServiceProxy()
            : base("CarpaServer/CarpaServer.PriceProtect.PTypeDbmSetCopyService.ajax")
        {
        }

        public void SaveCopyData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("SaveCopyData", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }

    }
}
