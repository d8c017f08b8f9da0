/*
 * Wraps the AuxiliaryAccountInputService ajax endpoint with typed calls, each packing its
 * arguments into a name-keyed HashObject for the inherited Invoke. GetFyearOrFperiod and
 * IsSelfVerify each come in a callback form and a blocking form that returns the result.
 * GetCurrentPeroidDate has only the callback form, so its map result is available only
 * asynchronously.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Account.Proxy
{
    public class AuxiliaryAccountInputServiceProxy : PageServiceProxy
    {
        public AuxiliaryAccountInputServiceProxy( ) : base("CarpaServer/CarpaServer.Account.AuxiliaryAccountInputService.ajax")
        {
        }
        public void GetFyearOrFperiod( IHashObject par,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("GetFyearOrFperiod",new HashObject(new string[] { "par" },new object[] { par}),onSuccess);
        }
        public IHashObject GetFyearOrFperiod( IHashObject par )
        {
            return Invoke<IHashObject>("GetFyearOrFperiod",new HashObject(new string[] { "par" },new object[] { par}));
        }
        public void IsSelfVerify( string stypeid,WebServiceSucceedEventHandler<bool> onSuccess )
        {
            Invoke("IsSelfVerify",new HashObject(new string[] { "stypeid" },new object[] { stypeid}),onSuccess);
        }
        public bool IsSelfVerify( string stypeid )
        {
            return Invoke<bool>("IsSelfVerify",new HashObject(new string[] { "stypeid" },new object[] { stypeid}));
        }
        public void GetCurrentPeroidDate( string stypeid,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            // The operation is identified only by this string literal, so renaming the C# method
            // does not change what is requested.
            Invoke("GetCurrentPeroidDate",new HashObject(new string[] { "stypeid" },new object[] { stypeid}),onSuccess);
        }
    }
}
