/*
 * Client-side wrapper for the auxiliary account detail input service at the ajax path in the base
 * constructor. GetFyearOrFperiod and IsSelfVerify each have a callback overload and an overload
 * that returns the result to the caller. GetCurrentPeroidDate has only the callback form. Each
 * call builds a HashObject keyed by argument name and passes it with the operation name to the
 * inherited Invoke.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class AuxiliaryAccountDetailedInputServiceProxy : PageServiceProxy
    {
        public AuxiliaryAccountDetailedInputServiceProxy()
        :base ("CarpaServer/CarpaServer.Account.AuxiliaryAccountDetailedInputService.ajax") 
        {
        }

        public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            IHashObject args = new HashObject(new string[] { "par" }, new object[] { par });
            Invoke<IHashObject>("GetFyearOrFperiod", args, onSuccess, null);
        }

        public IHashObject GetFyearOrFperiod(IHashObject par)
        {
            IHashObject args = new HashObject(new string[] { "par" }, new object[] { par });
            return Invoke<IHashObject>("GetFyearOrFperiod", args);
        }

        public void IsSelfVerify(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            IHashObject args = new HashObject(new string[] { "stypeid" }, new object[] { stypeid });
            Invoke<bool>("IsSelfVerify", args, onSuccess, null);
        }

        public bool IsSelfVerify(string stypeid)
        {
            IHashObject args = new HashObject(new string[] { "stypeid" }, new object[] { stypeid });
            return Invoke<bool>("IsSelfVerify", args);
        }

        /// <summary>
        /// This sends the same operation name and stypeid key as the month-processing proxy's
        /// GetCurrentPeroidDate, but to this service's path.
        /// </summary>
        public void GetCurrentPeroidDate(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            IHashObject args = new HashObject(new string[] { "stypeid" }, new object[] { stypeid });
            Invoke<IHashObject>("GetCurrentPeroidDate", args, onSuccess, null);
        }
    }
}
