/*
 * Shop registration page. doSave saves the form, runs VerifyData's checks and sends the data to
 * Register. The service's msg is shown on every reply. A code of 0 during guided setup, where
 * PageParams has isnavigation set to true, moves the parent navigation page on with NextStep(1).
 */
using System;
using Carpa;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaServer.ShopExchange;
using CarpaServer.ShopExchange.Proxy;
using SelneFen.ShopExchange;

namespace CarpaClient.ShopExchange
{
	public class EshopRegisterAction : PageAction<EshopRegisterForm, EshopRegisterServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// The close button is hidden only when the page is opened as a guided step.
			if (PageParams.ContainsKey("isnavigation") && PageParams.GetValue<bool>("isnavigation"))
			{
				Form.closebtn.Visibility = System.Windows.Visibility.Collapsed;
			}
		}
		public void doSave(object sender, EventArgs e)
		{
			IHashObject data = Form.SaveData();
			//数据核对
			VerifyData();
			Service.Register(data,
				result =>
					{

						MessageBox.Show(result.GetValue<string>("msg"));

						if (result.GetValue<int>("code")==0)
						{
							//跳转到下一步
							if (PageParams.ContainsKey("isnavigation") && PageParams.GetValue<bool>("isnavigation"))
							{
								// The as-cast yields null when the parent form's action is some
								// other type, and then no step is taken.
								EshopNavigationAction action = Form.ParentForm.Action as EshopNavigationAction;
								if (action != null)
								{
									action.NextStep(1);
								}
							}
						}

					});
		}
		#region 数据验证
		private void VerifyData(){
			// Each failed check calls UIUtils.CheckError with true and its message; a password or
			// confirmation under 6 characters fails.
			if(Form.Pwd.Text.Length<6)
				UIUtils.CheckError(true, "密码长度请大于6个字符！");
			if(Form.CheckPwd.Text.Length<6)
				UIUtils.CheckError(true, "密码确认长度请大于6个字符！");
			if(!Form.Pwd.Text.Equals(Form.CheckPwd.Text))
				UIUtils.CheckError(true, "两次录入的密码不一致！");
			if(!SpecicialStringValidation.IsEmail(Form.Email.Text))
				UIUtils.CheckError(true, "电子邮箱格式不正确！");
			if(!SpecicialStringValidation.IsPhone(Form.Phone.Text))
				UIUtils.CheckError(true, "手机号码格式不正确！");     
		}
		#endregion

        public EshopRegisterAction(EshopRegisterForm form) : base(form) { }
        
        public EshopRegisterAction() { }


        protected override EshopRegisterForm CreateForm()
        {
            return GamlReader.LoadForm<EshopRegisterForm>("ShopExchange/EshopRegister.gaml");
        }	

        
    }
}
