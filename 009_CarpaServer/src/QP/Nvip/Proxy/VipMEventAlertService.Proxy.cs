namespace CarpaServer.QP.Nvip.Proxy
{
    /// <summary>
    /// 会员资料->会员管理服务客户端
    /// </summary>
    public class VipMEventAlertServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public VipMEventAlertServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Nvip.VipMEventAlertService.ajax")
        { }//end public VipMEventAlertServiceProxy()

		/// <summary>
		/// Only an asynchronous form exists; the key "PagerId" is case-sensitive and must match the
		/// server parameter.
		/// </summary>
		public void getAllDataTable(string PagerId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("getAllDataTable", new Carpa.Collections.HashObject(new string[] { "PagerId" }, new object[] { PagerId }), onSuccess, null);
		}
	
    }//end public class VipMEventAlertServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.QP.Nvip.Proxy
