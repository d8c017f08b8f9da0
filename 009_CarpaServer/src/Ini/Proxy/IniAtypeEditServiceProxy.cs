/*
 * Wraps IniAtypeEditService with a single Save call. Save sends the given IHashObject under the
 * key "data" and reports a bool result to the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Ini.Proxy
{
    public class IniAtypeEditServiceProxy : PageServiceProxy
    {
        public IniAtypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Ini.IniAtypeEditService.ajax")
        {
        }

        public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("Save", 
                              new HashObject("data" , data), 
                              onSuccess, 
                              null);
        }



    }
}
