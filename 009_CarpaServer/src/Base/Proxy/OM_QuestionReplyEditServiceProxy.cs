/*
 * Forwards Reply with one IHashObject under the key "hashObj". It uses the non-generic Invoke and
 * handler, so the callback receives no typed result.
 */
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class OM_QuestionReplyEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		public OM_QuestionReplyEditServiceProxy() : base("CarpaServer/CarpaServer.Base.OM_QuestionReplyEditService.ajax")
		{
		}
		
		public void Reply(
		/* param */Carpa.Collections.IHashObject hashObj,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler onSuccess
		)
		{
			this.Invoke(
				"Reply",
				new Carpa.Collections.HashObject(new string[] { "hashObj" }, hashObj),
				onSuccess
			);
		}
	}
}
