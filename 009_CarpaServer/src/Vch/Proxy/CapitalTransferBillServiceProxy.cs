/*
 * Relays capital transfer bill operations to one remote service path through the
 * MoneyBillServiceProxy base. Every call comes as a pair: one overload passes the result to
 * onSuccess, and the other returns it. Arguments are wrapped in a HashObject under a single key
 * named after the parameter. Lookups by stypeid or etypeid return hash objects or a bool, while
 * the bill-level calls send the whole bill object.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class CapitalTransferBillServiceProxy : MoneyBillServiceProxy
    {


        public CapitalTransferBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.CapitalTransferBillService.ajax")
        {

        }

        /// <summary>
        /// Sends stypeid and expects a hash object back. The handler overload and the returning
        /// overload build identical requests.
        /// </summary>
        public void GetCurrPeriod(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetCurrPeriod", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess);
        }

        public IHashObject GetCurrPeriod(string stypeid)
        {
            return Invoke<IHashObject>("GetCurrPeriod", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }
        /// <summary>
        /// Looks up by etypeid rather than stypeid, using the key "etypeid".
        /// </summary>
        public void GetDefultDepartment(string etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetDefultDepartment", new HashObject(new string[] { "etypeid" }, new object[] { etypeid }), onSuccess);
        }

        public IHashObject GetDefultDepartment(string etypeid)
        {
            return Invoke<IHashObject>("GetDefultDepartment", new HashObject(new string[] { "etypeid" }, new object[] { etypeid }));
        }
        /// <summary>
        /// The whole bill is nested under the key "bill", and the reply is a hash object rather
        /// than a bare string.
        /// </summary>
        public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetNewBillCode", new HashObject(new string[] { "bill" }, new object[] { bill }), onSuccess);
        }

        public IHashObject GetNewBillCode(IHashObject bill)
        {
            return Invoke<IHashObject>("GetNewBillCode", new HashObject(new string[] { "bill" }, new object[] { bill }));
        }
        /// <summary>
        /// The key is spelled "stypeId" here but "stypeid" in GetCurrPeriod and
        /// OperatorSubsiteLimit; each call keeps its own spelling.
        /// </summary>
        public void StypeIsInit(string stypeId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("StypeIsInit", new HashObject(new string[] { "stypeId" }, new object[] { stypeId }), onSuccess);
        }

        public bool StypeIsInit(string stypeId)
        {
            return Invoke<bool>("StypeIsInit", new HashObject(new string[] { "stypeId" }, new object[] { stypeId }));
        }
        /// <summary>
        /// queryParams travels as one nested hash object under its own key, and the answer comes
        /// back as a hash object.
        /// </summary>
        public void GetBankAccountIdentity(IHashObject queryParams, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetBankAccountIdentity", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess);
        }

        public IHashObject GetBankAccountIdentity(IHashObject queryParams)
        {
            return Invoke<IHashObject>("GetBankAccountIdentity", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }));
        }
        /// <summary>
        /// Sends stypeid and gets a bool back in either overload.
        /// </summary>
        public void OperatorSubsiteLimit(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("OperatorSubsiteLimit", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess);
        }

        public bool OperatorSubsiteLimit(string stypeid)
        {
            return Invoke<bool>("OperatorSubsiteLimit", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }
        /// <summary>
        /// ConfirmBill sends the bill the same way GetNewBillCode does but yields a list rather
        /// than a hash object.
        /// </summary>
        public void ConfirmBill(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("ConfirmBill", new HashObject(new string[] { "bill" }, new object[] { bill }), onSuccess);
        }

        public IList ConfirmBill(IHashObject bill)
        {
            return Invoke<IList>("ConfirmBill", new HashObject(new string[] { "bill" }, new object[] { bill }));
        }

    }
}
