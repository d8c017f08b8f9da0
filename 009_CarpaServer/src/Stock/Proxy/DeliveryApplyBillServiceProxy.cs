/*
 * Proxy for DeliveryApplyBillService. It derives from GoodsBillServiceProxy instead of
 * PageServiceProxy, so it inherits that proxy's members and adds saving, invalidation checks and
 * bill code checks. Each call is offered twice under one remote name: a void overload that
 * delivers the reply to onSuccess, and an overload that returns Invoke's result directly. Both
 * overloads of a pair build identical key arrays, so a change to one must be made to the other.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    public class DeliveryApplyBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
        /// The service path goes to GoodsBillServiceProxy's constructor, which must therefore
        /// accept a string.
        /// </summary>
        public DeliveryApplyBillServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.DeliveryApplyBillService.ajax")
        {
        }

        /// <summary>
        /// The bill object is sent under the key "_bill", including its leading underscore, next to
        /// the int operState.
        /// </summary>
        public void SaveBill(IHashObject _bill, int operState, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveBill", new HashObject(new string[]{"_bill","operState"},new object[]{_bill,operState}), onSuccess, null);
        }
        /// <summary>
        /// Returning counterpart of the callback SaveBill.
        /// </summary>
        public IHashObject SaveBill(IHashObject _bill, int operState)
        {
            return Invoke<IHashObject>("SaveBill", new HashObject(new string[]{"_bill","operState"},new object[]{_bill,operState}));
        }

        public void CheckBillStateCanInvaild(int billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The remote method name is spelled "CheckBillStateCanInvaild" and must be sent as
            // written to reach the service.
            Invoke<bool>("CheckBillStateCanInvaild", new HashObject(new string[]{"billnumberid"},new object[]{billnumberid}), onSuccess, null);
        }
        public bool CheckBillStateCanInvaild(int billnumberid)
        {
            return Invoke<bool>("CheckBillStateCanInvaild", new HashObject(new string[]{"billnumberid"},new object[]{billnumberid}));
        }

        public void CheckReCode(string billcode, int billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Sends the bill code together with its int bill id, and reads the reply as an
            // IHashObject.
            Invoke<IHashObject>("CheckReCode", new HashObject(new string[]{"billcode","billnumberid"},new object[]{billcode,billnumberid}), onSuccess, null);
        }
        public IHashObject CheckReCode(string billcode, int billnumberid)
        {
            return Invoke<IHashObject>("CheckReCode", new HashObject(new string[]{"billcode","billnumberid"},new object[]{billcode,billnumberid}));
        }
    }
}
