/*
 * Sends one text message to contacts picked from a grid. Category buttons load the grid. On send,
 * the selection and a non-empty text of at most 300 characters are checked. Send then saves a
 * record for each selected contact, gathers their numbers and record ids as comma-separated lists,
 * and passes both to SMSCommon.SendSMS. A contact without a number pauses the loop behind a
 * message box and is skipped.
 */
using CarpaServer.SMS.Proxy;
using CarpaClient;
using CarpaClient.Common;
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using System.Collections;
using Galbenia.Windows.Gaml;
using System.Windows;
using System.Text;
using SelneFen.Common;
using SelneFen.Base;
using Carpa.Collections;
using Galbenia.Windows.Common;
using SelneFen;
using CarpaClient.SMS;

namespace SelneFen.SMS
{
    /// <summary>
    /// 短信发送
    /// </summary>
    public class SMSSendBoardAction : PageAction<SMSSendBoardForm, SMSSendBoardServiceProxy>
    {
        /// <summary>
        /// Set to 1 when a selected contact had no number, which picks the wording of the
        /// completion message; it is reset at the start of each send.
        /// </summary>
        private int ShowMsg = 0;
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Notice.Text = "注：1、发送短信前，请确认设置了有效的短信账户和短信签名！\n\t\t2、发送内容超过70汉字将被分拆发送。";
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            this.InitGrid();
            this.Form.BtnSend.Click += new EventHandler(BtnSend_Click);
            this.Form.BtnSendHistory.Click += new EventHandler(BtnSendHistory_Click);
        }
        /// <summary>
        /// 初始化gird
        /// </summary>
        public void InitGrid()
        {
            this.Form.EtypeGrid.ConfigID = 979;
            // The first column is a multi-select column bound to "selected", with AllowHide turned
            // off.
            Column firstClo = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
            firstClo.AllowHide = false;
            this.Form.EtypeGrid.Columns.Add(firstClo);
            this.Form.EtypeGrid.Columns.Add(HHColumn.TextColumn("联系人", "sendname", true, true));
            this.Form.EtypeGrid.Columns.Add(HHColumn.TextColumn("联系号码", "sendnum", true, true));
            this.Form.EtypeGrid.Columns.Add(HHColumn.TextColumn("来源", "selecttype", true, true));
            this.Form.EtypeGrid.Columns.Add(HHColumn.TextColumn("typeid", "typeid", false, true));
        }
        /// <summary>
        /// 检查是否有联系人选中
        /// </summary>
        public void CheckSelected()
        {
            UIUtils.CheckError(this.Form.EtypeGrid.SelectedItems.Count < 1, "请选择联系人！");
        }

        /// <summary>
        /// 查看发送历史
        /// </summary>
        private void BtnSendHistory_Click(object sender, EventArgs e)
        {
            // Opens the history dialog modally with the same "YX" flag that SendSMS is given.
            DDSendHistory dd = new DDSendHistory();
            dd.PageParams["mode"] = "Manual";
            dd.PageParams["msgType"] = "SMS";
            dd.PageParams["flag"] = "YX";
            dd.ExecuteModal();
        }
        /// <summary>
        /// 点击查询某分类的联系人
        /// </summary>
        internal void OnSelectClick(object sender, EventArgs e)
        {
            string tel = this.Form.Telephone.Text.Trim();
            Button firstbtn = sender as Button;
            // The clicked button's Tag names the contact category, so every button wired to this
            // handler needs a Tag; the trimmed phone text is passed along with it.
            this.Form.EtypeGrid.DataSource = Service.GetSmSContact(firstbtn.Tag.ToString(), tel);
        }

        /// <summary>
        /// 发送
        /// </summary>
        private void BtnSend_Click(object sender, EventArgs e)
        {
            ShowMsg = 0;
            string message = this.Form.Messages.Text.Trim();
            this.CheckSelected();
            UIUtils.CheckError(string.IsNullOrEmpty(message), "发送内容不能为空！");
            // The 300-character limit applies to the trimmed text.
            UIUtils.CheckError(message.Length > 300, "发送消息内容超长，请分条发送！");
            // 取得所有联系人信息
            IList lists = this.Form.EtypeGrid.SelectedItems;
            StringBuilder tels = new StringBuilder();
            StringBuilder ids = new StringBuilder();
            Send(0, lists, message, tels, ids);
        }
        /// <summary>
        /// 循环遍历所有联系人
        /// </summary>
        public void Send(int index, IList lists, string message, StringBuilder tels, StringBuilder ids)
        {
            // index lets a paused send resume. With three contacts and no number on the second,
            // the first is saved, a message box appears and this call returns. The box's callback
            // then calls Send(2, ...) with the same builders, so the final send covers the first
            // and third contacts.
            for (int i = index; i < lists.Count; i++)
            {
                IHashObject row = (IHashObject)lists[i];
                string tel = row.GetValue<string>("sendnum", "");
                string fullname = row.GetValue<string>("sendname", "");
                if (string.IsNullOrEmpty(tel))
                {
                    // The loop returns right after this, so the captured i still points at the
                    // skipped contact.
                    GraspMessageBox.Show(fullname + "的手机号不存在，请在基本信息里录入！", () => Send(i + 1, lists, message, tels, ids));
                    ShowMsg = 1;
                    return;
                }
                IHashObject dataSendRecord = new HashObject();
                dataSendRecord["message"] = message;
                dataSendRecord["sendtime"] = DateTime.Now;
                dataSendRecord["sendid"] = 0;
                dataSendRecord["tel"] = tel;
                dataSendRecord["fullname"] = fullname;
                dataSendRecord["sendstatus"] = -1;
                dataSendRecord["returnmsg"] = "";
                dataSendRecord["sendno"] = "";
                //线程安全问题，这里改为同步的
                int sendid = this.Service.SaveSMSRecord(dataSendRecord);
                tels.Append(tel + ",");
                ids.Append(sendid + ",");
            }

            // When no selected contact had a number, nothing is sent and no completion message
            // appears.
            if (!string.IsNullOrEmpty(tels.ToString()))
            {
                // Drops the trailing comma, so "a,b," becomes "a,b"; the ids are trimmed the same
                // way.
                string tels1 = tels.ToString().Substring(0, tels.ToString().Length - 1);
                string ids1 = ids.ToString().Substring(0, ids.ToString().Length - 1);
                this.Form.Messages.Text = "";
                //发送请求服务
                SMSCommon.SendSMS(tels1, message, ids1, "YX");
                UIUtils.CheckAlert(true, ShowMsg == 0 ? "发送短信完成！" : "发送短信完成，手机号不存在的未发送！");
            }
        }

        #region Action构造相关代码
        public SMSSendBoardAction(SMSSendBoardForm form)
            : base(form)
        {
        }
        public SMSSendBoardAction()
            : base()
        {
        }

        protected override SMSSendBoardForm CreateForm()
        {
            return GamlReader.LoadForm<SMSSendBoardForm>("SMS/SMSSendBoard.gaml");
        }
        #endregion
    }
}
