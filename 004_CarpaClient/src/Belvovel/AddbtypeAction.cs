/*
 * Shows a form for binding a merchant to a type: it prefills the merchant name, sends the saved
 * form data plus the type id to the service, and reports the service's answer.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Belvovel.Proxy;

namespace CarpaClient.Belvovel
{
    /// <summary>
    /// 添加商户类型操作
    /// </summary>
    public class AddbtypeAction : PageAction<AddbtypeForm, AddbtypeServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Prefills the merchant name from the "fullname" page parameter passed in by the
            // opening page.
            Form.merchantname.Text = base.PageParams.GetValue<string>("fullname");
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender">事件来源对象</param>
        /// <param name="e">事件对象</param>
        internal void DoOk( object sender, EventArgs e )
        {
            var commandParams = Form.SaveData();
            // Set after SaveData, so the "typeid" page parameter overwrites any "btypeid" value
            // the form itself produced.
            commandParams["btypeid"] = base.PageParams.GetValue<string>("typeid");
            Service.BindMerchant( commandParams, result =>
            {
                    // Success is only a "code" equal to the string "0"; any other code shows the
                    // server's "msg" text instead.
                    if (result["code"].Equals("0"))
                    {
                        base.Form.DoOk();
                        UIUtils.CheckError(true, "绑定成功");
                    }
                    else
                    {
                        UIUtils.CheckError(true, result["msg"].ToString());
                    }
            } );
        }

        public AddbtypeAction( AddbtypeForm form ) : base( form )
        {
        }

        public AddbtypeAction()
        {
        }

        protected override AddbtypeForm CreateForm()
        {
            return GamlReader.LoadForm<AddbtypeForm>( "Belvovel/Addbtype.gaml" );
        }
    }
}
