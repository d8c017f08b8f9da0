/*
 * Client proxy for the ImportPickBillService ajax path, with one call that sends five string
 * settings and expects no typed reply.
 */
namespace CarpaServer.QP.Stat.Proxy
{
	/// <summary>
	/// ImportPickBillService 客户端代理。
	/// </summary>
	public class ImportPickBillServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:ImportPickBillServiceProxy" /> 类的新实例。
		/// </summary>
		public ImportPickBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.ImportPickBillService.ajax")
		{
		}
		public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, global::Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			const string MTD__NAME = "SaveUserConfigData";
			// Every setting, begindate included, travels as a string, so any formatting is up to
			// the caller.
			Invoke(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"url","loadbilltype","begindate","loadbillstate","nflag"}, new object[]{url,loadbilltype,begindate,loadbillstate,nflag}), onSuccess, null);
		}
	}
}
