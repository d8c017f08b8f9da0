using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's store registration form (frmRegister): a store's
    /// (mentype, menid) details are checked and saved through it.
    /// </summary>
    public class frmRegisterServiceProxy : PageServiceProxy
    {
        public frmRegisterServiceProxy()
            : base("CarpaServer/CarpaServer.frmRegisterService.ajax")
        {
        }

        /// <summary>
        /// The price columns the user (userID) may see.
        /// </summary>
        public IList GetUserPriceLimitData(string userID)
        {
            return Invoke<IList>("GetUserPriceLimitData", new HashObject(new string[] { "userID" }, new object[] { userID }));
        }

        /// <summary>
        /// Checks or saves the store details in param ("cwork": 4 check, 2 new, 5 edit);
        /// onSuccess gets the outcome ("result", "@retmsg", "@retmenid").
        /// </summary>
        public void EditMenDInfo(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("EditMenDInfo", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
