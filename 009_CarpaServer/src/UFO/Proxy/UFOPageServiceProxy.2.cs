/*
 * Forwards two calls to the UFO page service endpoint, packing their arguments into a HashObject
 * keyed by parameter name; results go to the caller's onSuccess handler.
 */
namespace CarpaServer.UFO.Proxy
{
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class UFOPageServiceProxy : PageServiceProxy
    {
        public UFOPageServiceProxy()
            : base("CarpaServer/CarpaServer.UFO.UFOPageService.ajax")
        {
        }

        public void SetParameters(IHashObject param, WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("SetParameters", new HashObject(new string[] { "param" }, param), onSuccess);
        }

        public void GetOpenFileData(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The call takes no arguments, so an empty HashObject is sent.
            this.Invoke<IHashObject>("GetOpenFileData", new HashObject(), onSuccess);
        }
    }
}
