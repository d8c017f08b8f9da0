using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2010-07-02 05:59:22
//

namespace CarpaServer.Vch.Combination.Proxy {
	//生成的 FlowServiceProxy
	public class CombinationQueryTypeDetailServiceProxy : Carpa.Net.PageServiceProxy {
		
		/// <summary>
		/// Passes the CombinationQueryTypeDetailService page path to PageServiceProxy; the class
		/// declares nothing else.
		/// </summary>
		public CombinationQueryTypeDetailServiceProxy():
			base("CarpaServer/CarpaServer.Vch.Combination.CombinationQueryTypeDetailService.ajax") {
		}
	}
}
