using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's CashRunXMEdit page.
    /// </summary>
    public class CashRunXMEditServiceProxy : PageServiceProxy
    {
        public CashRunXMEditServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.CashRunXMEditService.ajax")
        {
        }

        /// <summary>
        /// Checks the type before it is saved.
        /// </summary>
        public void CheckBaseInfo(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckBaseInfo", new[] { "typeid" }, new object[] { typeid }, onSuccess);
        }

        /// <summary>
        /// Adds the type; "@rlttypeid" is the new id.
        /// </summary>
        public void SaveCtypeDataCreate(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("SaveCtypeDataCreate", new[] { "data" }, new object[] { data }, onSuccess);
        }

        /// <summary>
        /// Saves the changed type.
        /// </summary>
        public void SaveCtypeDataModify(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveCtypeDataModify", new[] { "data" }, new object[] { data }, onSuccess);
        }
    }
}
