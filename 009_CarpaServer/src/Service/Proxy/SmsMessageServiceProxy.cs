/*
 * Points the base page proxy at its .ajax address and offers Save twice: one form passes the int
 * result to onSuccess and the other returns it, and both send the same single data key.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Service.Proxy
{
    public class SmsMessageServiceProxy : PageServiceProxy
    {
        public SmsMessageServiceProxy()
            : base("CarpaServer/CarpaServer.Service.SmsMessageService.ajax")
        {
        }

        public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("Save", new HashObject(new string[] { "data" }, data), onSuccess, null);
        }

        public int Save(IHashObject data)
        {
            return base.Invoke<int>("Save", new HashObject(new string[] { "data" }, data));
        }
    }
}
