/*
 * Shows whether a cloud distribution platform account is bound, based on the values stored in
 * UserConfig, and lets the user register, bind or change the password through modal pages.
 * Initialize decides which containers are visible, and each button handler opens its child page
 * and closes this page when that page raises Ok. The "role" page parameter, when present, is
 * forwarded to the register and bind pages.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaServer.Belvovel.Proxy;

namespace CarpaClient.Belvovel
{
    public class BackgroundManageAction : PageAction<BackgroundManageForm, BackgroundManageServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Counts as bound only when name, password and id are all non-empty; any one missing
            // value shows the not-bound message and hides the bind-button container.
            if (string.IsNullOrEmpty(UserConfig.MerchantName) || string.IsNullOrEmpty(UserConfig.MerchantPassword) || string.IsNullOrEmpty(UserConfig.MerchantId))
            {
                Form.MerchantName.Label = "";
                Form.MerchantName.Text = "您当前还没有绑定云分销平台账号";
                Form.ContainerBindBtn.IsVisible = false;
            }
            else
            {
                Form.MerchantName.Label = "绑定账户：";
                Form.MerchantName.Text = UserConfig.MerchantName;
                Form.ContainerNoBindMsg.IsVisible = false;
                Form.ContainerNoBindBtn.IsVisible = false;
            }
        }

        internal void OnRegister( object sender, EventArgs e )
        {
            var action = ObjFty.New<RegisterAction>();
            string role=string.Empty;
            // The role is copied only when present, so without it the child page gets no "role"
            // key.
            if (this.PageParams.ContainsKey("role"))
            {
                role = this.PageParams["role"].ToString();
                action.PageParams["role"] = role;
            }
            action.ExecuteModal();
            // Subscribed after ExecuteModal is called, so only an Ok raised after that call
            // returns closes this page.
            action.Form.Ok+=(sender1,e1)=>
                {
                    Form.Close();
                };
        }

        internal void OnBind( object sender, EventArgs e )
        {
            var action = ObjFty.New<BindAction>();
            string role = string.Empty;
            if (this.PageParams.ContainsKey("role"))
            {
                role = this.PageParams["role"].ToString();
                action.PageParams["role"] = role;
            }
            action.ExecuteModal();
            action.Form.Ok +=(sender1, e1) =>
            {
                Form.Close();
            };
        }

        internal void OnUpdatePwd( object sender, EventArgs e )
        {
            // Unlike the register and bind pages, this page receives no role.
            var action = ObjFty.New<Belvovel_ModifyPwdAction>();
            action.ExecuteModal();
            action.Form.Ok +=(sender1, e1) =>
            {
                Form.Close();
            };
        }

        internal void load( object sender, EventArgs e )
        {
        
        }

        public BackgroundManageAction( BackgroundManageForm form ) : base( form )
        {
        }

        public BackgroundManageAction()
        {
        }

        protected override BackgroundManageForm CreateForm()
        {
            return GamlReader.LoadForm<BackgroundManageForm>( "Belvovel/BackgroundManage.gaml" );
        }
    }
}
