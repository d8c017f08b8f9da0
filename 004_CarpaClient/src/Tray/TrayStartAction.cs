/*
 * Backs the tray start page, a hub of administration tasks. The Tag string on each button selects
 * which page action doShowPage creates and shows modally. Other handlers lock the screen, refresh
 * or close the host browser, check the services and switch login. Initialize shows the cloud
 * account entry only when the server context flag isCloudTrayModel is the string "1".
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using System.Windows.Browser;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Tray
{
	public class TrayStartAction: PageAction<TrayStartForm, CarpaServer.Tray.Proxy.TrayStartServiceProxy>
	{  
		public override void Initialize()
		{
			base.Initialize();
			Form.yunZT.IsVisible =  this.ServerContext["isCloudTrayModel"].ToString() == "1";  
		}

		public void doShowPage(object sender,EventArgs e)
		{
			// The sender must be a FrameworkElement with a Tag, and the tag text is matched
			// exactly against the cases below.
			string item = (sender as FrameworkElement).Tag.ToString();
			PageAction action = null;
			switch (item)
			{
				// LoginMode runs its own dialog and leaves action null, as does any unknown tag,
				// so nothing further opens.
				case "LoginMode":
					LoginModel ();
					break;
				case "BackUpData":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(BackUpDataAction));
					break;
				case "RestoreData":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(RestoreDataAction));
					break;
				case "AutoBackUp":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(AutoBackUpAction));
					break;
				case "ShrinkFileLog":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(ShrinkFileLogAction));
					break;
				case "ManageAllZT":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(AccountManageAction));
					action.PageParams["type"] = "manage";
					break;
				case "ManageAllYunZT":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(accountYunManageAction));
					action.PageParams["type"] = "manage";
					break;
				case "DataTransfer":
					// DataTransfer reuses the account management page and differs from ManageAllZT
					// only by the type value "data".
					action = Plug.ObjectFactory.Create<PageAction>(typeof(AccountManageAction));
					action.PageParams["type"] = "data";
					break;
				case "CreateNewZT":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(AddAccountAction));
					break;
				case "SetVer":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(SetVerCodeAction));
					break;
				case "DataBaseClean":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(DataBaseCleanAction));
					break;
				case "uplogoimg":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(UpLogoImgAction));
					break;
				case "TY":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(XTTYAction));
					break;
				case "PlugManage":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(Plug.PlugAdminAction));
					break;
					
				case "Register":
					// Register asks the service whether cloud mode is on, then opens either the
					// trusteeship page or the period registration page.
					if(Service.GetIsCloudModel())
						action = Plug.ObjectFactory.Create<PageAction>(typeof(TrusteeshipModelAction));
					else
						action = Plug.ObjectFactory.Create<PageAction>(typeof(PeriodRegisterAction));	
					break;
				case "OM":
					action = ObjFty.New<CarpaClient.Base.OM_ManagerListAction>();
					break;
				case "CustomerServiceMsgConfig":
					action = ObjFty.New<CarpaClient.Base.CustomerServiceMsgConfigAction>();
					break;
				case "DDingInfoConfig":
					action = ObjFty.New<DDInfoConfigAction>();
					break;
				case "TemplateConfig":
					action = Plug.ObjectFactory.Create<PageAction>(typeof(MenuTemplateConfigAction));
					break;
			}
			if(action != null)
				action.ExecuteModal();
		}
		
		void LoginModel()
		{
			var modelSelect = Plug.ObjectFactory.Create<PageAction>(typeof(LoginModeSelectAction));
			modelSelect.ExecuteModal();
			modelSelect.Form.Ok +=(sOK,eOK) => {
				
			};
		}
		
		public void CheckService(object sender,EventArgs e)
		{
			// ServicesIsStart is given an empty callback, so its result is not acted on here.
			Service.ServicesIsStart(()=>{
				
			});
		}
		
		public void doChange(object sender,EventArgs e)
		{
			new CarpaClient.CreateMenu.LoginOutMenu().ExecuteCreatPage();
		}
		
		public void LockPager(object sender,EventArgs e)
		{
			try
			{
				// The lock page is sized to the whole host area and cannot be moved or closed from
				// its title bar; any exception raised here is silently swallowed.
				Size s = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
				PageAction SystemLockAction = Plug.ObjectFactory.Create<PageAction>(typeof(SystemLockPageAction));
				SystemLockAction.Form.AllowMove = false;
				SystemLockAction.Form.ShowCloseButton = false;
				SystemLockAction.ExecuteModal();
				SystemLockAction.Form.Width = s.Width;
				SystemLockAction.Form.Height = s.Height;
			}
			catch{
			}
		}
		
		
		public void OnClosing(object sender, EventArgs e)
		{
			// Logout runs only after the user confirms.
			Galbenia.Windows.Common.MessageBox.Confirm("您确认要退出吗？",result=>{
				if(result)
				{
					Service.Logout();
					
					// Inside CarpaBrowser the host closes itself; in a plain browser the parent
					// window's opener is cleared before script closes that window.
					if(Galbenia.Windows.Common.CarpaBrowser.IsRunning)
						Galbenia.Windows.Common.CarpaBrowser.Close();
					else
					{
						HtmlPage.Window.Eval("window.parent.opener = null");
						HtmlPage.Window.Eval("window.parent.close()");
					}
				}
			});
		}
		public void test_event(object sender,EventArgs e)
		{
		}
		
		public void DoRefresh(object sender, EventArgs e)
		{
			// Refresh does nothing outside CarpaBrowser.
			if(Galbenia.Windows.Common.CarpaBrowser.IsRunning)
				Galbenia.Windows.Common.CarpaBrowser.Refresh();
		}
		
		
		public TrayStartAction(TrayStartForm form) : base(form) { }
		public TrayStartAction() { }
		
		protected override TrayStartForm CreateForm()
		{
			return GamlReader.LoadForm<CarpaClient.Tray.TrayStartForm>("Tray/TrayStart.gaml");
		}
	}
}
