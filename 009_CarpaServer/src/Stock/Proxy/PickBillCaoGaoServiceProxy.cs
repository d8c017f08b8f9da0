/*
 * Proxy for PickBillCaoGaoService covering audit, batch delete and two red-word operations on
 * bills. Each method wraps its single argument under one key and hands the typed reply to
 * onSuccess.
 */
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    public class PickBillCaoGaoServiceProxy : PageServiceProxy
    {
        public PickBillCaoGaoServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PickBillCaoGaoService.ajax")
        {
        }

        /// <summary>
        /// Several bill ids travel as the one string nBillIds, so how they are joined is left to
        /// the caller.
        /// </summary>
        public void AuditingBill(string nBillIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("AuditingBill", new HashObject(new string[]{"nBillIds"},new object[]{nBillIds}), onSuccess, null);
        }

        /// <summary>
        /// This batch call takes a list of bills rather than a joined id string, and the IList
        /// itself becomes the single argument value.
        /// </summary>
        public void DelBatchBill(System.Collections.IList billList, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DelBatchBill", new HashObject(new string[]{"billList"},new object[]{billList}), onSuccess, null);
        }

        /// <summary>
        /// The reply to this call is read as an int.
        /// </summary>
        public void DeletePassRedBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("DeletePassRedBill", new HashObject(new string[]{"data"},new object[]{data}), onSuccess, null);
        }

        /// <summary>
        /// Uses the same argument shape and int reply as DeletePassRedBill, but calls a different
        /// remote method.
        /// </summary>
        public void RedWordAndDelete(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("RedWordAndDelete", new HashObject(new string[]{"data"},new object[]{data}), onSuccess, null);
        }
    }
}
