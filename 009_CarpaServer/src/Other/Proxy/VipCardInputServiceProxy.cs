using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's member card entry page (Other/VipCardInput).
    /// </summary>
    public class VipCardInputServiceProxy : PageServiceProxy
    {
        public VipCardInputServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCardInputService.ajax")
        {
        }

        /// <summary>
        /// The card types (kind: "T") as the card (cardid) sees them, one row per type.
        /// </summary>
        public void GetCardType(string kind, int cardid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetCardType", new HashObject(new string[] { "kind", "cardid" }, new object[] { kind, cardid }), onSuccess);
        }

        /// <summary>
        /// The discount the card type gives the card (cardno) last.
        /// </summary>
        public void GetLastDiscount(string cardtypeid, string cardno, WebServiceSucceedEventHandler<decimal> onSuccess)
        {
            Invoke<decimal>("GetLastDiscount", new HashObject(new string[] { "cardtypeid", "cardno" }, new object[] { cardtypeid, cardno }), onSuccess);
        }

        /// <summary>
        /// Whether another card than cardid already holds the telephone number.
        /// </summary>
        public bool CheckTelIsExist(string telephone, int cardid)
        {
            return Invoke<bool>("CheckTelIsExist", new HashObject(new string[] { "telephone", "cardid" }, new object[] { telephone, cardid }));
        }

        /// <summary>
        /// Checks the customer (btypeid) that the card is bound to; onSuccess runs when it passes.
        /// </summary>
        public void CheckBtypeDate(string btypeid, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("CheckBtypeDate", new HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess);
        }

        /// <summary>
        /// The id of the store of that name.
        /// </summary>
        public void GetStoreID(string storename, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("GetStoreID", new HashObject(new string[] { "storename" }, new object[] { storename }), onSuccess);
        }

        /// <summary>
        /// Whether the card type (cardtypeid) keeps stored value.
        /// </summary>
        public void ChecklsSave(string cardtypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("ChecklsSave", new HashObject(new string[] { "cardtypeid" }, new object[] { cardtypeid }), onSuccess);
        }

        /// <summary>
        /// The stored-value settings of the card type (param: cardtypeid).
        /// </summary>
        public IHashObject CheckVipSave(IHashObject param)
        {
            return Invoke<IHashObject>("CheckVipSave", new HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Saves the card (data) as the page's mode says (new or modify); onSuccess gets the
        /// server's result.
        /// </summary>
        public void SaveVipCard(IHashObject data, object mode, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SaveVipCard", new HashObject(new string[] { "data", "mode" }, new object[] { data, mode }), onSuccess);
        }

        /// <summary>
        /// The stores the operator may use, one row per store; the page lists them after the head
        /// store (总店, 0).
        /// </summary>
        public IList GetMenInfo(int arg0, string arg1)
        {
            return Invoke<IList>("GetMenInfo", new HashObject(new string[] { "arg0", "arg1" }, new object[] { arg0, arg1 }));
        }

        /// <summary>
        /// Whether the card (cardno) may still be given the reward of the kind.
        /// </summary>
        public bool CheckRewardPersonLimit(string cardno, int kind)
        {
            return Invoke<bool>("CheckRewardPersonLimit", new HashObject(new string[] { "cardno", "kind" }, new object[] { cardno, kind }));
        }
    }
}
