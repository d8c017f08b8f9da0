/*
 * Declares only a constructor that gives the ItemClassifyInputService page path to
 * PageServiceProxy, and adds no operations of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-01-06 09:17:48
//

namespace CarpaServer.Base.Proxy {
	//生成的 FlowServiceProxy
	public class ItemClassifyInputServiceProxy : Carpa.Net.PageServiceProxy {
		
		public ItemClassifyInputServiceProxy():
			base("CarpaServer/CarpaServer.Base.ItemClassifyInputService.ajax") {
		}
	}
}
