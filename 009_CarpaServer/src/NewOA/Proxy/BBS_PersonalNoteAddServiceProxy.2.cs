/*
 * Client proxy for the NewOA BBS_PersonalNoteAddService ajax endpoint; each of its three calls
 * sends one IHashObject under the key "data" and gives the service's reply to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
	public class BBS_PersonalNoteAddServiceProxy : PageServiceProxy
	{
		public BBS_PersonalNoteAddServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_PersonalNoteAddService.ajax") { }

		public void AddNote(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("AddNote",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data }),onSuccess,null);
		}

		public void Modify(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Modify and Del report an int to their callbacks, unlike AddNote, whose callback
			// receives a bool.
			Invoke<int>("Modify",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data }),onSuccess,null);
		}

		public void Del(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("Del",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data }),onSuccess,null);
		}
	} // End of class BBS_PersonalNoteAddServiceProxy
} // End of namespace CarpaServer.NewOA.Proxy
