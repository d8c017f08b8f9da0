/*
 * Proxies for three page services under the root CarpaServer namespace: one path-only class, one
 * that saves and reloads price-rule priority data, and one for the SystemLockPageV1 service. Each
 * method names its remote call, pairs parameter names with values in a HashObject, and calls the
 * inherited Invoke, handing the typed result to onSuccess. Calls with no parameters pass an empty
 * HashObject, and GetCustomConfigUser also has a form that returns its bool directly.
 */
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// Path-only proxy; it adds no calls to the PageServiceProxy base.
    /// </summary>
    public class PriceRulePriorityStypeInputServiceProxy : PageServiceProxy
    {
		public PriceRulePriorityStypeInputServiceProxy () : base("CarpaServer/CarpaServer.PriceRulePriorityStypeInputService.ajax")
		{
		}
			
    }

    public class PriceRulePrioritySetServiceProxy : PageServiceProxy
    {
		public PriceRulePrioritySetServiceProxy () : base("CarpaServer/CarpaServer.PriceRulePrioritySetService.ajax")
		{
		}
			
        /// <summary>
        /// The whole datasource list is sent in one call next to stypeid, and onSuccess receives
        /// the int the server returns.
        /// </summary>
        public void doSave(IList datasource, string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string name = "doSave";
            string[] paramsName = { "datasource", "stypeid" };
            object[] paramsValue = { datasource, stypeid };

            Invoke<int>(name, new HashObject(paramsName, paramsValue), delegate(int result)
            {
                onSuccess((int)result);
            }, null);
        }

        /// <summary>
        /// Refrush forwards the page parameters object as given and returns the server's list
        /// through onSuccess.
        /// </summary>
        public void Refrush(IHashObject pageparams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            string name = "Refrush";
            string[] paramsName = { "pageparams" };
            object[] paramsValue = { pageparams };

            Invoke<IList>(name, new HashObject(paramsName, paramsValue), delegate(IList result)
            {
                onSuccess((IList)result);
            }, null);
        }

    }

    public class SystemLockPageV1ServiceProxy : PageServiceProxy
    {
		public SystemLockPageV1ServiceProxy () : base("CarpaServer/CarpaServer.SystemLockPageV1Service.ajax")
		{
		}
			
        public void UpdateLockScreenTime(object time, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string name = "UpdateLockScreenTime";
            string[] paramsName = { "time" };
            object[] paramsValue = { time };

            Invoke<bool>(name, new HashObject(paramsName, paramsValue), delegate(bool result)
            {
                onSuccess((bool)result);
            }, null);
        }

        /// <summary>
        /// pwd goes into the HashObject exactly as passed, and the reply comes back as an
        /// IHashObject rather than a plain flag.
        /// </summary>
        public void UserLogin(string pwd, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string name = "UserLogin";
            string[] paramsName = { "pwd" };
            object[] paramsValue = { pwd };

            Invoke<IHashObject>(name, new HashObject(paramsName, paramsValue), delegate(IHashObject result)
            {
                onSuccess((IHashObject)result);
            }, null);
        }

        public void GetCustomConfigUser(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string name = "GetCustomConfigUser";

            Invoke<bool>(name, new HashObject(), delegate(bool result)
            {
                onSuccess((bool)result);
            }, null);
        }

        public bool GetCustomConfigUser()
        {
            string name = "GetCustomConfigUser";

            return Invoke<bool>(name, new HashObject());
        }

        /// <summary>
        /// Logout uses the non-generic Invoke with an empty HashObject, so onSuccess is called with
        /// no value.
        /// </summary>
        public void Logout(WebServiceSucceedEventHandler onSuccess)
        {
            string name = "Logout";

            Invoke(name, new HashObject(), delegate()
            {
                onSuccess();
            }, null);
        }

    }
}
