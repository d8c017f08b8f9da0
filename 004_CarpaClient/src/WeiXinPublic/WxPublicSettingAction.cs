/*
 * Page action for the WeChat official-account settings form. It pairs WxPublicSettingForm with
 * WxPublicSettingServiceProxy and builds the form from WeiXinPublic/WxPublicSetting.gaml in
 * CreateForm, while Initialize only calls the base setup.
 */
using CarpaServer.WeiXinPublic.Proxy;
namespace CarpaClient.WeiXinPublic {
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Effects;
	using System.Windows.Threading;
	
	using GraspControls;
	
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Web;
	using Galbenia.Windows.Gaml;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Controls;
	
	public class WxPublicSettingAction : PageAction<WxPublicSettingForm, WxPublicSettingServiceProxy> {
		public override void Initialize() {
			base.Initialize();
		}
		
		public WxPublicSettingAction(WxPublicSettingForm form) : 
				base(form) {
		}
		
		public WxPublicSettingAction() {
		}
		
		protected override WxPublicSettingForm CreateForm() {
			return GamlReader.LoadForm<WxPublicSettingForm>(@"WeiXinPublic/WxPublicSetting.gaml");
		}
	}
}
