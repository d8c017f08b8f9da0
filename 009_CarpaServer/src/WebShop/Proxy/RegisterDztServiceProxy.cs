/*
 * Points the base page proxy at its .ajax address and offers EshopCompanyRegister in two forms
 * that send the same obj key. One hands the IHashObject result to onSuccess, and the other returns
 * it.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.WebShop.Proxy
{
    public class RegisterDztServiceProxy : PageServiceProxy
    {
        public RegisterDztServiceProxy()
            : base("CarpaServer/CarpaServer.WebShop.RegisterDztService.ajax")
        {
        }

        public void EshopCompanyRegister(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("EshopCompanyRegister", new HashObject(new string[] { "obj" }, obj), onSuccess, null);
        }

        public IHashObject EshopCompanyRegister(IHashObject obj)
        {
            return base.Invoke<IHashObject>("EshopCompanyRegister", new HashObject(new string[] { "obj" }, obj));
        }
    }
}
