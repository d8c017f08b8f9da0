/*
 * Holds just the constructor that binds the PoseRegisterPassWordModflyService page path, and
 * declares no call methods.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-09-18 11:44:48
//

namespace CarpaServer.QP.Pose.Proxy {
	//生成的 FlowServiceProxy
	public class PoseRegisterPassWordModflyServiceProxy : Carpa.Net.PageServiceProxy {
		
		public PoseRegisterPassWordModflyServiceProxy():
			base("CarpaServer/CarpaServer.QP.Pose.PoseRegisterPassWordModflyService.ajax") {
		}
	}
}
