/*
 * Declares only a constructor that passes the PrintUpdateMsgService page path to PageServiceProxy,
 * with no operations of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-11-12 02:43:24
//

namespace CarpaServer.Print.Proxy {
	//生成的 FlowServiceProxy
	public class PrintUpdateMsgServiceProxy : Carpa.Net.PageServiceProxy {
		
		public PrintUpdateMsgServiceProxy():
			base("CarpaServer/CarpaServer.Print.PrintUpdateMsgService.ajax") {
		}
	}
}
