using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GetBasicInformation page.
    /// </summary>
    public class GetBasicInformationProxy : PageServiceProxy
    {
        public GetBasicInformationProxy()
            : base("CarpaServer/CarpaServer.Other.GetBasicInformation.ajax")
        {
        }

        public bool CheckAtypeClass(string arg0)
        {
            return base.Invoke<bool>("CheckAtypeClass", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public bool CheckAtypeDelete(string arg0)
        {
            return base.Invoke<bool>("CheckAtypeDelete", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public bool CheckBaseDelete(string arg0, string sltype)
        {
            return base.Invoke<bool>("CheckBaseDelete", new Carpa.Collections.HashObject(new string[] { "arg0", "sltype" }, new object[] { arg0, sltype }));
        }

        public bool CheckBaseClass(string mode, string dtypeid)
        {
            return base.Invoke<bool>("CheckBaseClass", new Carpa.Collections.HashObject(new string[] { "mode", "dtypeid" }, new object[] { mode, dtypeid }));
        }
    }
}
