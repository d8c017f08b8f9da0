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

        /// <summary>
        /// Changes the warning of a receivable/payable (param: method, id, type, typeid, mode,
        /// todate); onSuccess gets the stored procedure's result, 0 when it succeeded.
        /// </summary>
        public void ModifyUnWarnList(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("ModifyUnWarnList", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
