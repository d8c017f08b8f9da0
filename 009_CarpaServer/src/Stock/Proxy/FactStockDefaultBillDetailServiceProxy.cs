/*
 * Proxy for the FactStockDefaultBillDetail page service, grouping bill operations such as print
 * counts, copying, batch deletion and auditing checks. Every method builds a HashObject from a key
 * array and a value array in matching order and passes it with the method name to the inherited
 * Invoke. Methods with an onSuccess handler hand it to Invoke together with null and return
 * nothing; the others return Invoke's typed result. PrintCount, DelBatchBill, IfMulKType,
 * AuditingBill, CopyBill and GetIsAuditing exist only in the handler form.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy {
	public class FactStockDefaultBillDetailServiceProxy : Carpa.Net.PageServiceProxy {
		public FactStockDefaultBillDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStockDefaultBillDetailService.ajax") { }
		public void PrintCount(System.String billnumberids,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// billnumberids is sent as one string; the proxy neither splits nor validates it, so
			// any separator format is left to the service.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billnumberids" }, new object[] { billnumberids });
			Invoke<System.Collections.IList>("PrintCount", data, onSuccess, null);
		}
		public void CanBeCopy(System.String billnumberid,System.Int32 billtype,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			// billtype is an Int32 here and in IfMulKType, but a String in IsExistsAuditingFlow
			// and IsExistsAuditingBill, so callers must supply the type each method declares; the
			// value is boxed as given.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billnumberid","billtype" }, new object[] { billnumberid,billtype });
			Invoke<System.Boolean>("CanBeCopy", data, onSuccess, null);
		}
		public System.Boolean CanBeCopy(System.String billnumberid,System.Int32 billtype) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billnumberid","billtype" }, new object[] { billnumberid,billtype });
			return Invoke<System.Boolean>("CanBeCopy", data);
		}
		public void DelBatchBill(System.String nBillIds,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// Key casing varies between methods: "nBillIds" is used here and in AuditingBill and
			// CopyBill, and "nbillids" in IsContainSerial. Each literal is sent as written and
			// should stay unchanged when editing.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "nBillIds" }, new object[] { nBillIds });
			Invoke<System.Int32>("DelBatchBill", data, onSuccess, null);
		}
		public void IfMulKType(System.Int32 billtype,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billtype" }, new object[] { billtype });
			Invoke<System.Boolean>("IfMulKType", data, onSuccess, null);
		}
		public void AuditingBill(System.String nBillIds,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "nBillIds" }, new object[] { nBillIds });
			Invoke<Carpa.Collections.IHashObject>("AuditingBill", data, onSuccess, null);
		}
		public void CopyBill(System.String nBillIds,System.Boolean copySerial,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// copySerial travels as a boxed Boolean alongside the bill id string; when copySerial
			// is false the key is still sent, carrying false.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "nBillIds","copySerial" }, new object[] { nBillIds,copySerial });
			Invoke<System.Int32>("CopyBill", data, onSuccess, null);
		}
		public void IsContainSerial(System.String nbillids,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "nbillids" }, new object[] { nbillids });
			Invoke<System.Boolean>("IsContainSerial", data, onSuccess, null);
		}
		public System.Boolean IsContainSerial(System.String nbillids) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "nbillids" }, new object[] { nbillids });
			return Invoke<System.Boolean>("IsContainSerial", data);
		}
		public void IsExistsAuditingFlow(System.String billtype,System.String stypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// The result comes back as an Int32 rather than a Boolean; the proxy passes it through
			// without interpreting it.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billtype","stypeid" }, new object[] { billtype,stypeid });
			Invoke<System.Int32>("IsExistsAuditingFlow", data, onSuccess, null);
		}
		public System.Int32 IsExistsAuditingFlow(System.String billtype,System.String stypeid) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billtype","stypeid" }, new object[] { billtype,stypeid });
			return Invoke<System.Int32>("IsExistsAuditingFlow", data);
		}
		public void IsExistsAuditingBill(System.String billnumberid,System.String stypeid,System.String billtype,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// Keys are ordered billnumberid, stypeid, billtype here, unlike IsExistsAuditingFlow
			// where billtype comes first; the value array repeats this same order, which keeps
			// each pair aligned.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billnumberid","stypeid","billtype" }, new object[] { billnumberid,stypeid,billtype });
			Invoke<System.Int32>("IsExistsAuditingBill", data, onSuccess, null);
		}
		public System.Int32 IsExistsAuditingBill(System.String billnumberid,System.String stypeid,System.String billtype) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billnumberid","stypeid","billtype" }, new object[] { billnumberid,stypeid,billtype });
			return Invoke<System.Int32>("IsExistsAuditingBill", data);
		}
		public void DeletePrintInfo(System.Object billType,System.Object billNumberId,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// Both parameters are typed Object, so whatever the caller supplies, string or number,
			// is put in the value array unchanged; no conversion happens here.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billType","billNumberId" }, new object[] { billType,billNumberId });
			Invoke<System.Int32>("DeletePrintInfo", data, onSuccess, null);
		}
		public System.Int32 DeletePrintInfo(System.Object billType,System.Object billNumberId) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billType","billNumberId" }, new object[] { billType,billNumberId });
			return Invoke<System.Int32>("DeletePrintInfo", data);
		}
		public void IsOperReverseAudit(System.String billnumberid,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billnumberid" }, new object[] { billnumberid });
			Invoke<System.Boolean>("IsOperReverseAudit", data, onSuccess, null);
		}
		public System.Boolean IsOperReverseAudit(System.String billnumberid) {
			// This form returns the Boolean from Invoke directly instead of passing it to a
			// handler.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billnumberid" }, new object[] { billnumberid });
			return Invoke<System.Boolean>("IsOperReverseAudit", data);
		}
		public void GetBillAuditingChecke(System.Int32 BillAuditingId,System.String BillIndexType,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The keys "BillAuditingId" and "BillIndexType" start with capitals, unlike most keys
			// in this class; they are sent exactly as spelled.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "BillAuditingId","BillIndexType" }, new object[] { BillAuditingId,BillIndexType });
			Invoke<Carpa.Collections.IHashObject>("GetBillAuditingChecke", data, onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetBillAuditingChecke(System.Int32 BillAuditingId,System.String BillIndexType) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "BillAuditingId","BillIndexType" }, new object[] { BillAuditingId,BillIndexType });
			return Invoke<Carpa.Collections.IHashObject>("GetBillAuditingChecke", data);
		}
		public void GetBillName(System.Int32 Billtype,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			// Billtype is capitalized in both the parameter and the key, unlike billtype elsewhere
			// in this class; the Int32 is boxed as given.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "Billtype" }, new object[] { Billtype });
			Invoke<System.String>("GetBillName", data, onSuccess, null);
		}
		public System.String GetBillName(System.Int32 Billtype) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "Billtype" }, new object[] { Billtype });
			return Invoke<System.String>("GetBillName", data);
		}
		public void GetIsAuditing(System.Int32 billnumberid,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// billnumberid is an Int32 here, whereas the other billnumberid keys in this class
			// carry strings; both go out under the same key name.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billnumberid" }, new object[] { billnumberid });
			Invoke<System.Int32>("GetIsAuditing", data, onSuccess, null);
		}
		public void GetOMPrompt(System.String billids,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			// billids is passed as a single string, and the String result from either overload is
			// handed back untouched.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billids" }, new object[] { billids });
			Invoke<System.String>("GetOMPrompt", data, onSuccess, null);
		}
		public System.String GetOMPrompt(System.String billids) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "billids" }, new object[] { billids });
			return Invoke<System.String>("GetOMPrompt", data);
		}
	}
}
