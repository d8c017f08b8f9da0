using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's FranchiserPtype page.
    /// </summary>
    public class FranchiserPtypeServiceProxy : PageServiceProxy
    {
        public FranchiserPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.FranchiserPtypeService.ajax")
        {
        }

        public void IsSonNuber(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsSonNuber", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess);
        }

        public void SetFranchiserPtypeRight(Carpa.Collections.IHashObject obj4, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SetFranchiserPtypeRight", new Carpa.Collections.HashObject(new string[] { "obj4" }, new object[] { obj4 }), onSuccess);
        }

        public void SetFranchiserPtypeRight(Carpa.Collections.IHashObject paras)
        {
            base.Invoke("SetFranchiserPtypeRight", new Carpa.Collections.HashObject(new string[] { "paras" }, new object[] { paras }));
        }
    }
}
