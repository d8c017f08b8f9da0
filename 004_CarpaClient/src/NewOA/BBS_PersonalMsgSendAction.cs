/*
 * Composes and sends personal messages. doSend checks the receiver, then that content exists, then
 * that content is at most 500 characters, and reports only the first failure. It then passes the
 * receiver value, the content and "Normal" to Service.MessageAdd and shows success or failure from
 * that call's callback. doReceiverSelect opens an employee picker with an empty szTypeID and, on
 * confirm, fills the receiver field from the picker's names and typeId. doReWrite reloads the
 * content from msgcontent only for reply messages.
 */
using System;
using System.ComponentModel;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.NewOA
{ 
    /// <summary>
    /// 消息界面的交互
    /// </summary>
    public class BBS_PersonalMsgSendAction : PageAction<BBS_PersonalMsgSendForm, CarpaServer.NewOA.Proxy.BBS_PersonalMsgSendServiceProxy>
    {
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSend(object sender, EventArgs e)
        {
            if (Form.ReceiverName.Value.ToString() == "")
            {
                MessageBox.Show("请选择接收人！");
            }
            else if (Form.msgValue.Text == "")
            {
                MessageBox.Show("请输入消息内容！");
                Form.msgValue.Focus();
            }
            else if (Form.msgValue.Text.Length > 500)
            {
                MessageBox.Show("消息内容不能超过500字");
                Form.msgValue.Focus();
            }
            else
            {
                // The receiver's Value is sent, and doReceiverSelect sets that Value to the
                // picker's typeId rather than the displayed names.
                String names = Form.ReceiverName.Value.ToString();
                String content = Form.msgValue.Value.ToString();
                // The result arrives through the callback, so the success or failure box appears
                // only when the service answers.
                Service.MessageAdd(names, content, "Normal", 
                   delegate(bool result) 
                    { 
                       if (result) 
                        {
                            MessageBox.Show("消息发送成功！"); 
                        }
                        else 
                        {
                            MessageBox.Show("消息发送失败！"); 
                        } 
                    });
            }
        }

        /// <summary>
        /// 重写消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReWrite(object sender, EventArgs e)
        {
            String strMsgType = Form.msgtype.Value.ToString();
            switch (strMsgType)
            {
                // Only "reply" restores the original content; "send", "forward" and any other type
                // leave the text unchanged.
                case "reply":
                    Form.msgValue.Text = Form.msgcontent.Value.ToString();
                    break;
                case "send":
                    break;
                case "forward":
                    break;                            
            }
        }

        /// <summary>
        /// 选择人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelEmployee(object sender, EventArgs e)
        {
            // No parameters are set and no Ok handler is attached, so nothing chosen in this
            // picker is read back here.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_SelectEmployeeAction));
            action.ExecuteModal();            

        }

        /// <summary>
        /// 选择接收人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReceiverSelect(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_SelectEmployeeAction));
            action.PageParams["szTypeID"] = "";
            action.ExecuteModal();
            action.Form.Ok += delegate (object s, System.ComponentModel.CancelEventArgs es)
            {
                // The picker's saved record supplies names for display and typeId for the Value.
                IHashObject record = action.Form.SaveData();

                // The data controller's display field and Text get the names, while Value gets
                // typeId, and doSend later sends that typeId.
                Form.DataController.SetValue(Form.ReceiverName.DisplayField, record["names"].ToString());
                Form.ReceiverName.Text = record["names"].ToString();
                Form.ReceiverName.Value = record["typeId"].ToString();
           };

        }
        #region 构造函数

        public BBS_PersonalMsgSendAction(BBS_PersonalMsgSendForm form)
            : base(form)
        {
        }

        public BBS_PersonalMsgSendAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override BBS_PersonalMsgSendForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BBS_PersonalMsgSendForm>("NewOA/BBS_PersonalMsgSend.gaml");
        }

        #endregion
    }
}
