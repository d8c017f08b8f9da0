/*
 * Page service proxy for the NewOA BBS_PersonalNoteAddService endpoint. Each of its three
 * callback-style calls sends one IHashObject under the key "data" through the inherited Invoke.
 */
namespace CarpaServer.NewOA.Proxy
{
	using System;
	using Carpa.Collections;
	using Carpa.Net;
	public class BBS_PersonalNoteAddServiceProxy : PageServiceProxy
	{
 public BBS_PersonalNoteAddServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_PersonalNoteAddService.ajax")
 {
 }
		public void AddNote(IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "data",
}, new object[] { data,
});
			Invoke<System.Boolean>("AddNote",p, onSuccess);
		}

		/// <summary>
		/// Modify and Del return an int through onSuccess, while AddNote returns a Boolean.
		/// </summary>
		public void Modify(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			var p = new HashObject(new string[] { "data",
}, new object[] { data,
});
			Invoke<int>("Modify",p, onSuccess);
		}

		public void Del(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			var p = new HashObject(new string[] { "data",
}, new object[] { data,
});
			Invoke<int>("Del",p, onSuccess);
		}
	}
}
