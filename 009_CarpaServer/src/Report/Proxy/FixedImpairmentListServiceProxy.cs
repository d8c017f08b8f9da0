using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedImpairmentList page.
    /// </summary>
    public class FixedImpairmentListServiceProxy : PageServiceProxy
    {
        public FixedImpairmentListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedImpairmentListService.ajax")
        {
        }

        public bool CheckFixedFixedImpairment(string fixedImpairmentID)
        {
            return base.Invoke<bool>("CheckFixedFixedImpairment", new Carpa.Collections.HashObject(new string[] { "fixedImpairmentID" }, new object[] { fixedImpairmentID }));
        }

        public void DelFixedImpairment(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DelFixedImpairment", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
