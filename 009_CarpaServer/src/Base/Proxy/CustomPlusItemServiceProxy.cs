/*
 * Proxy for the CustomPlusItemService endpoint with one callback call, SaveNewPulsItem. It sends
 * the IList selfdatalist together with six strings and delivers an int to onSuccess.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base;

namespace CarpaServer.Base.Proxy
{
	public class CustomPlusItemServiceProxy : PageServiceProxy
	{
		public CustomPlusItemServiceProxy()
			: base("CarpaServer/CarpaServer.Base.CustomPlusItemService.ajax")
		{
		}

		public void SaveNewPulsItem(string number, string name, IList selfdatalist, string referenceIdList, string flag, string itemids, string pid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Keys and values pair up by position in the two arrays, so a new parameter must go at
			// the same index in both and the array sizes must change together.
			Invoke<int>("SaveNewPulsItem", new HashObject(new string[7]{"number","name","selfdatalist","referenceIdList","flag","itemids","pid"}, new object[7]{number,name,selfdatalist,referenceIdList,flag,itemids,pid}), onSuccess);
		}

	}
}
