namespace CarpaServer.vch.Proxy {
    using System.Collections;
    using Carpa.Collections;

    #region MoneyBillServiceProxy
    /// <summary>
    /// MoneyBill货币票据
    /// </summary>
    public class MoneyBillServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// Every MoneyBillService method below, both sync and async, shares this one address.
        /// </summary>
        public MoneyBillServiceProxy() : base("CarpaServer/CarpaServer.vch.MoneyBillService.ajax") {}

        #region LoadBillFromBtn(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 LoadBillFromBtn(IHashObject Params)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : LoadBillFromBtn</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void LoadBillFromBtn(IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // This is the asynchronous form. The key "Params" is capitalised to match the server
            // parameter, and null means no failure callback.
            this.Invoke("LoadBillFromBtn", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}), onSuccess, null);
        }
        #endregion

        #region LoadBillFromBtn(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 LoadBillFromBtn(IHashObject Params)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : LoadBillFromBtn</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <return>Carpa.Collections.IHashObject</return>
        public IHashObject LoadBillFromBtn(IHashObject Params) {
            // This is the synchronous form and blocks until the reply arrives. Its key list must
            // stay identical to the async overload above.
            return this.Invoke<Carpa.Collections.IHashObject>("LoadBillFromBtn", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}));
        }
        #endregion

        #region SaveBill(Bill)
        /// <summary>
        /// 服务器端MoneyBillService方法 SaveBill(IHashObject Bill)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : SaveBill</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Bill</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Bill">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void SaveBill(IHashObject Bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The key "Bill" keeps the server's capitalisation. The saved result returns through
            // onSuccess.
            this.Invoke("SaveBill", new Carpa.Collections.HashObject(new string[]{"Bill"}, new object[]{Bill}), onSuccess, null);
        }
        #endregion

        #region SaveBill(Bill)
        /// <summary>
        /// 服务器端MoneyBillService方法 SaveBill(IHashObject Bill)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : SaveBill</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Bill</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Bill">Carpa.Collections.IHashObject对象。</param>
        /// <return>Carpa.Collections.IHashObject</return>
        public IHashObject SaveBill(IHashObject Bill) {
            // This is the synchronous SaveBill. It blocks the caller and returns the server's hash
            // object directly.
            return this.Invoke<Carpa.Collections.IHashObject>("SaveBill", new Carpa.Collections.HashObject(new string[]{"Bill"}, new object[]{Bill}));
        }
        #endregion

        #region BillAuditing(Bill, ifConfirm, billIndexType, vchcode)
        /// <summary>
        /// 服务器端MoneyBillService方法 BillAuditing(IHashObject Bill,bool ifConfirm,int billIndexType,int vchcode)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : BillAuditing</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Bill</term><description>Carpa.Collections.IHashObject对象。</description></item>
        ///     <item><term>ifConfirm</term><description>bool对象。</description></item>
        ///     <item><term>billIndexType</term><description>int对象。</description></item>
        ///     <item><term>vchcode</term><description>int对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Bill">Carpa.Collections.IHashObject对象。</param>
        /// <param name="ifConfirm">bool对象。</param>
        /// <param name="billIndexType">int对象。</param>
        /// <param name="vchcode">int对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void BillAuditing(IHashObject Bill, bool ifConfirm, int billIndexType, int vchcode, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // The four keys and values are paired by position. Reordering one array without the
            // other sends values under the wrong names. The non-generic handler means no result
            // value is passed back.
            this.Invoke("BillAuditing", new Carpa.Collections.HashObject(new string[]{"Bill", "ifConfirm", "billIndexType", "vchcode"}, new object[]{Bill, ifConfirm, billIndexType, vchcode}), onSuccess, null);
        }
        #endregion

        #region BillAuditing(Bill, ifConfirm, billIndexType, vchcode)
        /// <summary>
        /// 服务器端MoneyBillService方法 BillAuditing(IHashObject Bill,bool ifConfirm,int billIndexType,int vchcode)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : BillAuditing</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Bill</term><description>Carpa.Collections.IHashObject对象。</description></item>
        ///     <item><term>ifConfirm</term><description>bool对象。</description></item>
        ///     <item><term>billIndexType</term><description>int对象。</description></item>
        ///     <item><term>vchcode</term><description>int对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Bill">Carpa.Collections.IHashObject对象。</param>
        /// <param name="ifConfirm">bool对象。</param>
        /// <param name="billIndexType">int对象。</param>
        /// <param name="vchcode">int对象。</param>
        public void BillAuditing(IHashObject Bill, bool ifConfirm, int billIndexType, int vchcode) {
            // This synchronous form returns nothing, and the key and value order must mirror the
            // async overload.
            this.Invoke("BillAuditing", new Carpa.Collections.HashObject(new string[]{"Bill", "ifConfirm", "billIndexType", "vchcode"}, new object[]{Bill, ifConfirm, billIndexType, vchcode}));
        }
        #endregion

        #region QueryBtypeInfo(typeid, vchtype)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryBtypeInfo(string typeid,string vchtype)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryBtypeInfo</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>typeid</term><description>string对象。</description></item>
        ///     <item><term>vchtype</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="typeid">string对象。</param>
        /// <param name="vchtype">string对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void QueryBtypeInfo(string typeid, string vchtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The order of typeid and vchtype in both arrays must correspond, because each value
            // binds to the key at the same index.
            this.Invoke("QueryBtypeInfo", new Carpa.Collections.HashObject(new string[]{"typeid", "vchtype"}, new object[]{typeid, vchtype}), onSuccess, null);
        }
        #endregion

        #region QueryBtypeInfo(typeid, vchtype)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryBtypeInfo(string typeid,string vchtype)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryBtypeInfo</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>typeid</term><description>string对象。</description></item>
        ///     <item><term>vchtype</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="typeid">string对象。</param>
        /// <param name="vchtype">string对象。</param>
        /// <return>Carpa.Collections.IHashObject</return>
        public IHashObject QueryBtypeInfo(string typeid, string vchtype) {
            // This is the synchronous form and uses the same two keys in the same order as the
            // async call.
            return this.Invoke<Carpa.Collections.IHashObject>("QueryBtypeInfo", new Carpa.Collections.HashObject(new string[]{"typeid", "vchtype"}, new object[]{typeid, vchtype}));
        }
        #endregion

        #region SaveBillToGatheringDly(Bill)
        /// <summary>
        /// 服务器端MoneyBillService方法 SaveBillToGatheringDly(IHashObject Bill)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : SaveBillToGatheringDly</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Bill</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Bill">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void SaveBillToGatheringDly(IHashObject Bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // This is the asynchronous form. Its key "Bill" must match the server parameter of
            // SaveBillToGatheringDly.
            this.Invoke("SaveBillToGatheringDly", new Carpa.Collections.HashObject(new string[]{"Bill"}, new object[]{Bill}), onSuccess, null);
        }
        #endregion

        #region SaveBillToGatheringDly(Bill)
        /// <summary>
        /// 服务器端MoneyBillService方法 SaveBillToGatheringDly(IHashObject Bill)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : SaveBillToGatheringDly</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Bill</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Bill">Carpa.Collections.IHashObject对象。</param>
        /// <return>Carpa.Collections.IHashObject</return>
        public IHashObject SaveBillToGatheringDly(IHashObject Bill) {
            // This is the synchronous form and blocks until the server returns the hash object.
            return this.Invoke<Carpa.Collections.IHashObject>("SaveBillToGatheringDly", new Carpa.Collections.HashObject(new string[]{"Bill"}, new object[]{Bill}));
        }
        #endregion

        #region QueryBtypeYSYFTotal(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryBtypeYSYFTotal(IHashObject Params)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryBtypeYSYFTotal</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void QueryBtypeYSYFTotal(IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The key "Params" must stay capitalised as on the server.
            this.Invoke("QueryBtypeYSYFTotal", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}), onSuccess, null);
        }
        #endregion

        #region QueryBtypeYSYFTotal(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryBtypeYSYFTotal(IHashObject Params)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryBtypeYSYFTotal</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <return>Carpa.Collections.IHashObject</return>
        public IHashObject QueryBtypeYSYFTotal(IHashObject Params) {
            // This is the synchronous form. It shares name and key strings with the async overload
            // above.
            return this.Invoke<Carpa.Collections.IHashObject>("QueryBtypeYSYFTotal", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}));
        }
        #endregion

        #region QueryGridBaseInfo(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryGridBaseInfo(IHashObject Params)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryGridBaseInfo</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void QueryGridBaseInfo(IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess) {
            // The result is a list, not a hash object, so onSuccess takes IList.
            this.Invoke("QueryGridBaseInfo", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}), onSuccess, null);
        }
        #endregion

        #region QueryGridBaseInfo(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryGridBaseInfo(IHashObject Params)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryGridBaseInfo</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <return>System.Collections.IList</return>
        public IList QueryGridBaseInfo(IHashObject Params) {
            // This is the synchronous form, and it returns the list typed as
            // System.Collections.IList.
            return this.Invoke<System.Collections.IList>("QueryGridBaseInfo", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}));
        }
        #endregion

        #region QueryBtypeBillBalance(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryBtypeBillBalance(IHashObject Params)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryBtypeBillBalance</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void QueryBtypeBillBalance(IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // This is the asynchronous form. The balance result arrives as a hash object in
            // onSuccess.
            this.Invoke("QueryBtypeBillBalance", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}), onSuccess, null);
        }
        #endregion

        #region QueryBtypeBillBalance(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryBtypeBillBalance(IHashObject Params)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryBtypeBillBalance</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <return>Carpa.Collections.IHashObject</return>
        public IHashObject QueryBtypeBillBalance(IHashObject Params) {
            // This is the synchronous form and blocks until the balance result is returned.
            return this.Invoke<Carpa.Collections.IHashObject>("QueryBtypeBillBalance", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}));
        }
        #endregion

        #region QueryBaseInfo_GetDtypeFromEtype(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryBaseInfo_GetDtypeFromEtype(IHashObject Params)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryBaseInfo_GetDtypeFromEtype</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void QueryBaseInfo_GetDtypeFromEtype(IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The method name contains an underscore and must be sent exactly as the server
            // declares it.
            this.Invoke("QueryBaseInfo_GetDtypeFromEtype", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}), onSuccess, null);
        }
        #endregion

        #region QueryBaseInfo_GetDtypeFromEtype(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 QueryBaseInfo_GetDtypeFromEtype(IHashObject Params)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : QueryBaseInfo_GetDtypeFromEtype</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <return>Carpa.Collections.IHashObject</return>
        public IHashObject QueryBaseInfo_GetDtypeFromEtype(IHashObject Params) {
            // This is the synchronous form and uses the same underscore name string as the async
            // overload.
            return this.Invoke<Carpa.Collections.IHashObject>("QueryBaseInfo_GetDtypeFromEtype", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}));
        }
        #endregion

        #region GetVchNumber(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 GetVchNumber(IHashObject Params)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : GetVchNumber</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void GetVchNumber(IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // This is the asynchronous form. The result hash object reaches onSuccess, and null
            // means no failure callback.
            this.Invoke("GetVchNumber", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}), onSuccess, null);
        }
        #endregion

        #region GetVchNumber(Params)
        /// <summary>
        /// 服务器端MoneyBillService方法 GetVchNumber(IHashObject Params)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : GetVchNumber</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>Params</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="Params">Carpa.Collections.IHashObject对象。</param>
        /// <return>Carpa.Collections.IHashObject</return>
        public IHashObject GetVchNumber(IHashObject Params) {
            // This is the synchronous form and blocks the caller until the number request returns.
            return this.Invoke<Carpa.Collections.IHashObject>("GetVchNumber", new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params}));
        }
        #endregion

        #region GetBillInfoEx(vchcode, isOrder)
        /// <summary>
        /// 服务器端MoneyBillService方法 GetBillInfoEx(int vchcode,bool isOrder)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : GetBillInfoEx</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>vchcode</term><description>int对象。</description></item>
        ///     <item><term>isOrder</term><description>bool对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="vchcode">int对象。</param>
        /// <param name="isOrder">bool对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void GetBillInfoEx(int vchcode, bool isOrder, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess) {
            // The vchcode and isOrder values are paired with their keys by index. This method has
            // only an async form.
            this.Invoke("GetBillInfoEx", new Carpa.Collections.HashObject(new string[]{"vchcode", "isOrder"}, new object[]{vchcode, isOrder}), onSuccess, null);
        }
        #endregion

        #region BillIsFromZDT(vchcode)
        /// <summary>
        /// 服务器端MoneyBillService方法 BillIsFromZDT(int vchcode)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : BillIsFromZDT</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>vchcode</term><description>int对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="vchcode">int对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void BillIsFromZDT(int vchcode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // This is the asynchronous form, and the bool answer reaches onSuccess.
            this.Invoke("BillIsFromZDT", new Carpa.Collections.HashObject(new string[]{"vchcode"}, new object[]{vchcode}), onSuccess, null);
        }
        #endregion

        #region BillIsFromZDT(vchcode)
        /// <summary>
        /// 服务器端MoneyBillService方法 BillIsFromZDT(int vchcode)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.MoneyBillService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.MoneyBillService</para>
        /// <para>Method名字 : BillIsFromZDT</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>vchcode</term><description>int对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="vchcode">int对象。</param>
        /// <return>bool</return>
        public bool BillIsFromZDT(int vchcode) {
            // This is the synchronous form. It returns the bool directly and blocks until the
            // server replies.
            return this.Invoke<bool>("BillIsFromZDT", new Carpa.Collections.HashObject(new string[]{"vchcode"}, new object[]{vchcode}));
        }
        #endregion
    }
    #endregion

}
