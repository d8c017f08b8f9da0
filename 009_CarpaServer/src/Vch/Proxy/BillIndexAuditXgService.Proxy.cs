namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class BillIndexAuditXgServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public BillIndexAuditXgServiceProxy() :
            base("CarpaServer/CarpaServer.Vch.BillIndexAuditXgService.ajax")
        { }//end public BillIndexAuditXgServiceProxy()

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="data"></param>
        public void UpdateBillIndexInfo(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The operation name and the parameter key "data" must match the server method and its
            // parameter name exactly, since the call is bound by these strings.
            Invoke<int>("UpdateBillIndexInfo", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }

        /// <summary>
        /// 当单据openflag =1时，判断设置操作日期是否超过系统开账日期
        /// </summary>
        /// <param name="stypeid"></param>
        /// <param name="billdate"></param>
        public void CheckBillDateWhenSTypeIndependentOpen(string stypeid, System.DateTime billdate, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Both keys must match the server's parameter names; billdate is passed as a DateTime,
            // not as text, and the result arrives only through onSuccess.
            Invoke<bool>("CheckBillDateWhenSTypeIndependentOpen", new Carpa.Collections.HashObject(new string[] { "stypeid", "billdate" }, new object[] { stypeid, billdate }), onSuccess, null);
        }
    }//end public class BillIndexAuditXgServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Vch.Proxy
