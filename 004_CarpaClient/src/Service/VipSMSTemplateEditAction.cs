/*
 * Drives the VIP SMS template edit form. Initialize binds Ctrl+S to the OK button. doOk validates
 * the template text and saves it through the service proxy. doTempTypeChange fills in preset texts
 * for template types 1 to 4. doVipCardTypeChange turns an empty card type into the "all card
 * types" entry. doQueryParameter shows the parameter list dialog modally, passing temptypeid 1.
 */
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
namespace CarpaClient.Service
{
    public class VipSMSTemplateEditAction : PageAction<VipSMSTemplateEditForm, VipSMSTemplateEditServiceProxy>
    {
		/// <summary>
		/// 初始化界面
		/// </summary>
		public override void Initialize() {
			base.Initialize();
            Galbenia.Windows.Common.CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, new Galbenia.Windows.Common.Internal.HotKeyMethod(this.DoCtrlS));
		}
        private void DoCtrlS()
        {
            // The hotkey does nothing while OK is disabled. Otherwise the click is queued on the
            // form's dispatcher instead of being run inside the hotkey callback.
            if (Form.btnOk.IsEnabled)
            {
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.btnOk.DoClick();
                });
            }
        }

        internal void doQueryParameter(object sender, System.EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SMSShowParamsAction));
            action.PageParams["temptypeid"] = 1;
            action.ExecuteModal();
        }

        internal void doOk(object sender, System.EventArgs e)
        {
            // Each CheckError is given a condition that is true for bad input, together with the
            // message to show.
            var data = Form.SaveData(false, true);
            Galbenia.Windows.Common.UIUtils.CheckError(data.GetValue<string>("tempcontent", "") == "", "短信内容不能为空！");
            // "@签名" (the signature placeholder) must sit at the very start or end of the text.
            // "您好@签名" and "@签名您好" pass, while "您好@签名。" fails because of the trailing character.
            Galbenia.Windows.Common.UIUtils.CheckError(!data.GetValue<string>("tempcontent").StartsWith("@签名") && !data.GetValue<string>("tempcontent").EndsWith("@签名"), "短信内容@签名必须在内容开头或是结尾！");
            this.Service.doSave(data, result =>
            {
                // The server reports failure by returning msg == "error", with the details in
                // "error". Only when this check passes is the success message shown.
                Galbenia.Windows.Common.UIUtils.CheckError(result.GetValue<string>("msg") == "error", "修改失败：" + result.GetValue<string>("error"));
                new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
            });
        }

        internal void doVipCardTypeChange(object sender, System.EventArgs e)
        {
            // An empty card type is written both to the DataController (value "0", display
            // "全部卡类型", meaning all card types) and to the control, so the saved data matches what
            // is on screen.
            if (Form.txtVipCard.Text == "")
            {
                Form.DataController.SetValue(Form.txtVipCard.DataField, "0");
                Form.DataController.SetValue(Form.txtVipCard.DisplayField, "全部卡类型");
                Form.txtVipCard.Text = "全部卡类型";
                Form.txtVipCard.Value = 0;
            }
        }
        public void doTempTypeChange(object sender, System.EventArgs e)
        {
            // Value must box an int, or the cast throws. Types 1 to 4 each get a preset text that
            // ends with "@签名", so it passes the check in doOk. Any other type clears the content.
            int type = (int)Form.ddlTempType.Value;
            if (type == 1)
            {
                Form.txtTempContent.Text = "尊敬的【@持卡人】会员，您尾号为【@尾号】的会员卡于【@系统时间】充值【@本次储值金额】元，当前储值余额为【@储值余额】元。@签名";
            }
            else if (type == 2)
            {
                Form.txtTempContent.Text = "尊敬的【@持卡人】会员，您尾号为【@尾号】的会员卡于【@系统时间】发生【@本次消费金额】元消费，（本次积分【@本次积分】，当前积分余额为【@积分余额】），感谢您的惠顾！@签名";
            }
            else if (type == 3)
            {
                Form.txtTempContent.Text = "尊敬的【@持卡人】会员，您尾号为【@尾号】的会员卡于【@系统时间】发生【@本次消费金额】元消费，其中储值消费【@本次储值结算金额】，当前储值余额为【@储值余额】元，如非本人操作，请及时核查。感谢您的惠顾！@签名";
            }
            else if (type == 4)
            {
                Form.txtTempContent.Text = "尊敬的【@持卡人】会员，您尾号为【@尾号】的会员卡于【@系统时间】发生【@本次消费金额】元消费，（本次积分【@本次积分】，当前积分余额为【@积分余额】），储值消费【@本次储值结算金额】，当前储值余额为【@储值余额】元，如非本人操作，请及时核查。感谢您的惠顾！@签名";
            }
            else
            {
                Form.txtTempContent.Text = "";
            }
        }
		public VipSMSTemplateEditAction(VipSMSTemplateEditForm form)
			: base(form)
		{ }

		public VipSMSTemplateEditAction()
		{ }
        
        /// <summary>
        /// Builds the form from its GAML layout.
        /// </summary>
        protected override VipSMSTemplateEditForm CreateForm()
		{
			return GamlReader.LoadForm<VipSMSTemplateEditForm>("Service/VipSMSTemplateEdit.gaml");;
		}

    }
}
