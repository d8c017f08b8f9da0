/*
 * Forwards client calls to server methods at the UBarPrintService.ajax address. Each method packs
 * its arguments into a HashObject keyed by parameter name and passes it to the inherited Invoke
 * together with the remote method name. Methods that take a success handler receive their result
 * through that handler. The overloads without a handler return the result, or nothing, straight
 * from Invoke. The class keeps no state of its own, so its calls need no particular order.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class UBarPrintServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UBarPrintServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.UBarPrintService.ajax") {
        }
        
        /// <summary>
        /// printNo is an int and isprintno a bool, so both are boxed into the object array. Both
        /// prices travel as strings.
        /// </summary>
        public void SetPrintParameter(int printNo, string price, string price2, bool isprintno, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // Names and values are paired by position, so any change to the order of one array
            // must also be made to the other.
            string[] __paramNames1 = new string[] {
                    "printNo",
                    "price",
                    "price2",
                    "isprintno"};
            object[] __paramValues1 = new object[] {
                    printNo,
                    price,
                    price2,
                    isprintno};
            // Unlike the typed handlers elsewhere in this class, this one is the non-generic
            // handler, and null fills the last Invoke argument.
            base.Invoke("SetPrintParameter", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
        
        /// <summary>
        /// Passes the whole IHashObject under the single key ho. The bool result comes back through
        /// onSuccess.
        /// </summary>
        public void AddPrintNo(Carpa.Collections.IHashObject ho, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] __paramNames2 = new string[] {
                    "ho"};
            object[] __paramValues2 = new object[] {
                    ho};
            base.Invoke("AddPrintNo", new Carpa.Collections.HashObject(__paramNames2, __paramValues2), onSuccess, null);
        }
        
        public void GetPtypeuniqueset(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames3 = new string[] {
                    "ptypeid"};
            object[] __paramValues3 = new object[] {
                    ptypeid};
            base.Invoke("GetPtypeuniqueset", new Carpa.Collections.HashObject(__paramNames3, __paramValues3), onSuccess, null);
        }
        
        /// <summary>
        /// Sends the same remote request as the overload above, but returns the int from
        /// Invoke&lt;int&gt; directly instead of through a handler.
        /// </summary>
        public int GetPtypeuniqueset(string ptypeid) {
            string[] __paramNames4 = new string[] {
                    "ptypeid"};
            object[] __paramValues4 = new object[] {
                    ptypeid};
            return base.Invoke<int>("GetPtypeuniqueset", new Carpa.Collections.HashObject(__paramNames4, __paramValues4));
        }
        
        public void UpdatePrintSequenceNo(string printNo, string barcodeId, string fullbarcode, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            string[] __paramNames5 = new string[] {
                    "printNo",
                    "barcodeId",
                    "fullbarcode"};
            object[] __paramValues5 = new object[] {
                    printNo,
                    barcodeId,
                    fullbarcode};
            base.Invoke("UpdatePrintSequenceNo", new Carpa.Collections.HashObject(__paramNames5, __paramValues5), onSuccess, null);
        }
        
        /// <summary>
        /// Handler-free variant of UpdatePrintSequenceNo. It calls the two-argument Invoke and
        /// returns nothing, so the caller gets no result.
        /// </summary>
        public void UpdatePrintSequenceNo(string printNo, string barcodeId, string fullbarcode) {
            string[] __paramNames6 = new string[] {
                    "printNo",
                    "barcodeId",
                    "fullbarcode"};
            object[] __paramValues6 = new object[] {
                    printNo,
                    barcodeId,
                    fullbarcode};
            base.Invoke("UpdatePrintSequenceNo", new Carpa.Collections.HashObject(__paramNames6, __paramValues6));
        }
        
        /// <summary>
        /// The string result arrives through onSuccess. The remote name given to Invoke is the
        /// literal GetExprotToExcelData, which is separate from this method's C# name.
        /// </summary>
        public void GetExprotToExcelData(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            string[] __paramNames7 = new string[] {
                    "param"};
            object[] __paramValues7 = new object[] {
                    param};
            base.Invoke("GetExprotToExcelData", new Carpa.Collections.HashObject(__paramNames7, __paramValues7), onSuccess, null);
        }
    }
}
