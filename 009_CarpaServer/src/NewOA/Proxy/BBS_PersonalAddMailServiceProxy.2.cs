/*
 * Client proxy for the NewOA BBS_PersonalAddMailService ajax endpoint with four calls, each taking
 * only a callback form. Each call wraps its single argument under its parameter name and passes
 * null as Invoke's last argument. No state is kept between calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
	public class BBS_PersonalAddMailServiceProxy : PageServiceProxy
	{
		public BBS_PersonalAddMailServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_PersonalAddMailService.ajax") { }

		public void GetAttachInfo(int fileid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// fileid is the only argument here that is not an IHashObject; the reply comes back to
			// onSuccess as an IHashObject.
			Invoke<Carpa.Collections.IHashObject>("GetAttachInfo",new Carpa.Collections.HashObject(new string[] { "fileid" },new object[] { fileid }),onSuccess,null);
		}

		public void SendMail(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("SendMail",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data }),onSuccess,null);
		}

		public void SaveData(Carpa.Collections.IHashObject fileInfo, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// SaveData and DelFile both answer with an IHashObject rather than a bool, so their
			// callbacks receive the service's reply object.
			Invoke<Carpa.Collections.IHashObject>("SaveData",new Carpa.Collections.HashObject(new string[] { "fileInfo" },new object[] { fileInfo }),onSuccess,null);
		}

		public void DelFile(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			Invoke<Carpa.Collections.IHashObject>("DelFile",new Carpa.Collections.HashObject(new string[] { "obj" },new object[] { obj }),onSuccess,null);
		}
	} // End of class BBS_PersonalAddMailServiceProxy
} // End of namespace CarpaServer.NewOA.Proxy
