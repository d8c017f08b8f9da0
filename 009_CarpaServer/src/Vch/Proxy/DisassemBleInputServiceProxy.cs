/*
 * Only binds the DisassemBleInputService page path through the base constructor, and adds no
 * operations.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-04-11 09:51:30
//

namespace CarpaServer.Vch.Proxy {
	//生成的 FlowServiceProxy
	public class DisassemBleInputServiceProxy : Carpa.Net.PageServiceProxy {
		
		public DisassemBleInputServiceProxy():
			base("CarpaServer/CarpaServer.Vch.DisassemBleInputService.ajax") {
		}
	}
}
