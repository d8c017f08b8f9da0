using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the contact input (Crm/LinkManagerInput).
    /// </summary>
    public class LinkManagerInputServiceProxy : PageServiceProxy
    {
        public LinkManagerInputServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.LinkManagerInputService.ajax")
        {
        }

        /// <summary>
        /// The contact that param names.
        /// </summary>
        public IHashObject GetLinkManagerData(IHashObject param)
        {
            return Invoke<IHashObject>("GetLinkManagerData", new[] { "param" }, new object[] { param });
        }

        /// <summary>
        /// Whether the customer exists.
        /// </summary>
        public bool CheckClientIsExist(string clientId)
        {
            return Invoke<bool>("CheckClientIsExist", new[] { "clientId" }, new object[] { clientId });
        }

        /// <summary>
        /// Whether the record that data names exists already.
        /// </summary>
        public bool CheckBaseExist(IHashObject data)
        {
            return Invoke<bool>("CheckBaseExist", new[] { "data" }, new object[] { data });
        }

        /// <summary>
        /// The customer of that code or name.
        /// </summary>
        public void GetGuest(string guest, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetGuest", new[] { "guest" }, new object[] { guest }, onSuccess);
        }

        /// <summary>
        /// Saves the contact; -3 when another contact has its code.
        /// </summary>
        public int SaveData(IHashObject data)
        {
            return Invoke<int>("SaveData", new[] { "data" }, new object[] { data });
        }
    }
}
