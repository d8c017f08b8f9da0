using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the cash voucher type edit page (XJTypeEditAction) and of the base
    /// info tree's check before a type is modified.
    /// </summary>
    public class XJTypeEditServiceProxy : PageServiceProxy
    {
        public XJTypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Common.XJTypeEditService.ajax")
        {
        }

        /// <summary>Whether vouchers of the type have been used already.</summary>
        public bool IsXJtypeUsed(string typeid)
        {
            return Invoke<bool>("IsXJtypeUsed", new HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }

        /// <summary>Checks the type before it is saved (the server refuses with its message).</summary>
        public void CheckBaseInfo(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke("CheckBaseInfo", new HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess);
        }

        /// <summary>Creates the type; the reply carries the new type's id ("@rlttypeid").</summary>
        public void SaveXJJtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("SaveXJJtypeDataCreate", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>Saves the changes of the type.</summary>
        public void SaveXJJtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveXJJtypeDataModify", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
