/*
 * Exposes GetTalkBackOver, which sends a bill number id string and gets an int back, either
 * through onSuccess or as the return value.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
    public class RepairTalkBackAwokeReportServiceProxy:PageServiceProxy
    {
    	public RepairTalkBackAwokeReportServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.RepairTalkBackAwokeReportService.ajax") {}
        
        
        
        
        //此回访单随工单是否已经回访完成 
        
		public void GetTalkBackOver(string billnumberid,
			Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			Invoke<int>("GetTalkBackOver",
				new Carpa.Collections.HashObject(new string[]{"billnumberid"},new object[]{billnumberid}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returns Invoke's int directly, and the key "billnumberid" matches the callback form.
		/// </summary>
		public int GetTalkBackOver(string billnumberid) {
			return Invoke<int>("GetTalkBackOver",
				new Carpa.Collections.HashObject(new string[]{"billnumberid"},new object[]{billnumberid}));
		}
    }
}
