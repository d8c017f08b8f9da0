/*
 * Gives client code typed access to the FactStockAuditService endpoint. Every method builds a
 * HashObject from a names array and a parallel values array and passes it, with the operation
 * name, to the inherited Invoke; nothing is cached or shared between calls. Many operations have
 * two overloads: one returns void and delivers the result to onSuccess, and the other blocks and
 * returns it. CopyBill, IfVoucher, UpdateBillCwCheck, IsCanModifyAuditBill, PrintCount,
 * GetStypeID, BatchCreateVoucher, GetCapitalTransferBill, DeletePassRedBill and RedWordAndDelete
 * exist only in the callback form.
 */
namespace CarpaServer.Stock.Proxy {
    using System;
    using System.Collections;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Stock.Proxy.FactStockAuditServiceProxy.
    /// </class>
    public class FactStockAuditServiceProxy : PageServiceProxy {

        /// <summary>
        /// Relative service path handed to the base, through which every Invoke in this class is
        /// made.
        /// </summary>
        public FactStockAuditServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax") {
        }
    
        /// <method name="CopyBill" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Int32">
        public void CopyBill(System.String nBillId, System.Boolean copySerial, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // Only a callback overload exists, so the Int32 result is seen only inside onSuccess.
            // copySerial is a Boolean boxed into the values array next to nBillId.
            this.Invoke<Int32>("CopyBill", new HashObject(new String[] { "nBillId", "copySerial" }, new Object[] { nBillId, copySerial }), onSuccess);
        }
        
        /// <method name="IsContainSerial" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public void IsContainSerial(System.String nbillids, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // nbillids is sent as one string under the key nbillids; the proxy does not split it
            // into separate ids.
            this.Invoke<Boolean>("IsContainSerial", new HashObject(new String[] { "nbillids" }, new Object[] { nbillids }), onSuccess);
        }
        
        /// <method name="IsContainSerial" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public Boolean IsContainSerial(System.String nbillids) {
            // Same request as the callback overload, but the Boolean is taken from Invoke's return
            // value, so the caller waits for the answer.
            return this.Invoke<Boolean>("IsContainSerial", new HashObject(new String[] { "nbillids" }, new Object[] { nbillids }));
        }
        
        /// <method name="IfVoucher" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public void IfVoucher(System.String billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Callback-only query: the Boolean answer reaches the caller solely through onSuccess.
            this.Invoke<Boolean>("IfVoucher", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }), onSuccess);
        }
        
        /// <method name="CanBeCopy" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public void CanBeCopy(System.String billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Callback form: the method returns at once, and the Boolean is delivered to
            // onSuccess.
            this.Invoke<Boolean>("CanBeCopy", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }), onSuccess);
        }
        
        /// <method name="CanBeCopy" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public Boolean CanBeCopy(System.String billnumberid) {
            // Blocking form of CanBeCopy. Both overloads must keep the same operation name and key
            // literals to send the same request.
            return this.Invoke<Boolean>("CanBeCopy", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }));
        }
        
        /// <method name="CanBeBackCopy" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public void CanBeBackCopy(System.String billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Callback form; billnumberid is sent as a string under a key of the same name.
            this.Invoke<Boolean>("CanBeBackCopy", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }), onSuccess);
        }
        
        /// <method name="CanBeBackCopy" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public Boolean CanBeBackCopy(System.String billnumberid) {
            // Blocking form: returns the Boolean from Invoke directly with the same name and key
            // as the callback overload.
            return this.Invoke<Boolean>("CanBeBackCopy", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }));
        }
        
        /// <method name="UpdateBillCwCheck" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Void">
        public void UpdateBillCwCheck(IHashObject hashParams, WebServiceSucceedEventHandler onSuccess) {
            // The declared return type is System.Void, so the non-generic Invoke and handler are
            // used and no value comes back. hashParams is nested whole under one key.
            this.Invoke("UpdateBillCwCheck", new HashObject(new String[] { "hashParams" }, new Object[] { hashParams }), onSuccess);
        }
        
        /// <method name="IsCanModifyAuditBill" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Int32">
        public void IsCanModifyAuditBill(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // data is sent as a nested object under the key data, and the Int32 result is
            // available only through onSuccess.
            this.Invoke<Int32>("IsCanModifyAuditBill", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess);
        }
        
        /// <method name="CanBeRedWord" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public void CanBeRedWord(System.String billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Callback form; the Boolean reply is handed to onSuccess.
            this.Invoke<Boolean>("CanBeRedWord", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }), onSuccess);
        }
        
        /// <method name="CanBeRedWord" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public Boolean CanBeRedWord(System.String billnumberid) {
            // Blocking form of CanBeRedWord, sending the identical operation name and key.
            return this.Invoke<Boolean>("CanBeRedWord", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }));
        }
        
        /// <method name="PrintCount" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Collections.IList">
        public void PrintCount(System.String billnumberids, WebServiceSucceedEventHandler<IList> onSuccess) {
            // billnumberids is one string, and the reply is an IList delivered to the callback,
            // since there is no blocking overload.
            this.Invoke<IList>("PrintCount", new HashObject(new String[] { "billnumberids" }, new Object[] { billnumberids }), onSuccess);
        }
        
        /// <method name="AutoFinishTemplate" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Collections.IList">
        public void AutoFinishTemplate(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess) {
            // data is nested under one key, and the IList result goes to onSuccess.
            this.Invoke<IList>("AutoFinishTemplate", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess);
        }
        
        /// <method name="AutoFinishTemplate" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Collections.IList">
        public IList AutoFinishTemplate(IHashObject data) {
            // Blocking form: the IList is returned directly from Invoke.
            return this.Invoke<IList>("AutoFinishTemplate", new HashObject(new String[] { "data" }, new Object[] { data }));
        }
        
        /// <method name="GetStypeID" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Collections.IList">
        public void GetStypeID(System.String billids, System.Int32 billType, WebServiceSucceedEventHandler<IList> onSuccess) {
            // billType is an Int32 while billids is a string. Both go into the same values array
            // in the order of their keys.
            this.Invoke<IList>("GetStypeID", new HashObject(new String[] { "billids", "billType" }, new Object[] { billids, billType }), onSuccess);
        }
        
        /// <method name="HasCreateVoucher" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public void HasCreateVoucher(System.Int32 billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Here billnumberid is an Int32, so it is boxed and sent as a number, whereas the
            // other billnumberid methods in this class send a string.
            this.Invoke<Boolean>("HasCreateVoucher", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }), onSuccess);
        }
        
        /// <method name="HasCreateVoucher" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public Boolean HasCreateVoucher(System.Int32 billnumberid) {
            // Blocking form with the same Int32 argument; the Boolean is the return value of
            // Invoke.
            return this.Invoke<Boolean>("HasCreateVoucher", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }));
        }
        
        /// <method name="JSCanBeRedWord" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public void JSCanBeRedWord(System.String billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Callback form: the operation name JSCanBeRedWord is sent as its own literal, apart
            // from CanBeRedWord.
            this.Invoke<Boolean>("JSCanBeRedWord", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }), onSuccess);
        }
        
        /// <method name="JSCanBeRedWord" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public Boolean JSCanBeRedWord(System.String billnumberid) {
            // Blocking form of JSCanBeRedWord, returning the Boolean directly.
            return this.Invoke<Boolean>("JSCanBeRedWord", new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }));
        }
        
        /// <method name="ValidModifyBill" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="Carpa.Collections.IHashObject">
        public void ValidModifyBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The bill object is nested whole under the key bill, and the IHashObject reply goes
            // to onSuccess.
            this.Invoke<IHashObject>("ValidModifyBill", new HashObject(new String[] { "bill" }, new Object[] { bill }), onSuccess);
        }
        
        /// <method name="ValidModifyBill" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="Carpa.Collections.IHashObject">
        public IHashObject ValidModifyBill(IHashObject bill) {
            // Blocking form: the IHashObject is returned straight from Invoke.
            return this.Invoke<IHashObject>("ValidModifyBill", new HashObject(new String[] { "bill" }, new Object[] { bill }));
        }
        
        /// <method name="BatchCreateVoucher" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Collections.IList">
        public void BatchCreateVoucher(System.String billids, System.Int32 billtype, IHashObject atidObject, WebServiceSucceedEventHandler<IList> onSuccess) {
            // Three arguments travel together. The keys billids, billtype and atidObject line up
            // by position with the values, and atidObject is nested whole.
            this.Invoke<IList>("BatchCreateVoucher", new HashObject(new String[] { "billids", "billtype", "atidObject" }, new Object[] { billids, billtype, atidObject }), onSuccess);
        }
        
        /// <method name="DoRemoveRedBillExits" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.String">
        public void DoRemoveRedBillExits(System.String ids, WebServiceSucceedEventHandler<String> onSuccess) {
            // ids is sent as one string, and the String reply is handed to onSuccess.
            this.Invoke<String>("DoRemoveRedBillExits", new HashObject(new String[] { "ids" }, new Object[] { ids }), onSuccess);
        }
        
        /// <method name="DoRemoveRedBillExits" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.String">
        public String DoRemoveRedBillExits(System.String ids) {
            // Blocking form: the String result is returned directly.
            return this.Invoke<String>("DoRemoveRedBillExits", new HashObject(new String[] { "ids" }, new Object[] { ids }));
        }
        
        /// <method name="GetCapitalTransferBill" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="Carpa.Collections.IHashObject">
        public void GetCapitalTransferBill(System.String BillNumberId, System.String BillCode, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The keys BillNumberId and BillCode are sent with the exact capitalisation shown in
            // the literals.
            this.Invoke<IHashObject>("GetCapitalTransferBill", new HashObject(new String[] { "BillNumberId", "BillCode" }, new Object[] { BillNumberId, BillCode }), onSuccess);
        }
        
        /// <method name="ConfirmCapitalTransfer" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="Carpa.Collections.IHashObject">
        public void ConfirmCapitalTransfer(System.String billnumerId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The argument key is the exact literal billnumerId, and both overloads send that
            // spelling.
            this.Invoke<IHashObject>("ConfirmCapitalTransfer", new HashObject(new String[] { "billnumerId" }, new Object[] { billnumerId }), onSuccess);
        }
        
        /// <method name="ConfirmCapitalTransfer" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="Carpa.Collections.IHashObject">
        public IHashObject ConfirmCapitalTransfer(System.String billnumerId) {
            // Blocking form: the IHashObject is returned directly with the same key.
            return this.Invoke<IHashObject>("ConfirmCapitalTransfer", new HashObject(new String[] { "billnumerId" }, new Object[] { billnumerId }));
        }
        
        /// <method name="CheckCapitalBill" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public void CheckCapitalBill(System.String billids, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // billids goes as one string, and the Boolean answer is delivered to onSuccess.
            this.Invoke<Boolean>("CheckCapitalBill", new HashObject(new String[] { "billids" }, new Object[] { billids }), onSuccess);
        }
        
        /// <method name="CheckCapitalBill" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Boolean">
        public Boolean CheckCapitalBill(System.String billids) {
            // Blocking form of CheckCapitalBill, returning the Boolean from Invoke.
            return this.Invoke<Boolean>("CheckCapitalBill", new HashObject(new String[] { "billids" }, new Object[] { billids }));
        }
        
        /// <method name="GetCheckeValue" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.String">
        public void GetCheckeValue(System.String nBillId, System.String billtype, WebServiceSucceedEventHandler<String> onSuccess) {
            // nBillId and billtype are both strings here, while GetStypeID sends its bill type as
            // an Int32.
            this.Invoke<String>("GetCheckeValue", new HashObject(new String[] { "nBillId", "billtype" }, new Object[] { nBillId, billtype }), onSuccess);
        }
        
        /// <method name="GetCheckeValue" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.String">
        public String GetCheckeValue(System.String nBillId, System.String billtype) {
            // Blocking form: the String result is the return value of Invoke.
            return this.Invoke<String>("GetCheckeValue", new HashObject(new String[] { "nBillId", "billtype" }, new Object[] { nBillId, billtype }));
        }
        
        /// <method name="DeletePassRedBill" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Int32">
        public void DeletePassRedBill(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // data is nested under one key, and the Int32 reply reaches the caller only via
            // onSuccess.
            this.Invoke<Int32>("DeletePassRedBill", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess);
        }
        
        /// <method name="RedWordAndDelete" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.FactStockAuditService.ajax" returnType="System.Int32">
        public void RedWordAndDelete(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // Callback-only like DeletePassRedBill: data is nested under the key data, and the
            // Int32 comes back through onSuccess.
            this.Invoke<Int32>("RedWordAndDelete", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess);
        }
    }
    
}
