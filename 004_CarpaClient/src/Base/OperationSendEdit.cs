/*
 * Edit page action that keeps the inherited initialization unchanged and only writes a fixed title
 * into PageParams for the edit page.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.vch;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.Base
{
	/// <summary>发货类型管理</summary>
	public class OperationSendEdit : OperationEditAction
	{

		
		public override void Initialize()
		{
			base.Initialize();
		}

		public override void InitialEditTitle()
		{
			this.PageParams["title"] = "发货类型管理";
		}
	}
}
