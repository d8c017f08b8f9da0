/*
 * Page service proxy for the NewOA BBS_PersonalAddMailService endpoint. Each method wraps one
 * argument in a HashObject keyed by its parameter name and passes it to the inherited Invoke,
 * always in callback form. SendMail returns a Boolean, while the attachment calls GetAttachInfo,
 * SaveData and DelFile return an IHashObject.
 */
namespace CarpaServer.NewOA.Proxy
{
	using System;
	using Carpa.Collections;
	using Carpa.Net;
	public class BBS_PersonalAddMailServiceProxy : PageServiceProxy
	{
 public BBS_PersonalAddMailServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_PersonalAddMailService.ajax")
 {
 }
		/// <summary>
		/// The id is sent as an int under the key "fileid", not as a string.
		/// </summary>
		public void GetAttachInfo(int fileid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			var p = new HashObject(new string[] { "fileid",
}, new object[] { fileid,
});
			Invoke<Carpa.Collections.IHashObject>("GetAttachInfo",p, onSuccess);
		}

		/// <summary>
		/// Unlike the other three calls here, this one yields a Boolean rather than an IHashObject.
		/// </summary>
		public void SendMail(IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "data",
}, new object[] { data,
});
			Invoke<System.Boolean>("SendMail",p, onSuccess);
		}

		public void SaveData(IHashObject fileInfo, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			var p = new HashObject(new string[] { "fileInfo",
}, new object[] { fileInfo,
});
			Invoke<Carpa.Collections.IHashObject>("SaveData",p, onSuccess);
		}

		public void DelFile(IHashObject obj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			var p = new HashObject(new string[] { "obj",
}, new object[] { obj,
});
			Invoke<Carpa.Collections.IHashObject>("DelFile",p, onSuccess);
		}
	}
}
