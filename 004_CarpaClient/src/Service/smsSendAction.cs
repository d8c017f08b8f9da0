/*
 * Backs the SMS page. It keeps the message templates in the template list in step with the server,
 * building new id and message entries from the current list items after each delete or save. It
 * merges numbers returned by the phone picker into phonelist. It sends the message to every listed
 * number through SendMessageProxy after a balance check. The form is disabled while the send
 * confirmation is open and enabled again on every exit path inside the callback.
 */
namespace CarpaClient.Service
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Common.Proxy;
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;

    public class smsSendAction : PageAction<smsSendForm, CarpaServer.Service.Proxy.smsSendServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        internal void doDel(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            // Both the saved template field and the control's value must be set, or there is
            // nothing to delete.
            if (data.GetValue<string>("template", "") == "" || Form.template.Value == null) return;
            string id = Form.template.Value.ToString();
            var listTemp = new HashObjectList();
            Service.DelTemp(id, delegate(int re)
            {
                // The list is changed only when the server returns 1. Any other result leaves the
                // list as it was and shows no message.
                if (re == 1)
                {
                    IList<ListItem> temp = Form.template.Items;
                    foreach (ListItem item in temp)
                    {
                        // The list is rebuilt by leaving out the deleted id, then rebound, because
                        // the items themselves are not removed here.
                        if (item.Value.ToString() != id)
                        {
                            HashObject misInfo = new HashObject();
                            misInfo["id"] = item.Value.ToString();
                            misInfo["message"] = item.Text.ToString();
                            listTemp.Add(misInfo);
                        }

                    }
                    Form.template.DataSource = listTemp;
                    MessageBox.Show("模板删除成功");
                }
            });


        }

        internal void doConfirm(object sender, EventArgs e)
        {

        }

       

        internal void doChange(object sender, EventArgs e)
        {
            // Selecting a template copies its text into the message box, replacing what was typed.
            Form.message.Text = Form.template.Text;
        }

        internal void doDelPhone(object sender, EventArgs e)
        {
            Form.phonelist.Text = "";
        }

        internal void doDelMessage(object sender, EventArgs e)
        {
            Form.message.Text = "";
        }

        internal void doSend(object sender, EventArgs e)
        {
            string sendmessage = Form.message.Text;
            string sMoble = Form.phonelist.Text;
            // Each comma-separated entry counts as one message for the balance check below.
            string[] phonelist = sMoble.Split(',');
            if (sendmessage == "")
            {
                UIUtils.CheckError(true, "空消息不能发送！");
            }
            if (sMoble == "")
            {
                UIUtils.CheckError(true, "请添加有手机号的客户！");
            }
            Form.IsEnabled = false;
            MessageBox.Confirm("请您确定是否发送短信!", delegate(bool result)
            {
                if (result == false)
                {
                    Form.IsEnabled = true;
                    return;
                }
                try
                {
                    SendMessageProxy msgClient = new SendMessageProxy(); 
                    int accFee = msgClient.AQAccFeeInfo();
                    // The balance is compared with the number count. For example, "1,2,3" gives 3
                    // entries, and a balance of 2 stops the send with a recharge alert.
                    if (phonelist.Length > accFee)
                    {
                        UIUtils.CheckAlert(true, "余额不足，请充值!");
                        Form.IsEnabled = true;
                        return;
                    }
                    if (msgClient.AQSendMulti(sMoble, sendmessage, "", "", "备注") == true)
                    {
                        UIUtils.CheckAlert(true, "短信已发出!");
                        Form.IsEnabled = true;
                    }
                    else
                    {
                        UIUtils.CheckAlert(true, "短信未发出!");
                        Form.IsEnabled = true;
                    }
                }
                catch (System.Exception)
                {
                    UIUtils.CheckAlert(true, "短信发送失败，请检查短信配置,且确保电脑可以上网！");
                    Form.IsEnabled = true;
                }


            });
        }


        internal void doSave(object sender, EventArgs e)
        {
            // A null message value would throw here, before the empty check below.
            string message = Form.message.Value.ToString();
            IHashObjectList listTemp = new HashObjectList();
            if (message == "") return;
            Service.SaveTemp(message, delegate(int re)
            {
                // The server result is used as the new template's id, so any value of 1 or more
                // counts as success.
                if (re >= 1)
                {

                    // The current items are copied and the new template is added at the end, so
                    // the new entry appears last.
                    IList<ListItem> temp = Form.template.Items;
                    foreach (ListItem item in temp)
                    {
                        HashObject misInfo = new HashObject();
                        misInfo["id"] = item.Value.ToString();
                        misInfo["message"] = item.Text.ToString();
                        listTemp.Add(misInfo);

                    }
                    HashObject misInfo2 = new HashObject();
                    misInfo2["id"] = re.ToString();
                    misInfo2["message"] = message;
                    listTemp.Add(misInfo2);
                    Form.template.DataSource = listTemp;
                    MessageBox.Show(" 模板保存成功");

                }
            });
        }

        internal void doSelectPhone(object sender, EventArgs e)
        {
            SelectPhoneAction action = new SelectPhoneAction();
            action.ExecuteModal();
            action.Form.Ok += delegate(object isender, System.ComponentModel.CancelEventArgs ie)
            {
                // The picker returns its numbers through its hidden phonelist field, as a
                // comma-separated string.
                string phonelist = action.Form.GetControl<HiddenField>("phonelist").Value.ToString();
                string content = Form.phonelist.Text;
                // A comma is added at the end so each existing number can be found as "number,".
                // For example, "1,2" with picked "2,3" becomes "1,2," and then "1,2,3,".
                content += ",";
                string[] contentlist = phonelist.Split(',');
                for (int i = 0; i < contentlist.Length; i++)
                {
                    // Picked numbers already in the list are skipped, so merging adds no
                    // duplicates.
                    if (content.IndexOf(contentlist[i] + ",") < 0)
                    {
                        content += contentlist[i] + ",";
                    }
                }
                // When the box was empty, content starts with a lone comma, and at most one comma
                // is trimmed from each end. For example, ",2,3," becomes "2,3".
                if (AppUtils.Left(content, 1) == ",") content = AppUtils.Right(content, content.Length - 1);
                if (AppUtils.Right(content, 1) == ",") content = AppUtils.Left(content, content.Length - 1);
                Form.phonelist.Text = content;


            };
        }

        #region 构造 

        public smsSendAction(smsSendForm form) : base(form)
        {
        }

        public smsSendAction()
        {
        }

        protected override smsSendForm CreateForm()
        {
            return GamlReader.LoadForm<smsSendForm>("Service/smsSend.gaml");
        }

        #endregion

    }
}
