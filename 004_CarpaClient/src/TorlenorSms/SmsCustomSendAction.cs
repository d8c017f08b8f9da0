/*
 * Sends one custom SMS text to a phone list given in the page parameters. doSend shows a waiting
 * message and passes the list and the trimmed content to the server. It then turns the reply code
 * into a result word shown to the user, and closing that message closes the form.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.TorlenorSms.Proxy;

namespace CarpaClient.TorlenorSms
{
    /// <summary>
    /// [短信群发]
    /// </summary>
    public class SmsCustomSendAction : PageAction<SmsCustomSendForm, SmsCustomSendServiceProxy>
    {

        #region override
        public override void Initialize()
        {
            base.Initialize();
            
        }
        #endregion
        #region 页面事件

        internal void doSend(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            string msg = string.Empty;

            Service.ShowWaiting(Form, "请稍候...");
            
            // A missing phonelist parameter is sent as an empty string.
            Service.doSendSms(PageParams.GetValue<string>("phonelist", ""),
                 Form.content.Text.Trim(), r =>
                                       {
                                           // Reply codes: "0" is reported as success, "-1" as
                                           // failure, and any other value, including null, as an
                                           // exception.
                                           if (r == "0")
                                               msg = "成功";
                                           else if (r == "-1")
                                               msg = "失败";
                                           else
                                               msg = "异常";
                                           MessageBox.Show(string.Format("【系统提示】\n\n短信发送{0}！", msg), () => { Form.DoOk(); });
                                       }); 
        }
        #endregion

        #region 构造函数
        public SmsCustomSendAction(SmsCustomSendForm form)
            : base(form)
        { }

        public SmsCustomSendAction() : base() { }
        #endregion

        protected override SmsCustomSendForm CreateForm()
        {
            return GamlReader.LoadForm<SmsCustomSendForm>("TorlenorSms/SmsCustomSend.gaml");
        }
    }
}
