/*
 * Client proxy for the PosStoreSaleBaseService ajax path, with one call that sends a query object
 * plus six string arguments and passes the server's IHashObject to the callback.
 */
namespace CarpaServer.QP.Pose.Proxy
{
	/// <summary>
	/// PosStoreSaleBaseService 客户端代理。
	/// </summary>
	public class PosStoreSaleBaseServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:PosStoreSaleBaseServiceProxy" /> 类的新实例。
		/// </summary>
		public PosStoreSaleBaseServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosStoreSaleBaseService.ajax")
		{
		}
		
		/// <summary>
		/// 问题商品预览操作。
		/// </summary>
		public void GetSelectionInfo(global::Carpa.Collections.IHashObject queryParams, string preCheckFlag, string checkFlag, string ktypeList, string stypeList, string ktypeReverseList, string stypeReverseList, global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			const string MTD__NAME = "GetSelectionInfo";
			// Seven keys and seven values are listed in the same order; adding an argument means
			// extending both arrays at the same position.
			Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"queryParams","preCheckFlag","checkFlag","ktypeList","stypeList","ktypeReverseList","stypeReverseList"}, new object[]{queryParams,preCheckFlag,checkFlag,ktypeList,stypeList,ktypeReverseList,stypeReverseList}), onSuccess, null);
		}
	}
}
