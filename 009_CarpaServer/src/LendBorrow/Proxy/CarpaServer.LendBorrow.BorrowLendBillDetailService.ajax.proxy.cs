/*
 * Proxy for the BorrowLendBillDetailService ajax path. Each method names a remote operation by
 * string and packs its arguments into a HashObject keyed by parameter name. Most methods take a
 * single IHashObject under "data" and report an Int32 through onSuccess. UpdateBorrowLendBill uses
 * the non-generic handler, so its callback receives no typed result. CheckLendBillSerial and
 * ExistsRelation also have direct-return forms that hand the result back as the method's return
 * value.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy
{
    public class BorrowLendBillDetailServiceProxy : PageServiceProxy
    {
        public BorrowLendBillDetailServiceProxy()
            : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendBillDetailService.ajax")
        {
        }
        /// <summary>
        /// Sends three values under "pop", "selectRow" and "billnumberid". Here billnumberid is a
        /// String, while ExistsRelation takes billNumberId as an Int32, so the two keys differ in
        /// both letter case and type.
        /// </summary>
        public void UpdateBorrowLendBill(
            IHashObject pop,
            IHashObject selectRow,
            String      billnumberid,
            WebServiceSucceedEventHandler onSuccess)
        {
            Invoke(
                "UpdateBorrowLendBill",
                new HashObject(
                    new String[] { "pop", "selectRow", "billnumberid" },
                    new Object[] { pop, selectRow, billnumberid }),
                onSuccess,
                null);
        }
        /// <summary>
        /// CopyLendBill, CopyOtherBill, Delete, DeletePassRedBill and RedWordAndDelete share one
        /// shape: one IHashObject under "data" and an Int32 reply. They differ only in the
        /// method-name string.
        /// </summary>
        public void CopyLendBill(
            IHashObject data,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke(
                "CopyLendBill",
                new HashObject(
                    new String[] { "data" },
                    new Object[] { data }),
                onSuccess,
                null);
        }
        /// <summary>
        /// Three Strings are sent under lower-case keys, and each key must line up by position with
        /// its value in the values array.
        /// </summary>
        public void UpdateLendBillComment(
            String nbillid,
            String explain,
            String comment,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke(
                "UpdateLendBillComment",
                new HashObject(
                    new String[] { "nbillid", "explain", "comment" },
                    new Object[] { nbillid, explain, comment }),
                onSuccess,
                null);
        }
        /// <summary>
        /// Callback form of the serial check; the overload below sends the same request and returns
        /// the Int32 instead.
        /// </summary>
        public void CheckLendBillSerial(
            String nbillid,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke(
                "CheckLendBillSerial",
                new HashObject(
                    new String[] { "nbillid" },
                    new Object[] { nbillid }),
                onSuccess,
                null);
        }
        public Int32 CheckLendBillSerial(
            String nbillid)
        {
            return Invoke<Int32>(
                "CheckLendBillSerial",
                new HashObject(
                    new String[] { "nbillid" },
                    new Object[] { nbillid }));
        }
        public void CopyOtherBill(
            IHashObject data,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke(
                "CopyOtherBill",
                new HashObject(
                    new String[] { "data" },
                    new Object[] { data }),
                onSuccess,
                null);
        }
        public void Delete(
            IHashObject data,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke(
                "Delete",
                new HashObject(
                    new String[] { "data" },
                    new Object[] { data }),
                onSuccess,
                null);
        }
        /// <summary>
        /// The two Int32 arguments are boxed into the Object array. The Boolean reply goes to
        /// onSuccess here and is returned directly by the overload that follows.
        /// </summary>
        public void ExistsRelation(
			Int32           billNumberId,
			Int32           type,
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Invoke(
                "ExistsRelation",
                new HashObject(
                    new String[] { "billNumberId", "type" },
                    new Object[] { billNumberId, type }),
                onSuccess,
                null);
        }
        public Boolean ExistsRelation(
            Int32           billNumberId,
            Int32           type)
        {
            return Invoke<Boolean>(
                "ExistsRelation",
                new HashObject(
                    new String[] { "billNumberId", "type" },
                    new Object[] { billNumberId, type }));
        }
        public void DeletePassRedBill(
            IHashObject data,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke(
                "DeletePassRedBill",
                new HashObject(
                    new String[] { "data" },
                    new Object[] { data }),
                onSuccess,
                null);
        }
        public void RedWordAndDelete(
            IHashObject data,
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke(
                "RedWordAndDelete",
                new HashObject(
                    new String[] { "data" },
                    new Object[] { data }),
                onSuccess,
                null);
        }
    }
}
