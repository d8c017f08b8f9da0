/*
 * Forwards draft-bill operations (print counts, deletion, copying, auditing checks and lookups) to
 * DraftBillCxService. Every method builds a HashObject whose name array and value array list the
 * arguments in the same order, then calls the inherited Invoke with the remote method name.
 * Methods that take a WebServiceSucceedEventHandler pass null as Invoke's last argument and return
 * nothing, leaving the result to the handler. Many calls also have a form without the handler that
 * returns Invoke's result to the caller, and neither form checks its arguments.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy {
	public class DraftBillCxServiceProxy : PageServiceProxy {
		public DraftBillCxServiceProxy() : base("CarpaServer/CarpaServer.Vch.DraftBillCxService.ajax") { }

		/// <summary>
		/// billnumberids is sent unchanged as one string, and the IList result goes to onSuccess.
		/// </summary>
		public void PrintCount(
			string billnumberids
			, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>(
				"PrintCount"
				, new HashObject(
					new string[] {"billnumberids"}
					, new object[] {billnumberids})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// DelBill and DelBatchBill take the same nBillIds string and give the same Int32 result,
		/// but they name different remote methods. The choice between them decides which server
		/// method runs.
		/// </summary>
		public void DelBill(
			string nBillIds
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"DelBill"
				, new HashObject(
					new string[] {"nBillIds"}
					, new object[] {nBillIds})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// billtype is an Int32 here. IsExistsAuditingFlow and checkBillTypeColModify send billtype
		/// as a string, so callers must supply the type each method expects.
		/// </summary>
		public void CanBeCopy(
			string billnumberid
			, System.Int32 billtype
			, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			this.Invoke<System.Boolean>(
				"CanBeCopy"
				, new HashObject(
					new string[] {"billnumberid", "billtype"}
					, new object[] {billnumberid, billtype})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// Returns the Boolean from Invoke to the caller instead of passing it to a handler,
		/// sending the same two keys as the callback form.
		/// </summary>
		public System.Boolean CanBeCopy(
			string billnumberid
			, System.Int32 billtype) {
			return this.Invoke<System.Boolean>(
				"CanBeCopy"
				, new HashObject(
					new string[] {"billnumberid", "billtype"}
					, new object[] {billnumberid, billtype}));
		}
		
		public void DelBatchBill(
			string nBillIds
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"DelBatchBill"
				, new HashObject(
					new string[] {"nBillIds"}
					, new object[] {nBillIds})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// IfMulKType has only a callback form, so its Boolean answer cannot be taken from the
		/// call's return value.
		/// </summary>
		public void IfMulKType(
			System.Int32 billtype
			, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			this.Invoke<System.Boolean>(
				"IfMulKType"
				, new HashObject(
					new string[] {"billtype"}
					, new object[] {billtype})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// AuditingBill and AuditingBill_SinglePass send the same nBillIds key and both deliver an
		/// IHashObject. They differ only in the remote method name.
		/// </summary>
		public void AuditingBill(
			string nBillIds
			, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			this.Invoke<Carpa.Collections.IHashObject>(
				"AuditingBill"
				, new HashObject(
					new string[] {"nBillIds"}
					, new object[] {nBillIds})
				, onSuccess
				, null);
		}
		
		public void AuditingBill_SinglePass(
			string nBillIds
			, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			this.Invoke<Carpa.Collections.IHashObject>(
				"AuditingBill_SinglePass"
				, new HashObject(
					new string[] {"nBillIds"}
					, new object[] {nBillIds})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// copySerial travels as a Boolean next to nBillIds, and the Int32 result reaches
		/// onSuccess.
		/// </summary>
		public void CopyBill(
			string nBillIds
			, System.Boolean copySerial
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"CopyBill"
				, new HashObject(
					new string[] {"nBillIds", "copySerial"}
					, new object[] {nBillIds, copySerial})
				, onSuccess
				, null);
		}
		
		public void IsContainSerial(
			string nbillids
			, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			// The key here is lowercase "nbillids", unlike "nBillIds" in the delete, audit and
			// copy calls. Key text is sent as written, so the two spellings are different argument
			// names.
			this.Invoke<System.Boolean>(
				"IsContainSerial"
				, new HashObject(
					new string[] {"nbillids"}
					, new object[] {nbillids})
				, onSuccess
				, null);
		}
		
		public System.Boolean IsContainSerial(
			string nbillids) {
			return this.Invoke<System.Boolean>(
				"IsContainSerial"
				, new HashObject(
					new string[] {"nbillids"}
					, new object[] {nbillids}));
		}
		
		/// <summary>
		/// IsExistsAuditingFlow and IsExistsAuditingBill both pair a string with stypeid and report
		/// an Int32. They differ in whether the first key is billtype or billnumberid.
		/// </summary>
		public void IsExistsAuditingFlow(
			string billtype
			, string stypeid
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"IsExistsAuditingFlow"
				, new HashObject(
					new string[] {"billtype", "stypeid"}
					, new object[] {billtype, stypeid})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// Returns the Int32 from Invoke directly, using the same keys as the callback form above.
		/// </summary>
		public System.Int32 IsExistsAuditingFlow(
			string billtype
			, string stypeid) {
			return this.Invoke<System.Int32>(
				"IsExistsAuditingFlow"
				, new HashObject(
					new string[] {"billtype", "stypeid"}
					, new object[] {billtype, stypeid}));
		}
		
		public void IsExistsAuditingBill(
			string billnumberid
			, string stypeid
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"IsExistsAuditingBill"
				, new HashObject(
					new string[] {"billnumberid", "stypeid"}
					, new object[] {billnumberid, stypeid})
				, onSuccess
				, null);
		}
		
		public System.Int32 IsExistsAuditingBill(
			string billnumberid
			, string stypeid) {
			return this.Invoke<System.Int32>(
				"IsExistsAuditingBill"
				, new HashObject(
					new string[] {"billnumberid", "stypeid"}
					, new object[] {billnumberid, stypeid}));
		}
		
		/// <summary>
		/// billType and billNumberId are typed object, so any value compiles here, and whatever is
		/// given goes into the HashObject as it is.
		/// </summary>
		public void DeletePrintInfo(
			object billType
			, object billNumberId
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"DeletePrintInfo"
				, new HashObject(
					new string[] {"billType", "billNumberId"}
					, new object[] {billType, billNumberId})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// The returning form of DeletePrintInfo hands back Invoke's Int32 instead of calling a
		/// handler.
		/// </summary>
		public System.Int32 DeletePrintInfo(
			object billType
			, object billNumberId) {
			return this.Invoke<System.Int32>(
				"DeletePrintInfo"
				, new HashObject(
					new string[] {"billType", "billNumberId"}
					, new object[] {billType, billNumberId}));
		}
		
		/// <summary>
		/// IsOperReverseAudit sends billnumberid as a string and answers with a Boolean, in both
		/// the handler form and the returning form below.
		/// </summary>
		public void IsOperReverseAudit(
			string billnumberid
			, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			this.Invoke<System.Boolean>(
				"IsOperReverseAudit"
				, new HashObject(
					new string[] {"billnumberid"}
					, new object[] {billnumberid})
				, onSuccess
				, null);
		}
		
		public System.Boolean IsOperReverseAudit(
			string billnumberid) {
			return this.Invoke<System.Boolean>(
				"IsOperReverseAudit"
				, new HashObject(
					new string[] {"billnumberid"}
					, new object[] {billnumberid}));
		}
		
		/// <summary>
		/// The keys BillAuditingId and BillIndexType start with capitals, matching the parameter
		/// names. A recased key would be sent under a different name.
		/// </summary>
		public void GetBillAuditingChecke(
			System.Int32 BillAuditingId
			, string BillIndexType
			, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			this.Invoke<Carpa.Collections.IHashObject>(
				"GetBillAuditingChecke"
				, new HashObject(
					new string[] {"BillAuditingId", "BillIndexType"}
					, new object[] {BillAuditingId, BillIndexType})
				, onSuccess
				, null);
		}
		
		public Carpa.Collections.IHashObject GetBillAuditingChecke(
			System.Int32 BillAuditingId
			, string BillIndexType) {
			return this.Invoke<Carpa.Collections.IHashObject>(
				"GetBillAuditingChecke"
				, new HashObject(
					new string[] {"BillAuditingId", "BillIndexType"}
					, new object[] {BillAuditingId, BillIndexType}));
		}
		
		/// <summary>
		/// GetBillName uses the capitalised key "Billtype", which differs from the "billtype" key
		/// used by other methods here.
		/// </summary>
		public void GetBillName(
			System.Int32 Billtype
			, WebServiceSucceedEventHandler<System.String> onSuccess) {
			this.Invoke<System.String>(
				"GetBillName"
				, new HashObject(
					new string[] {"Billtype"}
					, new object[] {Billtype})
				, onSuccess
				, null);
		}
		
		public System.String GetBillName(
			System.Int32 Billtype) {
			return this.Invoke<System.String>(
				"GetBillName"
				, new HashObject(
					new string[] {"Billtype"}
					, new object[] {Billtype}));
		}
		
		/// <summary>
		/// billnumberid is an Int32 in GetIsAuditing, while the other methods send billnumberid as
		/// a string. The value is boxed into the object array.
		/// </summary>
		public void GetIsAuditing(
			System.Int32 billnumberid
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"GetIsAuditing"
				, new HashObject(
					new string[] {"billnumberid"}
					, new object[] {billnumberid})
				, onSuccess
				, null);
		}
		
		public System.Int32 GetIsAuditing(
			System.Int32 billnumberid) {
			return this.Invoke<System.Int32>(
				"GetIsAuditing"
				, new HashObject(
					new string[] {"billnumberid"}
					, new object[] {billnumberid}));
		}
		
		/// <summary>
		/// GetOMPrompt sends billids and yields a String, either to onSuccess or, in the form
		/// below, as the return value.
		/// </summary>
		public void GetOMPrompt(
			string billids
			, WebServiceSucceedEventHandler<System.String> onSuccess) {
			this.Invoke<System.String>(
				"GetOMPrompt"
				, new HashObject(
					new string[] {"billids"}
					, new object[] {billids})
				, onSuccess
				, null);
		}
		
		public System.String GetOMPrompt(
			string billids) {
			return this.Invoke<System.String>(
				"GetOMPrompt"
				, new HashObject(
					new string[] {"billids"}
					, new object[] {billids}));
		}
		
		public void checkBillTypeColModify(
			string billtype
			, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			this.Invoke<System.Boolean>(
				"checkBillTypeColModify"
				, new HashObject(
					new string[] {"billtype"}
					, new object[] {billtype})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// Both forms send the same lowercase method name string, so a change to it must be made in
		/// both places.
		/// </summary>
		public System.Boolean checkBillTypeColModify(
			string billtype) {
			return this.Invoke<System.Boolean>(
				"checkBillTypeColModify"
				, new HashObject(
					new string[] {"billtype"}
					, new object[] {billtype}));
		}
		
		/// <summary>
		/// IfUseEntryCode pairs a string billnumberid with an Int32 billtype, the same shape as
		/// CanBeCopy, and reports a Boolean.
		/// </summary>
		public void IfUseEntryCode(
			string billnumberid
			, System.Int32 billtype
			, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			this.Invoke<System.Boolean>(
				"IfUseEntryCode"
				, new HashObject(
					new string[] {"billnumberid", "billtype"}
					, new object[] {billnumberid, billtype})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// This form gives the Boolean from Invoke straight to the caller.
		/// </summary>
		public System.Boolean IfUseEntryCode(
			string billnumberid
			, System.Int32 billtype) {
			return this.Invoke<System.Boolean>(
				"IfUseEntryCode"
				, new HashObject(
					new string[] {"billnumberid", "billtype"}
					, new object[] {billnumberid, billtype}));
		}
	}
}
