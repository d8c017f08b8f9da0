/* 该文件定义服务代理类
 * 保存代理类时系统将自动复制到客户端工程基础类库目录保证URL的正确性
 * 此为框架生成的 Proxy 文件，请在功能系统中使用该文件。
 * 该文件为框架生成，请不要更改这里的类名和方法名称；方法中的参数是可以删除的，是不建议添加或更改的。
 */

using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// Every method follows one pattern: an operation name, a key array of parameter names, and a
    /// value array in the same order are wrapped in a HashObject and passed to the inherited
    /// Invoke. Overloads with a WebServiceSucceedEventHandler return their result through the
    /// callback. The paired overloads without one call the generic Invoke and return the result, so
    /// the caller waits for it. A protected constructor at the end lets a subclass reuse all these
    /// calls against a different service path.
    /// </summary>
    public class NewTcBillDataServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// The public constructor fixes this class's own path. Subclasses use the protected
        /// constructor at the end of the class instead.
        /// </summary>
        public NewTcBillDataServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.NewTcBillDataService.ajax")
        {

        }
        /// <summary>
        /// billnumberid is an int here, while CheckBillIsAudit and GetVoucherId take the bill
        /// number as a string. Callers holding one form need to convert it before calling the other
        /// methods.
        /// </summary>
        public void LoadBill(int billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "LoadBill";
            string[] initKey = new string[]{"billnumberid"};
            object[] initValue = new object[]{billnumberid};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public void SearchExpOrCom(string filterStr, string ntype, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string initCode = "SearchExpOrCom";
            string[] initKey = new string[]{"filterStr","ntype"};
            object[] initValue = new object[]{filterStr,ntype};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Blocking overload of SearchExpOrCom. It sends identical keys and values and returns the
        /// result instead of passing it to a callback.
        /// </summary>
        public System.Collections.IList SearchExpOrCom(string filterStr, string ntype)
        {
            string initCode = "SearchExpOrCom";
            string[] initKey = new string[]{"filterStr","ntype"};
            object[] initValue = new object[]{filterStr,ntype};
            return this.Invoke<System.Collections.IList>(initCode, new HashObject(initKey, initValue));
        }
        /// <summary>
        /// Sends the whole bill under the single key "bill" and returns an IHashObject.
        /// GetNewBillCode below sends the same shape to a different operation name.
        /// </summary>
        public void ChangeEtypeKtypeGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "ChangeEtypeKtypeGetNewBillCode";
            string[] initKey = new string[]{"bill"};
            object[] initValue = new object[]{bill};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// billtype is boxed as an int next to the string billnumberid, and the callback receives a
        /// bool.
        /// </summary>
        public void CheckBillIsAudit(string billnumberid, int billtype, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string initCode = "CheckBillIsAudit";
            string[] initKey = new string[]{"billnumberid","billtype"};
            object[] initValue = new object[]{billnumberid,billtype};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Blocking form that returns the bool directly. It keeps the same arrays as the callback
        /// form, so both send the same request.
        /// </summary>
        public bool CheckBillIsAudit(string billnumberid, int billtype)
        {
            string initCode = "CheckBillIsAudit";
            string[] initKey = new string[]{"billnumberid","billtype"};
            object[] initValue = new object[]{billnumberid,billtype};
            return this.Invoke<bool>(initCode, new HashObject(initKey, initValue));
        }
        /// <summary>
        /// The key string "billnumerid" is what goes into the HashObject, not the C# parameter
        /// name. Renaming the parameter leaves the request unchanged, but editing the key changes
        /// what is sent.
        /// </summary>
        public void GetVoucherId(string billnumerid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string initCode = "GetVoucherId";
            string[] initKey = new string[]{"billnumerid"};
            object[] initValue = new object[]{billnumerid};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Returns the string from the generic Invoke. It sends the same single entry as the
        /// callback overload.
        /// </summary>
        public string GetVoucherId(string billnumerid)
        {
            string initCode = "GetVoucherId";
            string[] initKey = new string[]{"billnumerid"};
            object[] initValue = new object[]{billnumerid};
            return this.Invoke<string>(initCode, new HashObject(initKey, initValue));
        }
        /// <summary>
        /// Sends three entries in the order ifConfirm, billIndexType, billNumberId, with the bool
        /// and the two ints boxed into the object array. The non-generic handler gets no typed
        /// result.
        /// </summary>
        public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
            string initCode = "BillAuditing";
            string[] initKey = new string[]{"ifConfirm","billIndexType","billNumberId"};
            object[] initValue = new object[]{ifConfirm,billIndexType,billNumberId};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public void GetBillDataAndStypeByBillNumberId(int billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "GetBillDataAndStypeByBillNumberId";
            string[] initKey = new string[]{"billnumberid"};
            object[] initValue = new object[]{billnumberid};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Takes no parameters, so an empty HashObject is sent. The new bill comes back as an
        /// IHashObject.
        /// </summary>
        public void NewBill(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "NewBill";
            string[] initKey = new string[]{};
            object[] initValue = new object[]{};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Blocking overload of NewBill that returns the IHashObject to the caller.
        /// </summary>
        public IHashObject NewBill()
        {
            string initCode = "NewBill";
            string[] initKey = new string[]{};
            object[] initValue = new object[]{};
            return this.Invoke<IHashObject>(initCode, new HashObject(initKey, initValue));
        }
        /// <summary>
        /// SaveBill and RevPass send the same single "bill" entry and both report an IList; only
        /// the operation name differs.
        /// </summary>
        public void SaveBill(IHashObject bill, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string initCode = "SaveBill";
            string[] initKey = new string[]{"bill"};
            object[] initValue = new object[]{bill};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public void RevPass(IHashObject bill, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string initCode = "RevPass";
            string[] initKey = new string[]{"bill"};
            object[] initValue = new object[]{bill};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Uses the same request shape as ChangeEtypeKtypeGetNewBillCode, under a different
        /// operation name.
        /// </summary>
        public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "GetNewBillCode";
            string[] initKey = new string[]{"bill"};
            object[] initValue = new object[]{bill};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public void GetVourchBillId(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "GetVourchBillId";
            string[] initKey = new string[]{"obj"};
            object[] initValue = new object[]{obj};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Blocking overload of GetVourchBillId. It sends the same "obj" entry and returns the
        /// IHashObject.
        /// </summary>
        public IHashObject GetVourchBillId(IHashObject obj)
        {
            string initCode = "GetVourchBillId";
            string[] initKey = new string[]{"obj"};
            object[] initValue = new object[]{obj};
            return this.Invoke<IHashObject>(initCode, new HashObject(initKey, initValue));
        }
        public void GetIsMonthEnd(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string initCode = "GetIsMonthEnd";
            string[] initKey = new string[]{"obj"};
            object[] initValue = new object[]{obj};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Blocking form of GetIsMonthEnd that returns the bool directly.
        /// </summary>
        public bool GetIsMonthEnd(IHashObject obj)
        {
            string initCode = "GetIsMonthEnd";
            string[] initKey = new string[]{"obj"};
            object[] initValue = new object[]{obj};
            return this.Invoke<bool>(initCode, new HashObject(initKey, initValue));
        }
        /// <summary>
        /// For a proxy of another commission bill service with the same calls.
        /// </summary>
        protected NewTcBillDataServiceProxy(string path)
            : base(path)
        {

        }
    }

}
