using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	///<summary>
    ///LoadOrderBillServiceProxy
    ///</summary>
    public class LoadOrderBillServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///LoadOrderBillServiceProxy
        ///</summary>
        public LoadOrderBillServiceProxy() : base("CarpaServer/CarpaServer.Common.LoadOrderBillService.ajax") { }
		#region SaveUserConfigData

		///<summary>
		///SaveUserConfigData
		///</summary>
		///<param name="url">URL值</param>
		///<param name="loadbilltype">选择的单据类型</param>
		///<param name="begindate">开始日期</param>
		///<param name="loadbillstate">选择单据状态</param>
		///<param name="nflag">是否进行远程卖需求引用</param>
		///<param name="onSuccess">Succeed</param>
		public void SaveUserConfigData(string url,string loadbilltype,string begindate,string loadbillstate,string nflag,WebServiceSucceedEventHandler onSuccess)
		{
			 // This builds the same five-key argument map as
			 // SelectOrderBillServiceProxy.SaveUserConfigData but posts to this class's own
			 // service address.
			 var __args = new HashObject(new string[]{"url","loadbilltype","begindate","loadbillstate","nflag",},new object[]{url,loadbilltype,begindate,loadbillstate,nflag,});
			 Invoke("SaveUserConfigData",__args,onSuccess,null);
		}

		#endregion
		#region Search

		///<summary>
		///Search
		///</summary>
		///<param name="dbname">dbname</param>
		///<param name="usercodeOrfullname">承担提单人工号或姓名</param>
		///<param name="billtype">单据类型</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>IHashObject</returns>
		public void Search(string dbname,string usercodeOrfullname,string billtype,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			 // usercodeOrfullname is one field that can hold either a user code or a full name; it
			 // is sent unchanged for the server to match.
			 var __args = new HashObject(new string[]{"dbname","usercodeOrfullname","billtype",},new object[]{dbname,usercodeOrfullname,billtype,});
			 Invoke<IHashObject>("Search",__args,onSuccess,null);
		}

		#endregion
	}
}
