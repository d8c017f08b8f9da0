/*
 * Wraps the VacationSetupService endpoint with a DelData call. It sends a hash object under "data"
 * and uses a non-generic callback that carries no result.
 */
namespace CarpaServer.Attendance.Proxy
{
	public class VacationSetupServiceProxy : Carpa.Net.PageServiceProxy
	{
		public VacationSetupServiceProxy() : base("CarpaServer/CarpaServer.Attendance.VacationSetupService.ajax") {}

		public void DelData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("DelData",new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
		}

	}
} 
