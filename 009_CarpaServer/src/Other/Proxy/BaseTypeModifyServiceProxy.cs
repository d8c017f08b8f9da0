using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BaseTypeModify page.
    /// </summary>
    public class BaseTypeModifyServiceProxy : PageServiceProxy
    {
        public BaseTypeModifyServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BaseTypeModifyService.ajax")
        {
        }

        public System.Collections.IList Rfieldconfig(Carpa.Collections.IHashObject aHashObject)
        {
            return base.Invoke<System.Collections.IList>("Rfieldconfig", new Carpa.Collections.HashObject(new string[] { "aHashObject" }, new object[] { aHashObject }));
        }

        public void Wfieldconfig(Carpa.Collections.IHashObject fieldConfigObj)
        {
            base.Invoke("Wfieldconfig", new Carpa.Collections.HashObject(new string[] { "fieldConfigObj" }, new object[] { fieldConfigObj }));
        }
    }
}
