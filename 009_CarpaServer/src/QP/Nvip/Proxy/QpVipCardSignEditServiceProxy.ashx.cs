/*
 * Proxy for the VIP card sign-edit service, derived from the QP GridModelServiceProxy rather than
 * PageServiceProxy. Each method packs its arguments into a HashObject, with key and value arrays
 * matched by position, and passes it with the operation name to the inherited Invoke. Most
 * operations come in pairs: a callback overload and one returning the result from the generic
 * Invoke. GetVipCardType, GetVipCardTypeLimitRepairItems and GetBtypeInfo have only the callback
 * form. No fields are kept, so calls are independent of one another.
 */
using System.Collections.Generic;
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class QpVipCardSignEditServiceProxy : CarpaServer.QP.Proxy.GridModelServiceProxy
    {
        public QpVipCardSignEditServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Nvip.QpVipCardSignEditService.ajax")
        {
        }

        public void GetBeginCentByType(string typeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke("GetBeginCentByType", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess);
        }

        public Carpa.Collections.IHashObject GetBeginCentByType(string typeid)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetBeginCentByType", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }

        public void GetVipCardType(string vipCardTypeId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke("GetVipCardType", new Carpa.Collections.HashObject(new string[] { "vipCardTypeId" }, new object[] { vipCardTypeId }), onSuccess);
        }

        /// <summary>
        /// The operation name is the lower-case literal getdatetime. That string, not the C# method
        /// name, is what goes to Invoke, so both overloads must keep it identical.
        /// </summary>
        public void getdatetime(string typeid, string startTime, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke("getdatetime", new Carpa.Collections.HashObject(new string[] { "typeid", "startTime" }, new object[] { typeid, startTime }), onSuccess);
        }

        public string getdatetime(string typeid, string startTime)
        {
            return base.Invoke<string>("getdatetime", new Carpa.Collections.HashObject(new string[] { "typeid", "startTime" }, new object[] { typeid, startTime }));
        }

        /// <summary>
        /// Takes a btypeid key and yields a bool; GetBtypeInfo below uses the same key but returns
        /// a hash object.
        /// </summary>
        public void IsVaildBtype(string btypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("IsVaildBtype", new Carpa.Collections.HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess);
        }

        public bool IsVaildBtype(string btypeid)
        {
            return base.Invoke<bool>("IsVaildBtype", new Carpa.Collections.HashObject(new string[] { "btypeid" }, new object[] { btypeid }));
        }

        /// <summary>
        /// The result is an untyped IList, unlike the hash object returned by the other
        /// vipCardTypeId lookup, GetVipCardType.
        /// </summary>
        public void GetVipCardTypeLimitRepairItems(string vipCardTypeId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke("GetVipCardTypeLimitRepairItems", new Carpa.Collections.HashObject(new string[] { "vipCardTypeId" }, new object[] { vipCardTypeId }), onSuccess);
        }

        public void GetBtypeInfo(string btypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke("GetBtypeInfo", new Carpa.Collections.HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess);
        }

        /// <summary>
        /// ReadVipCardInfo keys by vipcardid while GetVipCardId keys by vipcardcode, so the two
        /// keys are not interchangeable.
        /// </summary>
        public void ReadVipCardInfo(string vipcardid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke("ReadVipCardInfo", new Carpa.Collections.HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }), onSuccess);
        }

        public Carpa.Collections.IHashObject ReadVipCardInfo(string vipcardid)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("ReadVipCardInfo", new Carpa.Collections.HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }));
        }

        /// <summary>
        /// Sends the card code under the key vipcardcode and returns a string, either to the
        /// handler or directly.
        /// </summary>
        public void GetVipCardId(string vipcardcode, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke("GetVipCardId", new Carpa.Collections.HashObject(new string[] { "vipcardcode" }, new object[] { vipcardcode }), onSuccess);
        }

        public string GetVipCardId(string vipcardcode)
        {
            return base.Invoke<string>("GetVipCardId", new Carpa.Collections.HashObject(new string[] { "vipcardcode" }, new object[] { vipcardcode }));
        }

        public void DelVipCard(string nid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("DelVipCard", new Carpa.Collections.HashObject(new string[] { "nid" }, new object[] { nid }), onSuccess);
        }

        /// <summary>
        /// Direct-return twin of the callback overload above: it sends nid and returns the int from
        /// Invoke&lt;int&gt;.
        /// </summary>
        public int DelVipCard(string nid)
        {
            return base.Invoke<int>("DelVipCard", new Carpa.Collections.HashObject(new string[] { "nid" }, new object[] { nid }));
        }
    }
}
