using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AccountCQARAP page.
    /// </summary>
    public class AccountCQARAPServiceProxy : PageServiceProxy
    {
        public AccountCQARAPServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AccountCQARAPService.ajax")
        {
        }

        public void ModifyUnWarnList(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModifyUnWarnList", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
