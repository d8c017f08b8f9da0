using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BrowsMergeVch page.
    /// </summary>
    public class BrowsMergeVchServiceProxy : PageServiceProxy
    {
        public BrowsMergeVchServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BrowsMergeVchService.ajax")
        {
        }

        public void DeleteAllDraft(Carpa.Collections.IHashObject pageParams)
        {
            base.Invoke("DeleteAllDraft", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public int UpdateDlyndx(Carpa.Collections.IHashObject para)
        {
            return base.Invoke<int>("UpdateDlyndx", new Carpa.Collections.HashObject(new string[] { "para" }, new object[] { para }));
        }

        public System.Collections.IList UpdateMergeRetailNumber(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<System.Collections.IList>("UpdateMergeRetailNumber", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }
    }
}
