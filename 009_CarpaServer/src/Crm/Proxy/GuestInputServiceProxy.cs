using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the customer input (Crm/GuestInput).
    /// </summary>
    public class GuestInputServiceProxy : PageServiceProxy
    {
        public GuestInputServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.GuestInputService.ajax")
        {
        }

        /// <summary>
        /// The customer that param names.
        /// </summary>
        public IHashObject GetGuestData(IHashObject param)
        {
            return Invoke<IHashObject>("GetGuestData", new[] { "param" }, new object[] { param });
        }

        /// <summary>
        /// The contacts of the customer.
        /// </summary>
        public IHashObjectList GetLinkManager(int clientId)
        {
            return Invoke<IHashObjectList>("GetLinkManager", new[] { "clientId" }, new object[] { clientId });
        }

        /// <summary>
        /// Whether a unit (btype) exists to link customers to.
        /// </summary>
        public bool CheckBTypeExist()
        {
            return Invoke<bool>("CheckBTypeExist", new string[0], new object[0]);
        }

        /// <summary>
        /// Whether the operator may add a record of the base type under the parent.
        /// </summary>
        public void CheckAddRight(string baseType, string parentId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckAddRight", new[] { "baseType", "parentId" }, new object[] { baseType, parentId }, onSuccess);
        }

        /// <summary>
        /// Saves the customer; its id, or a negative code when refused.
        /// </summary>
        public int SaveData(IHashObject data)
        {
            return Invoke<int>("SaveData", new[] { "data" }, new object[] { data });
        }

        /// <summary>
        /// Whether the record that data names exists already.
        /// </summary>
        public bool CheckBaseExist(IHashObject data)
        {
            return Invoke<bool>("CheckBaseExist", new[] { "data" }, new object[] { data });
        }

        /// <summary>
        /// The customer type of that name.
        /// </summary>
        public void GetClientType(string name, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetClientType", new[] { "name" }, new object[] { name }, onSuccess);
        }

        /// <summary>
        /// Deletes the contacts.
        /// </summary>
        public void DeleteLinkManager(string linkIds)
        {
            Invoke<object>("DeleteLinkManager", new[] { "linkIds" }, new object[] { linkIds });
        }

        /// <summary>
        /// Saves the customer's contacts.
        /// </summary>
        public void SaveLinkManager(IHashObject data)
        {
            Invoke<object>("SaveLinkManager", new[] { "data" }, new object[] { data });
        }
    }
}
