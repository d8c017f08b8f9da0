using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedChangeList page.
    /// </summary>
    public class FixedChangeListServiceProxy : PageServiceProxy
    {
        public FixedChangeListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedChangeListService.ajax")
        {
        }

        /// <summary>
        /// Whether the change of the fixed asset exists.
        /// </summary>
        public bool CheckFixedChange(string fixedChangeId)
        {
            return Invoke<bool>("CheckFixedChange", new[] { "fixedChangeId" }, new object[] { fixedChangeId });
        }

        /// <summary>
        /// Deletes the change; "result" is 0 when done.
        /// </summary>
        public void DelFixedChange(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DelFixedChange", new[] { "param" }, new object[] { param }, onSuccess);
        }
    }
}
