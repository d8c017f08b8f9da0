/*
 * Proxy for the commission plan setting service, with calls named for new bills, bill codes,
 * saving, unchecking and deleting. Each call names its server function as a string and sends its
 * arguments as a HashObject. The reply goes to onSuccess, with null as Invoke's last argument.
 * CheckBillCodeExist also has a form that returns the reply directly. doUnCheck and DeleteBill
 * take the bill number id as an int, which is boxed into the object array.
 */
namespace CarpaServer.AdvancedCommission.Proxy
{
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Carpa.Net;

    public class CommissionPlanSettingServiceProxy : PageServiceProxy
    {
        public CommissionPlanSettingServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.CommissionPlanSettingService.ajax")
        {
        }

        public void NewBill(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // An empty HashObject means no arguments go with this call. No type argument is
            // written, so it comes from onSuccess, which is typed for IHashObject.
            base.Invoke("NewBill", new HashObject(), onSuccess, null);
        }

        public void GetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string functionName = "GetBillCode";
            string[] propertyNames = new string[] { "bill" };
            object[] propertyValues = new object[] { bill };
            base.Invoke(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void CheckBillCodeExist(string billCode, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string functionName = "CheckBillCodeExist";
            string[] propertyNames = new string[] { "billCode" };
            object[] propertyValues = new object[] { billCode };
            base.Invoke(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        /// <summary>
        /// Returning form of CheckBillCodeExist. It uses the same function name and "billCode"
        /// entry as the callback form above, but the hash object comes back as the return value
        /// instead of through onSuccess.
        /// </summary>
        public IHashObject CheckBillCodeExist(string billCode)
        {
            string functionName = "CheckBillCodeExist";
            string[] propertyNames = new string[] { "billCode" };
            object[] propertyValues = new object[] { billCode };
            return base.Invoke<IHashObject>(functionName, new HashObject(propertyNames, propertyValues));
        }

        /// <summary>
        /// SaveBill's reply is a list, while every other call in this class replies with a hash
        /// object.
        /// </summary>
        public void SaveBill(IHashObject bill, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string functionName = "SaveBill";
            string[] propertyNames = new string[] { "bill" };
            object[] propertyValues = new object[] { bill };
            base.Invoke<System.Collections.IList>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void doUnCheck(int billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string functionName = "doUnCheck";
            string[] propertyNames = new string[] { "billnumberid" };
            object[] propertyValues = new object[] { billnumberid };
            base.Invoke<IHashObject>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void DeleteBill(int billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string functionName = "DeleteBill";
            string[] propertyNames = new string[] { "billnumberid" };
            object[] propertyValues = new object[] { billnumberid };
            base.Invoke<IHashObject>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }
    }
}
