/*
 * Lets a user send a message about a newly opened bill to other operators. The constructor stores
 * the bill number id, bill code and page parameters and writes a default message into the form.
 * When the imswitch context flag is set, Initialize loads the operator list into the grid.
 * doSendBill checks the text and the selection, sends one bill message to the selected operators
 * and closes the form; doRowEnterPress does the same only while Ctrl is held.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.IM;
using System.Collections;
using CarpaServer.Test.Proxy;
using SelneFen.Test;

namespace CarpaClient.Test
{
    public class SendBillAction : PageAction<SendBillForm, SendBillServiceProxy>
    {
        private string billnumberid;
        private string billcode;
        private IHashObject pageparams;
        private string billname;
        public SendBillAction(IHashObject pageparams,string billname)
        {
            // Both values are passed with the outgoing message, so they must be in pageparams
            // before the form is used.
            billnumberid = pageparams.GetValue<string>("billnumberid");
            billcode = pageparams.GetValue<string>("billcode");

            this.pageparams = pageparams;
            this.billname = billname;
            InitMessage();
        }
        #region 初始化及查找按钮
        private void InitMessage()
        {
            System.Text.StringBuilder message = new System.Text.StringBuilder();
            message.Append("系统提示：\n");
            // Default text: "System prompt:" on the first line, then the current user name, the
            // bill code in brackets and the bill name, saying that this user opened that bill.
            message.Append(string.Format("      {0} 开了一张单据编号为【{1}】的{2}", UserInfo.UserName,billcode,billname));
            Form.message.Text = message.ToString();
        }
        #endregion
        public override void Initialize()
        {
            base.Initialize();
            // Without the switch the grid stays empty, so doSendBill cannot find a selected
            // operator.
            if (Convert.ToBoolean(ServerContext["imswitch"]))
            {
                try
                {
                    // The grid is filled in the callback when the user list arrives; an exception
                    // while making the call is reported as the operator lacking permission to send
                    // messages.
                    MainAction.iMNoSockUtils.Service.GetAllUsers(ServerContext["ConnectionString"].ToString(), rs => Form.grid.DataSource = rs);
                }
                catch
                {
                    UIUtils.CheckError(true, "该操作员没有权限操作发消息！");
                }
            }
        }
      
        public void doSendBill(object sender, EventArgs e)
        {
            try
            {
                IList userlist = Form.grid.SelectedItems;

                if (string.IsNullOrEmpty(Form.message.Text.Trim()))
                {
                    MessageBox.Show("发送的内容不能为空！");
                    return;
                }

                // Splitting on carriage returns counts lines; text with 10 carriage returns yields
                // 11 parts and is refused.
                if (Form.message.Text.Split(new char[] { '\r' }).Length > 10)
                {
                    MessageBox.Show("发送的字符行数超过10，不能发送！");
                    return;
                }
                if (Form.message.Text.Length > 200)
                {
                    MessageBox.Show("发送的字符数超过200，不能发送！");
                    return;
                }
                IList selestr = Form.grid.SelectedItems;
                if (selestr == null) return;
                if (selestr.Count <= 0)
                {
                    MessageBox.Show("请勾选需要发送的操作员！");
                    return;
                }
                MainAction.iMNoSockUtils.SendMultMessage(userlist, string.Empty, Form.message.Text, billnumberid, billcode, pageparams.GetValue<string>("billtype", string.Empty), MessageTypeNoSocket.BillMessage, 0);
                
                // The form closes only after a successful send; any exception thrown above ends
                // the handler silently and leaves the form open.
                Form.Close();

            }
            catch 
            {
            }
        }
      
        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Ctrl+Enter in the grid sends; a plain Enter does nothing here.
            if (KeyboardUtils.IsControlKeyDown)
            {
                doSendBill(sender, e);
            }
        }

        #region 内部调用
        public SendBillAction(SendBillForm form) : base(form) { }
        public SendBillAction() { }
        protected override SendBillForm CreateForm()
        {
            return GamlReader.LoadForm<SendBillForm>("Test/SendBill.gaml");
        }
        #endregion
    }
}
