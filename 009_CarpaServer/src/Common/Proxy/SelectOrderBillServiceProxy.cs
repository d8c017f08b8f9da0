/*
 * Client-side proxy for the CarpaServer.Common.SelectOrderBillService ajax endpoint, whose path is
 * given to the PageServiceProxy base constructor. Each method packs its arguments into a
 * HashObject of parameter names paired with values. It then hands that object, with the remote
 * operation name, to the inherited Invoke. CheckBillUsed and CheckHasSaleOrder each have two
 * forms: one delivers the result to an onSuccess handler and returns nothing, the other returns
 * the typed result of Invoke. SaveUserConfigData exists only in the handler form.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	///<summary>
    ///SelectOrderBillServiceProxy
    ///</summary>
    public class SelectOrderBillServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///SelectOrderBillServiceProxy
        ///</summary>
        public SelectOrderBillServiceProxy() : base("CarpaServer/CarpaServer.Common.SelectOrderBillService.ajax") { }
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
			 // The key array and the value array are matched by position, so the five keys must
			 // stay in the same order as the five arguments; the trailing commas add no elements.
			 var __args = new HashObject(new string[]{"url","loadbilltype","begindate","loadbillstate","nflag",},new object[]{url,loadbilltype,begindate,loadbillstate,nflag,});
			 // The untyped Invoke is used because this operation is declared with no result, so
			 // onSuccess is a plain handler; null is passed as the final argument.
			 Invoke("SaveUserConfigData",__args,onSuccess,null);
		}

		#endregion
		#region CheckBillUsed

		///<summary>
		///CheckBillUsed
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>int</returns>
		public void CheckBillUsed(int billnumberid,WebServiceSucceedEventHandler<int> onSuccess)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 // The operation name string is what selects the remote method, so renaming this C#
			 // method does not change what is called, and a typo here is not caught at compile
			 // time.
			 Invoke<int>("CheckBillUsed",__args,onSuccess,null);
		}

		///<summary>
		///CheckBillUsed
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<returns>int</returns>
		public int CheckBillUsed(int billnumberid)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 // Same request as the handler overload, but the int comes back as the return value of
			 // this call instead of through a handler.
			 return Invoke<int>("CheckBillUsed",__args);
		}

		#endregion
		#region CheckHasSaleOrder

		///<summary>
		///CheckHasSaleOrder
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>bool</returns>
		public void CheckHasSaleOrder(int billnumberid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 Invoke<bool>("CheckHasSaleOrder",__args,onSuccess,null);
		}

		///<summary>
		///CheckHasSaleOrder
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<returns>bool</returns>
		public bool CheckHasSaleOrder(int billnumberid)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 // The bool is returned directly from Invoke; both overloads use the identical key
			 // "billnumberid", which must match on each path.
			 return Invoke<bool>("CheckHasSaleOrder",__args);
		}

		#endregion
	}
}
