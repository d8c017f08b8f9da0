/*
 * Proxy for CouponbillReportShowService wrapping bill operations. AuditingBill, DeleteBill,
 * DeletePassRedBill and RedWordAndDelete exist only in callback form. HasCreateVoucher,
 * JSCanBeRedWord, BillCanBeRedWord, BillIsExist and GetCheckeValue also have direct-return
 * overloads that build the same request. Each method packs its arguments into a new HashObject
 * whose key strings must stay in step with the value array.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Vch;

namespace CarpaServer.Vch.Proxy
{
    public class CouponbillReportShowServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CouponbillReportShowServiceProxy() : base("CarpaServer/CarpaServer.Vch.CouponbillReportShowService.ajax") { }    

		
		/// <summary>
		/// nBillIds is passed as one string under the key "nBillIds", and the handler is typed for
		/// an IHashObject.
		/// </summary>
		public void AuditingBill(string nBillIds, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			
			Invoke<IHashObject>("AuditingBill", new HashObject(new string[]{"nBillIds"}, new object[]{nBillIds}), onSuccess, null);			
		}


		
		public void DeleteBill(string billids, WebServiceSucceedEventHandler<String> onSuccess) {
			
			Invoke<String>("DeleteBill", new HashObject(new string[]{"billids"}, new object[]{billids}), onSuccess, null);			
		}


		
		/// <summary>
		/// billtype is an Int32 here, whereas JSCanBeRedWord and GetCheckeValue take billtype as a
		/// string. In each case the value goes out under the same key "billtype".
		/// </summary>
		public void HasCreateVoucher(string billnumberid, Int32 billtype, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			
			Invoke<Boolean>("HasCreateVoucher", new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}), onSuccess, null);			
		}

        public Boolean HasCreateVoucher(string billnumberid, Int32 billtype) {
			
			return Invoke<Boolean>("HasCreateVoucher", new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}));
        }


		
		public void JSCanBeRedWord(string billnumberid, string billtype, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			
			Invoke<Boolean>("JSCanBeRedWord", new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}), onSuccess, null);			
		}

        public Boolean JSCanBeRedWord(string billnumberid, string billtype) {
			
			return Invoke<Boolean>("JSCanBeRedWord", new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}));
        }


		
		/// <summary>
		/// Takes the same arguments and keys as HasCreateVoucher, but the answer is read as an
		/// Int32 rather than a Boolean.
		/// </summary>
		public void BillCanBeRedWord(string billnumberid, Int32 billtype, WebServiceSucceedEventHandler<Int32> onSuccess) {
			
			Invoke<Int32>("BillCanBeRedWord", new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}), onSuccess, null);			
		}

        public Int32 BillCanBeRedWord(string billnumberid, Int32 billtype) {
			
			return Invoke<Int32>("BillCanBeRedWord", new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}));
        }


		
		public void BillIsExist(string billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			
			Invoke<Boolean>("BillIsExist", new HashObject(new string[]{"billnumberid"}, new object[]{billnumberid}), onSuccess, null);			
		}

        public Boolean BillIsExist(string billnumberid) {
			
			return Invoke<Boolean>("BillIsExist", new HashObject(new string[]{"billnumberid"}, new object[]{billnumberid}));
        }


		
		/// <summary>
		/// The id key here is "nBillId", not "billnumberid" as in the neighbouring bill checks.
		/// </summary>
		public void GetCheckeValue(string nBillId, string billtype, WebServiceSucceedEventHandler<String> onSuccess) {
			
			Invoke<String>("GetCheckeValue", new HashObject(new string[]{"nBillId", "billtype"}, new object[]{nBillId, billtype}), onSuccess, null);			
		}

        public String GetCheckeValue(string nBillId, string billtype) {
			
			return Invoke<String>("GetCheckeValue", new HashObject(new string[]{"nBillId", "billtype"}, new object[]{nBillId, billtype}));
        }


		
		/// <summary>
		/// DeletePassRedBill and RedWordAndDelete send a whole IHashObject under "data" and type
		/// the result as Int32, with no direct-return form.
		/// </summary>
		public void DeletePassRedBill(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
			
			Invoke<Int32>("DeletePassRedBill", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);			
		}


		
		public void RedWordAndDelete(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
			
			Invoke<Int32>("RedWordAndDelete", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);			
		}

	}
}
