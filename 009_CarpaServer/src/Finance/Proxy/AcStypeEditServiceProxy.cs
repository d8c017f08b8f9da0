using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's AcStypeEdit page.
    /// </summary>
    public class AcStypeEditServiceProxy : PageServiceProxy
    {
        public AcStypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.AcStypeEditService.ajax")
        {
        }

        /// <summary>
        /// Checks the type before it is saved.
        /// </summary>
        public void CheckBaseInfo(string typeid, WebServiceSucceedEventHandler<object> onSuccess)
        {
            Invoke<object>("CheckBaseInfo", new[] { "typeid" }, new object[] { typeid }, onSuccess);
        }

        /// <summary>
        /// Adds the type; "@rlttypeid" is the new id.
        /// </summary>
        public void SaveStypeDataCreate(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("SaveStypeDataCreate", new[] { "data" }, new object[] { data }, onSuccess);
        }

        /// <summary>
        /// Saves the changed type.
        /// </summary>
        public void SaveStypeDataModify(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveStypeDataModify", new[] { "data" }, new object[] { data }, onSuccess);
        }
    }
}
