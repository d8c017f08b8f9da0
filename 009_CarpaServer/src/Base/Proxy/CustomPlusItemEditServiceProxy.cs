/*
 * Proxy for the CustomPlusItemEditService. GetTree sends no arguments. The other calls each send
 * one or two named values, mostly a single id string, and are named for deleting items or values,
 * loading grid rows for a tree node, or running checks. Every call here exists only in callback
 * form, handing the reply to onSuccess with null as Invoke's last argument. Both deletes and most
 * checks reply with an int. CheckCustomPlusItemValue replies with a string, GetGridDataByTreeNode
 * with a list, and GetTree with a plain object, so each handler's type must match what its call
 * declares.
 */
namespace CarpaServer.Base.Proxy
{
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Carpa.Net;

    public class CustomPlusItemEditServiceProxy : PageServiceProxy
    {
        public CustomPlusItemEditServiceProxy() : base("CarpaServer/CarpaServer.Base.CustomPlusItemEditService.ajax")
        {
        }

        public void GetTree(WebServiceSucceedEventHandler<object> onSuccess)
        {
            // An empty HashObject means no arguments are sent. The reply is typed only as object,
            // so any use of it beyond object needs a cast in the handler.
            base.Invoke<object>("GetTree", new HashObject(), onSuccess, null);
        }

        public void DeleteCustomPlusItem(string pid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "DeleteCustomPlusItem";
            // The key is "pid" here but "id" in DeleteItemValue and the two delete checks. Copying
            // one call to make another therefore needs the key changed as well.
            string[] propertyNames = new string[] { "pid" };
            object[] propertyValues = new object[] { pid };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void DeleteItemValue(string id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "DeleteItemValue";
            string[] propertyNames = new string[] { "id" };
            object[] propertyValues = new object[] { id };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void GetGridDataByTreeNode(string parms, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string functionName = "GetGridDataByTreeNode";
            // parms is one plain string rather than a hash object, so any structure inside it is
            // for the caller to encode.
            string[] propertyNames = new string[] { "parms" };
            object[] propertyValues = new object[] { parms };
            base.Invoke<System.Collections.IList>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void CheckDeleteCustomPlusItem(string id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "CheckDeleteCustomPlusItem";
            string[] propertyNames = new string[] { "id" };
            object[] propertyValues = new object[] { id };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void CheckDeleteBaseCustomItem(string id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "CheckDeleteBaseCustomItem";
            string[] propertyNames = new string[] { "id" };
            object[] propertyValues = new object[] { id };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void CheckCustomPlusItemValue(string itemid, int flag, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string functionName = "CheckCustomPlusItemValue";
            string[] propertyNames = new string[] { "itemid", "flag" };
            // flag is an int boxed into the object array next to the itemid string. This is the
            // only call in the class that sends two values.
            object[] propertyValues = new object[] { itemid, flag };
            base.Invoke<string>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void CheckBaseCustomIsInItem(string name, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "CheckBaseCustomIsInItem";
            string[] propertyNames = new string[] { "name" };
            object[] propertyValues = new object[] { name };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void CheckBaseCustomIsUserCode(string usercode, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "CheckBaseCustomIsUserCode";
            string[] propertyNames = new string[] { "usercode" };
            object[] propertyValues = new object[] { usercode };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void CheckBaseCustomIsHaveMoreFullName(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "CheckBaseCustomIsHaveMoreFullName";
            // Unlike the other checks, this one sends a caller-built hash object under "data"
            // instead of a single string.
            string[] propertyNames = new string[] { "data" };
            object[] propertyValues = new object[] { data };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }
    }
}
