using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GroupPtypeList page.
    /// </summary>
    public class GroupPtypeListServiceProxy : PageServiceProxy
    {
        public GroupPtypeListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GroupPtypeListService.ajax")
        {
        }

        public Carpa.Collections.IHashObject ItemSaleDel(Carpa.Collections.IHashObject args)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("ItemSaleDel", new Carpa.Collections.HashObject(new string[] { "args" }, new object[] { args }));
        }

        public Carpa.Collections.IHashObject ItemSaleStop(Carpa.Collections.IHashObject args)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("ItemSaleStop", new Carpa.Collections.HashObject(new string[] { "args" }, new object[] { args }));
        }
    }
}
