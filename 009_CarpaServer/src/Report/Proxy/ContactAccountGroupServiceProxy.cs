using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ContactAccountGroup page.
    /// </summary>
    public class ContactAccountGroupServiceProxy : PageServiceProxy
    {
        public ContactAccountGroupServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ContactAccountGroupService.ajax")
        {
        }

        /// <summary>
        /// Puts the bill's lines into group "groupid" (type 0) or takes them out (type 1).
        /// </summary>
        public void SetGroup(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SetGroup", new[] { "param" }, new object[] { param }, onSuccess);
        }
    }
}
