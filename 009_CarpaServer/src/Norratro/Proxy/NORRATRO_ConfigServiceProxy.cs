using Carpa.Collections;
using Carpa.Net;
using System;

namespace CarpaServer.Norratro.Proxy
{
	#region Code Managed by Carpa Framework, Do Not Edit!
	public class NORRATRO_ConfigServiceProxy : PageServiceProxy
	{
		public NORRATRO_ConfigServiceProxy()
			: base("CarpaServer/CarpaServer.Norratro.NORRATRO_ConfigService.ajax")
		{

		}

		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="data">要保存的数据</param>
		public void saveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("saveData", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);
		}
	}
	#endregion
}
