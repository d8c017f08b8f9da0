/*
 * Client proxy built on MoneyBillServiceProxy for the FixedDepBillService ajax address. It adds
 * GetStopDepartment in both callback and returning forms.
 */
namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class FixedDepBillServiceProxy : Proxy.MoneyBillServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public FixedDepBillServiceProxy() :
            base("CarpaServer/CarpaServer.Vch.FixedDepBillService.ajax")
        { }//end public FixedDepBillServiceProxy()

        /// <summary>
        /// The rowIndexAndDtypeids hash is sent as one value under its own name, and the remote
        /// IList is handed to onSuccess.
        /// </summary>
        public void GetStopDepartment(Carpa.Collections.IHashObject rowIndexAndDtypeids, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetStopDepartment", new Carpa.Collections.HashObject(new string[] { "rowIndexAndDtypeids" }, new object[] { rowIndexAndDtypeids }), onSuccess, null);
        }

        /// <summary>
        /// This makes the same remote call but returns the IList from Invoke directly.
        /// </summary>
        public System.Collections.IList GetStopDepartment(Carpa.Collections.IHashObject rowIndexAndDtypeids)
        {
            return Invoke<System.Collections.IList>("GetStopDepartment", new Carpa.Collections.HashObject(new string[] { "rowIndexAndDtypeids" }, new object[] { rowIndexAndDtypeids }));
        }

    }//end public class FixedDepBillServiceProxy : Proxy.MoneyBillServiceProxy
}//end namespace CarpaServer.Vch.Proxy
