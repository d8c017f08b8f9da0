/*
 * Proxy with five operations. Four are offered as both a callback and a returning overload, while
 * SaveBill exists only as a callback whose result is an IList. GetPriceTableInfo takes an int id
 * and LoadBill a string index, and each yields an IHashObject. DeleteBill and NotUseBill send the
 * same three strings and yield an int.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class ComplexRuleForPriceServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ComplexRuleForPriceServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.ComplexRuleForPriceService.ajax")
        { }
        /// <summary>
        /// The int id is boxed into the object array under the key "pricetableid".
        /// </summary>
        public void GetPriceTableInfo(int pricetableid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("GetPriceTableInfo", new HashObject(new string[] { "pricetableid" }, new object[] { pricetableid }), onSuccess, null);
        }
        public IHashObject GetPriceTableInfo(int pricetableid)
        {
            return base.Invoke<IHashObject>("GetPriceTableInfo", new HashObject(new string[] { "pricetableid" }, new object[] { pricetableid }));
        }
        /// <summary>
        /// The bill index is passed as a string under "billindex", unlike the int price table id
        /// above.
        /// </summary>
        public void LoadBill(string billindex, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("LoadBill", new HashObject(new string[] { "billindex" }, new object[] { billindex }), onSuccess, null);
        }
        public IHashObject LoadBill(string billindex)
        {
            return base.Invoke<IHashObject>("LoadBill", new HashObject(new string[] { "billindex" }, new object[] { billindex }));
        }
        /// <summary>
        /// The whole bill goes under the key "data", and the result is typed as an IList rather
        /// than an IHashObject.
        /// </summary>
        public void SaveBill(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke("SaveBill", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        /// <summary>
        /// Keys and values are parallel arrays, so billindex, stypeids and sfullname must stay at
        /// matching positions in both.
        /// </summary>
        public void DeleteBill(string billindex, string stypeids, string sfullname, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("DeleteBill", new HashObject(new string[] { "billindex", "stypeids", "sfullname" }, new object[] { billindex, stypeids, sfullname }), onSuccess, null);
        }
        public int DeleteBill(string billindex, string stypeids, string sfullname)
        {
            return base.Invoke<int>("DeleteBill", new HashObject(new string[] { "billindex", "stypeids", "sfullname" }, new object[] { billindex, stypeids, sfullname }));
        }
        /// <summary>
        /// NotUseBill sends the same three keys and values as DeleteBill and differs only in the
        /// operation name.
        /// </summary>
        public void NotUseBill(string billindex, string stypeids, string sfullname, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("NotUseBill", new HashObject(new string[] { "billindex", "stypeids", "sfullname" }, new object[] { billindex, stypeids, sfullname }), onSuccess, null);
        }
        public int NotUseBill(string billindex, string stypeids, string sfullname)
        {
            return base.Invoke<int>("NotUseBill", new HashObject(new string[] { "billindex", "stypeids", "sfullname" }, new object[] { billindex, stypeids, sfullname }));
        }
    }
}
