/*
 * Proxy with five callback-only operations. Four take a list under the key "list" and report an
 * int, differing only in the operation name. GetData takes a query object under "queryParams" and
 * reports an IList.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class ShowSalesPromotionServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ShowSalesPromotionServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.ShowSalesPromotionService.ajax")
        { }
        /// <summary>
        /// The list is passed as a non-generic IList, so the type of its items is not checked here.
        /// </summary>
        public void DeleteAllPromotionData(IList list, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("DeleteAllPromotionData", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
        }
        public void CheckAllPromotionData(IList list, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("CheckAllPromotionData", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
        }
        public void ReturnCheckAllPromotionData(IList list, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("ReturnCheckAllPromotionData", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
        }
        public void InvaildAllPromotionData(IList list, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("InvaildAllPromotionData", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
        }
        /// <summary>
        /// Unlike the four list operations, GetData sends an IHashObject and gets an IList back.
        /// </summary>
        public void GetData(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke("GetData", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess, null);
        }
    }
}
