/*
 * Sends one SMS template to a batch of members passed in by the caller as the phonelist and
 * vipcardids page parameters. The template selector fills smsid, the template name and the
 * content. doSend will not go on until smsid is set; it then shows a waiting indicator and calls
 * the service asynchronously. The reply code is turned into a message, and closing that message
 * ends the form with DoOk.
 */
namespace CarpaClient.TorlenorSms
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.TorlenorSms.Proxy;
    using System;

    public class SmsVipBatchSendAction : PageAction<SmsVipBatchSendForm, SmsVipBatchSendServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doSend(object sender, EventArgs e)
        {
            string msg = string.Empty;
            IHashObject par = base.Form.SaveData(false, true);
            // smsid.Value must be set from a chosen template.
            UIUtils.CheckError(base.Form.smsid.Value == null, "【系统提示】\n\n请先选择短信模板！");
            base.Service.ShowWaiting(base.Form, "请稍候...");
            // isbirthdaysend defaults to "0" when the caller did not pass it, and the template id
            // is trimmed before sending.
            base.Service.doBatchSendSms(base.PageParams.GetValue<string>("phonelist", ""), base.PageParams.GetValue<string>("vipcardids", ""), base.Form.smsid.Value.ToString().Trim(), base.PageParams.GetValue<string>("isbirthdaysend", "0"), delegate (string r) {
                // A reply of "0" reports success, "-1" reports failure, and any other value
                // reports an abnormal result.
                if (r == "0")
                {
                    msg = "成功";
                }
                else if (r == "-1")
                {
                    msg = "失败";
                }
                else
                {
                    msg = "异常";
                }
                MessageBox.Show(string.Format("【系统提示】\n\n短信发送{0}！", msg), delegate {
                    base.Form.DoOk();
                });
            });
        }

        internal void doTemplateSelect(object sender, EventArgs e)
        {
            string likeValue;
            SelectorEdit edit = (SelectorEdit) sender;
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                likeValue = edit.Text;
            }
            else
            {
                likeValue = "";
            }
            // The selector page name comes from the editor's Tag, which must be set, since
            // ToString on a null Tag throws.
            edit.SelectorPage = edit.Tag.ToString();
        }

        internal void doTemplateSelected(object sender, SelectorSelectedEventArgs e)
        {
            SelectorEdit edit = (SelectorEdit) sender;
            // The selector form's data must carry a returnData object with tempcode, temptypeid,
            // smsid, tempname and tempcontent. ToString is called on each, so a null entry throws.
            // The editor shows the template code while its value holds the type id.
            IHashObject obj3 = e.Form.SaveData(false, true);
            IHashObject obj4 = (HashObject) obj3["returnData"];
            edit.Form.DataController.SetValue(edit.DisplayField, obj4["tempcode"].ToString());
            edit.Value = obj4["temptypeid"].ToString();
            edit.Text = obj4["tempcode"].ToString();
            base.Form.smsid.Value = obj4["smsid"].ToString();
            base.Form.tempname.Text = obj4["tempname"].ToString();
            base.Form.content.Text = obj4["tempcontent"].ToString();
        }

        public SmsVipBatchSendAction(SmsVipBatchSendForm form) : base(form)
        {
        }

        public SmsVipBatchSendAction()
        {
        }

        protected override SmsVipBatchSendForm CreateForm()
        {
            return GamlReader.LoadForm<SmsVipBatchSendForm>("TorlenorSms/SmsVipBatchSend.gaml");
        }
    }
}
