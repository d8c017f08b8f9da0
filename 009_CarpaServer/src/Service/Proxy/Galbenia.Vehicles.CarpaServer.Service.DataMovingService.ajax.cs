/*
 * Forwards data-moving calls to the DataMovingService.ajax address. Most calls come in two forms:
 * one that passes a success handler and one that returns straight from Invoke. Calls with no
 * arguments send an empty HashObject. DataMovingUpdate and DataMovingSelect have only the handler
 * form. The proxy holds no state between calls.
 */
namespace CarpaServer.Service.Proxy {
    using System.Collections.Generic;
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class DataMovingServiceProxy : Carpa.Net.PageServiceProxy {
        
        public DataMovingServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.DataMovingService.ajax") {
        }
        
        /// <summary>
        /// No arguments are needed, so an empty HashObject is sent. The string result goes to
        /// onSuccess.
        /// </summary>
        public void DataMovingOperator(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke("DataMovingOperator", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        /// <summary>
        /// Direct form of the call above, returning the string from Invoke&lt;string&gt;.
        /// </summary>
        public string DataMovingOperator() {
            return base.Invoke<string>("DataMovingOperator", new Carpa.Collections.HashObject());
        }
        
        /// <summary>
        /// Both IsDataMovingDB forms send no arguments and carry a bool result.
        /// </summary>
        public void IsDataMovingDB(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("IsDataMovingDB", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        public bool IsDataMovingDB() {
            return base.Invoke<bool>("IsDataMovingDB", new Carpa.Collections.HashObject());
        }
        
        /// <summary>
        /// DataMovingState also yields a bool, through the handler here and directly in the next
        /// overload.
        /// </summary>
        public void DataMovingState(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("DataMovingState", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        public bool DataMovingState() {
            return base.Invoke<bool>("DataMovingState", new Carpa.Collections.HashObject());
        }
        
        /// <summary>
        /// Sends a table name, a source list and a target IHashObject under three keys, and the int
        /// result reaches onSuccess. This call has no direct-return overload.
        /// </summary>
        public void DataMovingUpdate(string tableName, System.Collections.IList baseInfoListfrom, Carpa.Collections.IHashObject baseInfoTarget, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "tableName",
                    "baseInfoListfrom",
                    "baseInfoTarget"};
            object[] __paramValues1 = new object[] {
                    tableName,
                    baseInfoListfrom,
                    baseInfoTarget};
            base.Invoke("DataMovingUpdate", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
        
        /// <summary>
        /// Uses the non-generic handler with no arguments, and it has no overload without a
        /// handler.
        /// </summary>
        public void DataMovingSelect(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DataMovingSelect", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        /// <summary>
        /// Checks by table name and typeid. The arrays are paired by index, so tabname must stay
        /// first in both.
        /// </summary>
        public void IsExistsSelectedId(string tabname, string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] __paramNames2 = new string[] {
                    "tabname",
                    "typeid"};
            object[] __paramValues2 = new object[] {
                    tabname,
                    typeid};
            base.Invoke("IsExistsSelectedId", new Carpa.Collections.HashObject(__paramNames2, __paramValues2), onSuccess, null);
        }
        
        /// <summary>
        /// Sends the same request as above but returns the bool directly.
        /// </summary>
        public bool IsExistsSelectedId(string tabname, string typeid) {
            string[] __paramNames3 = new string[] {
                    "tabname",
                    "typeid"};
            object[] __paramValues3 = new object[] {
                    tabname,
                    typeid};
            return base.Invoke<bool>("IsExistsSelectedId", new Carpa.Collections.HashObject(__paramNames3, __paramValues3));
        }
        
        /// <summary>
        /// Uses a handler without a typed result. The next overload calls the two-argument Invoke
        /// and returns nothing.
        /// </summary>
        public void DoStartMoving(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DoStartMoving", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        public void DoStartMoving() {
            base.Invoke("DoStartMoving", new Carpa.Collections.HashObject());
        }
        
        /// <summary>
        /// DoCheckPosEnable sends no arguments and yields a bool, through onSuccess here and
        /// directly in the next overload.
        /// </summary>
        public void DoCheckPosEnable(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("DoCheckPosEnable", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        public bool DoCheckPosEnable() {
            return base.Invoke<bool>("DoCheckPosEnable", new Carpa.Collections.HashObject());
        }
        
        /// <summary>
        /// UpdateUser takes no arguments and reports no typed result in either form.
        /// </summary>
        public void UpdateUser(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("UpdateUser", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        public void UpdateUser() {
            base.Invoke("UpdateUser", new Carpa.Collections.HashObject());
        }
    }
}
