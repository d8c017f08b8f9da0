/*
 * Proxy for the TrusteeshipModelService page service, with calls for virtual directories and
 * accounts, calls such as updateDogInfo and UnBindDog, and saves. Every method names the remote
 * call, pairs parameter names with values in a HashObject, and calls the inherited Invoke.
 * Callback forms pass the typed result to onSuccess. The returning overloads of
 * getVirtualDirectoryInfo, GetAccount, deleteVirtualDirectory and doSave hand Invoke's value
 * straight back. Calls with no arguments send an empty HashObject.
 */
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Tray.Proxy
{
    public class TrusteeshipModelServiceProxy : PageServiceProxy
    {
		public TrusteeshipModelServiceProxy () : base("CarpaServer/CarpaServer.Tray.TrusteeshipModelService.ajax")
		{
		}
			
        /// <summary>
        /// Takes no parameters, so the request carries an empty HashObject and the server's list
        /// comes back through onSuccess.
        /// </summary>
        public void getVirtualDirectoryInfo(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            string name = "getVirtualDirectoryInfo";

            Invoke<IList>(name, new HashObject(), delegate(IList result)
            {
                onSuccess((IList)result);
            }, null);
        }

        public IList getVirtualDirectoryInfo()
        {
            string name = "getVirtualDirectoryInfo";

            return Invoke<IList>(name, new HashObject());
        }

        /// <summary>
        /// The parameter name VirtualDirectory keeps its capital V in the names array, because the
        /// key sent is exactly that string.
        /// </summary>
        public void GetAccount(string VirtualDirectory, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            string name = "GetAccount";
            string[] paramsName = { "VirtualDirectory" };
            object[] paramsValue = { VirtualDirectory };

            Invoke<IList>(name, new HashObject(paramsName, paramsValue), delegate(IList result)
            {
                onSuccess((IList)result);
            }, null);
        }

        public IList GetAccount(string VirtualDirectory)
        {
            string name = "GetAccount";
            string[] paramsName = { "VirtualDirectory" };
            object[] paramsValue = { VirtualDirectory };

            return Invoke<IList>(name, new HashObject(paramsName, paramsValue));
        }

        /// <summary>
        /// deleteVirtualDirectory forwards par whole and returns an int; its callback and returning
        /// forms send the identical payload.
        /// </summary>
        public void deleteVirtualDirectory(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string name = "deleteVirtualDirectory";
            string[] paramsName = { "par" };
            object[] paramsValue = { par };

            Invoke<int>(name, new HashObject(paramsName, paramsValue), delegate(int result)
            {
                onSuccess((int)result);
            }, null);
        }

        public int deleteVirtualDirectory(IHashObject par)
        {
            string name = "deleteVirtualDirectory";
            string[] paramsName = { "par" };
            object[] paramsValue = { par };

            return Invoke<int>(name, new HashObject(paramsName, paramsValue));
        }

        /// <summary>
        /// doCleanUpVirtualDirectory takes no arguments and has only a callback form, so its int
        /// result can be read only inside onSuccess.
        /// </summary>
        public void doCleanUpVirtualDirectory(WebServiceSucceedEventHandler<int> onSuccess)
        {
            string name = "doCleanUpVirtualDirectory";

            Invoke<int>(name, new HashObject(), delegate(int result)
            {
                onSuccess((int)result);
            }, null);
        }

        public void updateDogInfo(string DogNo, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string name = "updateDogInfo";
            string[] paramsName = { "DogNo" };
            object[] paramsValue = { DogNo };

            Invoke<int>(name, new HashObject(paramsName, paramsValue), delegate(int result)
            {
                onSuccess((int)result);
            }, null);
        }

        /// <summary>
        /// Sends dNo and registerCode in that order and gets back a string, unlike updateDogInfo,
        /// which returns an int.
        /// </summary>
        public void UnBindDog(string dNo, string registerCode, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string name = "UnBindDog";
            string[] paramsName = { "dNo", "registerCode" };
            object[] paramsValue = { dNo, registerCode };

            Invoke<string>(name, new HashObject(paramsName, paramsValue), delegate(string result)
            {
                onSuccess((string)result);
            }, null);
        }

        /// <summary>
        /// doSave here returns an IHashObject, not the int or bool of same-named calls on other
        /// proxies, so code that handles its result must expect an IHashObject.
        /// </summary>
        public void doSave(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string name = "doSave";
            string[] paramsName = { "par" };
            object[] paramsValue = { par };

            Invoke<IHashObject>(name, new HashObject(paramsName, paramsValue), delegate(IHashObject result)
            {
                onSuccess((IHashObject)result);
            }, null);
        }

        public IHashObject doSave(IHashObject par)
        {
            string name = "doSave";
            string[] paramsName = { "par" };
            object[] paramsValue = { par };

            return Invoke<IHashObject>(name, new HashObject(paramsName, paramsValue));
        }

        /// <summary>
        /// Also takes the single par object, but returns a bool through onSuccess and has no
        /// returning form.
        /// </summary>
        public void doSaveDirectoryLinkAccount(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string name = "doSaveDirectoryLinkAccount";
            string[] paramsName = { "par" };
            object[] paramsValue = { par };

            Invoke<bool>(name, new HashObject(paramsName, paramsValue), delegate(bool result)
            {
                onSuccess((bool)result);
            }, null);
        }

    }
}
