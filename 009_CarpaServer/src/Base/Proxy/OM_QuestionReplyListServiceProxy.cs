using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// CarpaServer.Base.OM_QuestionReplyListServiceProxy
	/// </summary>
	public class OM_QuestionReplyListServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// OM_QuestionReplyListServiceProxy类的构造函数
		/// </summary>
		public OM_QuestionReplyListServiceProxy() : base("CarpaServer/CarpaServer.Base.OM_QuestionReplyListService.ajax") { }
	}
}
