using Carpa.Net;

namespace CarpaServer.Other.SelveLio.Proxy
{
    /// <summary>
    /// The page service of the client's OnRBind page.
    /// </summary>
    public class OnRBindServiceProxy : PageServiceProxy
    {
        public OnRBindServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelveLio.OnRBindService.ajax")
        {
        }

        public Carpa.Collections.IHashObject bind(Carpa.Collections.IHashObject paramss)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("bind", new Carpa.Collections.HashObject(new string[] { "paramss" }, new object[] { paramss }));
        }

        public int ErpCheckerpdataProc(string arg0)
        {
            return base.Invoke<int>("ErpCheckerpdataProc", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public bool GetSQLVersion()
        {
            return base.Invoke<bool>("GetSQLVersion", new Carpa.Collections.HashObject());
        }
    }
}
