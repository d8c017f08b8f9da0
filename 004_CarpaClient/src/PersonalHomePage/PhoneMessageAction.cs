/*
 * Sends a text message to one or more comma-separated mobile numbers typed on the form.
 * doSendmessage first requires the configured SMS account and password. It then checks every
 * number with checkModel and requires message text, and only after that calls
 * SendMessage.sendMessage, clearing both fields when the call returns an empty string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.PersonalHomePage.Proxy;
using CarpaClient.Common;
using CommonAttribute;
using Galbenia.Windows.Common;
using Carpa;
using SelneFen.PersonalHomePage;

namespace CarpaClient.PersonalHomePage
{
    ///<summary>
    ///手机短信信息业务操作类.class [PhoneMessageAction]
    ///</summary>
    public class PhoneMessageAction : PageAction<PhoneMessageForm, PhoneMessageServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doSendmessage(object sender, EventArgs e)
        {
            UIUtils.CheckError((UserConfig.smsAccount??"").Equals("") || (UserConfig.smsPwd??"").Equals(""), "请在【系统配置】中正确填写短信账户与密码！");
            // Split returns at least one entry, so an empty field becomes one empty number, which
            // checkModel then rejects by its length rule.
            string[] reicNum = ((Form.telList.Value??"")+"").Split(',');
            string messageCent = ((Form.msgContext.Value??"")+"");

            foreach (string res in reicNum)
                UIUtils.CheckError(!checkModel(res), "手机号码输入错误!");

            UIUtils.CheckError((reicNum.Length <= 0), "手机号码不能为空!");
            UIUtils.CheckError(string.IsNullOrEmpty(messageCent), "发送内容不能为空!");
            
            try
            {
                // The raw field text is passed, not the split array. An empty string back counts
                // as sent, any other reply as not sent, and any exception as a send failure.
                if (CarpaClient.Common.SendMessage.sendMessage(Form.telList.Value+"", messageCent) == "")
                {
                    Form.telList.Text="";
                    Form.msgContext.Text="";
                    UIUtils.CheckAlert(true,"短信已发出!");
                }else
                {
                    UIUtils.CheckAlert(true, "短信未发出!");
                }
            }
            catch
            {
                UIUtils.CheckAlert(true, "短信发送失败!");
            }
        }

        /// <summary>
        /// 手机正则
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool checkModel(string str)
        {
            // A number must be exactly 11 characters and every character must match a digit. For
            // example, "12345678901" passes, "1234567890" fails this length check, and
            // "1234567890a" returns false at its last character.
            UIUtils.CheckError(!(str.Length == 11), "手机号码输入错误");
            System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(@"[0-9]");
            char[] str1 = str.ToCharArray();
            foreach (char i in str1)
            {
                var v1 = reg1.Match(i.ToString());
                if (!v1.Success)
                    return false;
                
            }
            return true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneMessageAction"/> class.
        /// </summary>
        public PhoneMessageAction(PhoneMessageForm form)
            : base(form)
        {
        }

        public PhoneMessageAction()
        {
        }

        protected override PhoneMessageForm CreateForm()
        {
            return GamlReader.LoadForm<PhoneMessageForm>("PersonalHomePage/PhoneMessage.gaml");
        }
    }
}
