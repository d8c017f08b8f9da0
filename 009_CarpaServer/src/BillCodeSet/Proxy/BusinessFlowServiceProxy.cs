using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCodeSet.Proxy
{
	public class BusinessFlowServiceProxy : PageServiceProxy
	{
		public BusinessFlowServiceProxy() : base("CarpaServer/CarpaServer.BillCodeSet.BusinessFlowService.ajax"){}
		
		/// <summary>
		/// The key "FVchTypeNo" must match the server parameter name exactly.
		/// </summary>
		public void IfNotChecked(string FVchTypeNo, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("IfNotChecked", new HashObject(new string[]{"FVchTypeNo"}, new object[]{FVchTypeNo}), onSuccess, null);
		}
		
		/// <summary>
		/// All nine values go out by name, and the five inputName slots are sent even when empty.
		/// </summary>
		public void SetFlowLevelInfo(int VchRec, int Inputn, string inputName1, string inputName2, string inputName3, string inputName4, string inputName5, string EtypeID, string sMode, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("SetFlowLevelInfo", new HashObject(new string[]{"VchRec", "Inputn", "inputName1", "inputName2", "inputName3", "inputName4", "inputName5", "EtypeID", "sMode"}, new object[]{VchRec, Inputn, inputName1, inputName2, inputName3, inputName4, inputName5, EtypeID, sMode}), onSuccess, null);
		}
	}
}
