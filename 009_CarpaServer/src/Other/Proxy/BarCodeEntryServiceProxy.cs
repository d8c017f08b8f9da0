using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BarCodeEntry page.
    /// </summary>
    public class BarCodeEntryServiceProxy : PageServiceProxy
    {
        public BarCodeEntryServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BarCodeEntryService.ajax")
        {
        }

        public void GetGoodsList(string barcode, string ktypeid, int ptypeType, int ptypeitem, int mentypeFlag, int arg5, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetGoodsList", new Carpa.Collections.HashObject(new string[] { "barcode", "ktypeid", "ptypeType", "ptypeitem", "mentypeFlag", "arg5" }, new object[] { barcode, ktypeid, ptypeType, ptypeitem, mentypeFlag, arg5 }), onSuccess);
        }
    }
}
