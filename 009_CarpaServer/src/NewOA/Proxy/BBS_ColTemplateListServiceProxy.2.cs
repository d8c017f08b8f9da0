/*
 * Client proxy for the NewOA BBS_ColTemplateListService ajax endpoint; delTemplate wraps obj as
 * the single named argument "obj" and passes the bool the service returns to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
	public class BBS_ColTemplateListServiceProxy : PageServiceProxy
	{
		public BBS_ColTemplateListServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColTemplateListService.ajax") { }

		public void delTemplate(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("delTemplate",new Carpa.Collections.HashObject(new string[] { "obj" },new object[] { obj }),onSuccess,null);
		}
	} // End of class BBS_ColTemplateListServiceProxy
} // End of namespace CarpaServer.NewOA.Proxy
