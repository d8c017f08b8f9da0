/*
 * Two proxies derive from PageServiceProxy, and each constructor hands the base a fixed ajax path
 * naming its own grid service.
 */
using Carpa.Net;


namespace CarpaServer.Vch.AlarmOrTips.Proxy
{
	public class TipsMsgbyGridServiceProxy : PageServiceProxy
	{
		public TipsMsgbyGridServiceProxy()
			:base("CarpaServer/CarpaServer.Vch.AlarmOrTips.TipsMsgbyGridService.ajax")
		{

		}
	} /* end of TipsMsgbyGridServiceProxy */


	/// <summary>
	/// This proxy matches the tips proxy except for the alarm service path it passes to the base.
	/// </summary>
	public class AlarmMsgbyGridServiceProxy : PageServiceProxy
	{
		public AlarmMsgbyGridServiceProxy()
			:base("CarpaServer/CarpaServer.Vch.AlarmOrTips.AlarmMsgbyGridService.ajax")
		{

		}
	} /* end of AlarmMsgbyGridServiceProxy */


}
