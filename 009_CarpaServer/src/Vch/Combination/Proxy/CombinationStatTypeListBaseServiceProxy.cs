using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2010-07-02 06:44:50
//

namespace CarpaServer.Vch.Combination.Proxy {
	//生成的 FlowServiceProxy
	public class CombinationStatTypeListBaseServiceProxy : Carpa.Net.PageServiceProxy {
		
		/// <summary>
		/// Declares only a constructor that gives the CombinationStatTypeListBaseService page path
		/// to the base class.
		/// </summary>
		public CombinationStatTypeListBaseServiceProxy():
			base("CarpaServer/CarpaServer.Vch.Combination.CombinationStatTypeListBaseService.ajax") {
		}
	}
}
