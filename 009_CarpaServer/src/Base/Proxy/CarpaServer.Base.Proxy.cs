/*
 * Client proxies for three server page services in CarpaServer.Base. Each class hands its
 * service's .ajax path to the PageServiceProxy base, and each method forwards one remote call of
 * the same name. A method builds a names array and a values array that line up index by index,
 * wraps them in a HashObject, and passes that with the method name to the inherited Invoke.
 * Results arrive only through onSuccess, which an inline delegate calls with the typed result, and
 * every call here passes null as Invoke's last argument.
 */
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy for the PGoodsDepositoryService path; its two calls differ only in remote name,
    /// parameters and result type.
    /// </summary>
    public class PGoodsDepositoryServiceProxy : PageServiceProxy
    {
		public PGoodsDepositoryServiceProxy () : base("CarpaServer/CarpaServer.Base.PGoodsDepositoryService.ajax")
		{
		}
			
        /// <summary>
        /// Sends the record and the control-type string under the names data and strControlType,
        /// and reports the remote bool to onSuccess.
        /// </summary>
        public void EditRow(IHashObject data, string strControlType, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string name = "EditRow";
            string[] paramsName = { "data", "strControlType" };
            object[] paramsValue = { data, strControlType };

            Invoke<bool>(name, new HashObject(paramsName, paramsValue), delegate(bool result)
            {
                onSuccess((bool)result);
            }, null);
        }
        public void GetStopInformation(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            string name = "GetStopInformation";
            string[] paramsName = { "data" };
            object[] paramsValue = { data };

            Invoke<IList>(name, new HashObject(paramsName, paramsValue), delegate(IList result)
            {
                onSuccess((IList)result);
            }, null);
        }

    }

    public class OM_UserManageServiceProxy : PageServiceProxy
    {
		public OM_UserManageServiceProxy () : base("CarpaServer/CarpaServer.Base.OM_UserManageService.ajax")
		{
		}
			
        public void DeleteMethod(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string name = "DeleteMethod";
            // The server's DeleteMethod(dtypeid): the TypeID of the user's row (OM_LoginUsersPagerSource's typeid).
            string[] paramsName = { "dtypeid" };
            // Only the typeid entry of obj is read and sent, so other keys in obj never reach the
            // server; the lookup happens when DeleteMethod is called, before Invoke runs.
            object[] paramsValue = { obj["typeid"] };

            Invoke<int>(name, new HashObject(paramsName, paramsValue), delegate(int result)
            {
                onSuccess((int)result);
            }, null);
        }

    }


    public class OM_PtypeClasEditServiceProxy : PageServiceProxy
    {
		public OM_PtypeClasEditServiceProxy () : base("CarpaServer/CarpaServer.Base.OM_PtypeClasEditService.ajax")
		{
		}
			
        /// <summary>
        /// Save and Edit build the same one-entry payload under the name obj and differ only in the
        /// remote method name, so the name string alone decides which server routine runs.
        /// </summary>
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string name = "Save";
            string[] paramsName = { "obj" };
            object[] paramsValue = { obj };

            Invoke<int>(name, new HashObject(paramsName, paramsValue), delegate(int result)
            {
                onSuccess((int)result);
            }, null);
        }

        public void Edit(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string name = "Edit";
            string[] paramsName = { "obj" };
            object[] paramsValue = { obj };

            Invoke<int>(name, new HashObject(paramsName, paramsValue), delegate(int result)
            {
                onSuccess((int)result);
            }, null);
        }

    }
}
