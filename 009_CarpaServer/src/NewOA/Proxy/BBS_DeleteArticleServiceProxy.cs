//
//生成于 2010-11-15 07:05:48
//
using Carpa.Collections;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaServer.NewOA.Proxy {
	//生成的 FlowServiceProxy
	public class BBS_DeleteArticleServiceProxy : Carpa.Net.PageServiceProxy {
		
		/// <summary>
		/// Fixes the BBS_DeleteArticleService page path; DoDel below names only a method, so it
		/// depends on this path.
		/// </summary>
		public BBS_DeleteArticleServiceProxy():
			base("CarpaServer/CarpaServer.NewOA.BBS_DeleteArticleService.ajax") {
		}
		// 删除
		public void DoDel( IHashObject data, Carpa.Net.WebServiceSucceedEventHandler< bool >  onSuccess ){
			// DoDel has no direct-return overload, so the bool result is available only through
			// onSuccess.
			base.Invoke< bool >("DoDel",new Carpa.Collections.HashObject( new string[]{ "data" } , new object[]{ data } ), onSuccess );
		}
	}
}
