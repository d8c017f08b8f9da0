/*
 * Receiving-type editing page built on OperationEditAction; apart from calling the base
 * Initialize, its only change is the page title it stores in PageParams.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaClient.Selector;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Base
{
	public class OperationReceiveEdit: OperationEditAction
	{
        public override void Initialize()
        {
            base.Initialize();
        }
     
        /// <summary>
        /// 收货类型标题
        /// </summary>
        public override void InitialEditTitle()
        {
            PageParams["title"] = "收货类型管理";
        }
	}
}
