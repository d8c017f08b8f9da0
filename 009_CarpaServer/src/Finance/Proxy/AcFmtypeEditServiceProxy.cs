using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's AcFmtypeEdit page.
    /// </summary>
    public class AcFmtypeEditServiceProxy : PageServiceProxy
    {
        public AcFmtypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.AcFmtypeEditService.ajax")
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
        public void SaveFmtypeDataCreate(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("SaveFmtypeDataCreate", new[] { "data" }, new object[] { data }, onSuccess);
        }

        /// <summary>
        /// Saves the changed type.
        /// </summary>
        public void SaveFmtypeDataModify(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveFmtypeDataModify", new[] { "data" }, new object[] { data }, onSuccess);
        }
    }
}
