/*
 * A startup service contract with an authority check and an event-log call that report through
 * callbacks, plus a synchronous menu plug lookup.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaClient.Start
{
	public interface IStartService
	{
		void HasAuthority(string limName, WebServiceSucceedEventHandler<Boolean> onSuccess);
		
		void AddEventLog(string eventId, WebServiceSucceedEventHandler onSuccess);
		
		IHashObject GetMenuPlugInfo();
	}
}
