/*
 * Page action behind the invitation and message viewer, whose form is loaded from a GAML layout.
 * The next-message button asks the service proxy for the next message, and ShowMsg binds the
 * result to the form and shows or hides buttons by item type and message type. Reading a CRM item
 * opens a modal schedule page and then closes this form. Replying opens a send page with the page
 * parameters and msgtype set to reply.
 */
using CarpaServer.Proxy;
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Crm;
using CarpaClient.Plug;
using ZalmeZa.Crm.Proxy;
using CarpaServer.NewOA.Proxy;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.NewOA;

namespace SelneFen.NewOA
{
    /// <summary>
    /// 查看邀请阅读消息信息Oa\BBS_InviteView.asp
    /// </summary>
    public class BBS_InviteViewAction : PageAction<BBS_InviteViewForm, BBS_InviteViewServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 读取下一消息
        /// </summary>
        public void DoNextMsg_Click(object sender, EventArgs e)
        {
            // ShowMsg runs as the callback once NextMsgList returns the next message.
            Service.NextMsgList(ShowMsg);
        }

        /// <summary>
        /// 读取内容
        /// </summary>
        public void DoReadInfo_Click(object sender, EventArgs e)
        {
            var obj = Form.SaveData();
            string type = obj.GetValue<string>("type");
            if (type == "crm")
            {
                // Only CRM items open the schedule page, passing the view and oa flags and the id1
                // value as its id; this form is closed afterwards.
                var action = ObjectFactory.Create<PageAction>(typeof(ScheduleAction));
                action.PageParams["view"] = 1;
                action.PageParams["oa"] = 1;
                action.PageParams["id"] = obj.GetValue<string>("id1");
                action.ExecuteModal();
                Form.Close();
            }
            else
            {
                
            }
        }
        
        /// <summary>
        /// 已阅读/未阅读 发生变化
        /// </summary>
        public void DoMarker_Change(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 打开消息列表
        /// </summary>
        public void DoMsgList_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 回复消息
        /// </summary>
        public void DoReMsg_Click(object sender, EventArgs e)
        {
            var wnd = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalMsgSendAction));
            wnd.PageParams = Form.PageParams.Clone();
            wnd.PageParams["msgtype"] = "reply";
            wnd.ExecuteModal();
        }

        #region 构造

        /// <summary>
        /// 赋值构造
        /// </summary>
        /// <param name="form"></param>
        public BBS_InviteViewAction(BBS_InviteViewForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 默认构造
        /// </summary>
        public BBS_InviteViewAction()
        {
        }
        #endregion

        /// <summary>
        /// 创建表单视界
        /// </summary>
        protected override BBS_InviteViewForm CreateForm()
        {
            // The form's layout comes from the named GAML file rather than code.
            return GamlReader.LoadForm<BBS_InviteViewForm>("NewOA/BBS_InviteView.gaml");
        }

        private void ShowMsg(IHashObject result)
        {
            // The comparison ignores case and defaults to empty, so a missing messagetype counts
            // as not normal.
            var isNormal = result.GetValue<string>("messagetype", "").ToLower() == "normal";
            Form.DataSource = result;
            if (result.GetValue<string>("type") == "crm")
            {
                Form.isReadMsg.IsVisible = true;
            }
            else
            {
                // Non-CRM items show the read button only when an invite URL is present; a missing
                // key defaults to empty and hides it.
                Form.isReadMsg.IsVisible = result.GetValue<string>("inviteurl", "") != "";
            }
            // The marker, message-list and reply controls appear only for normal messages.
            Form.marker.IsVisible = isNormal;
            Form.msgbtn.IsVisible = isNormal;
            Form.reMsg.IsVisible = isNormal;
            //是否查看下一条按钮
            new MsgUitlsProxy().GetUserNewMessageCountService(resultCount => Form.nextBtn.IsVisible = resultCount > 0);
        }
    }
}
