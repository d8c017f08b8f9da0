/*
 * Handles the personal message detail page, which is loaded from its GAML layout. The reply
 * handler opens the message-send page modally with a copy of this page's parameters marked as a
 * reply. The delete, forward and mark handlers have empty bodies.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.NewOA.Proxy;
using CarpaClient.Utils;
using Galbenia.Windows.Common;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalMessageDetailAction
        : PageAction<BBS_PersonalMessageDetailForm, BBS_PersonalMessageDetailServiceProxy>
    {
        #region 构造函数
        public BBS_PersonalMessageDetailAction(BBS_PersonalMessageDetailForm form)
            : base(form) { }

        public BBS_PersonalMessageDetailAction()
            : base()
        {
        }

        protected override BBS_PersonalMessageDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BBS_PersonalMessageDetailForm>("NewOA/BBS_PersonalMessageDetail.gaml");
        }

        #endregion

        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region "删除"功能处理...

        public void doDel(Object sender, EventArgs e)
        {
        }

        #endregion

        #region 转发
        public void doForward(Object sender, EventArgs e)
        {

        }
        #endregion 
        #region 回复
        public void doReply(Object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_PersonalMsgSendAction));
            // Cloning means that setting "msgtype" on the send page's parameters leaves this
            // detail page's own PageParams unchanged.
            action.PageParams = this.Form.PageParams.Clone();
            action.PageParams["msgtype"] = "reply";
            // "reply" is the only value this page adds. All other parameters reach the send page
            // just as they stood on the detail page.
            action.ExecuteModal();
        }

      

        #endregion 
        #region 标记处理
        public void doChangeStat(Object sender, EventArgs e)
        {
        }
        #endregion 
    }
}
