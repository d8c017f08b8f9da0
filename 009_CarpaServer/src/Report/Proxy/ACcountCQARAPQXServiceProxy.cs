using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ACcountCQARAPQX page.
    /// </summary>
    public class ACcountCQARAPQXServiceProxy : PageServiceProxy
    {
        public ACcountCQARAPQXServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ACcountCQARAPQXService.ajax")
        {
        }

        public void ModifyUnWarnList(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModifyUnWarnList", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
