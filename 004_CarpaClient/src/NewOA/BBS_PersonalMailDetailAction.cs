/*
 * Shows one personal mail and its actions. Initialize reads the loaded data and, based on
 * "mailtype" and the right flags the form carries, chooses which person name to show and which
 * buttons are visible. Reply and forward open the add-mail page modally with the mail id and a
 * mode string. Delete calls the service and closes the form whatever the result. doCheck downloads
 * the attachment through the downloader page.
 */
using System;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalMailDetailAction : PageAction<BBS_PersonalMailDetailForm, BBS_PersonalMailDetailServiceProxy>
    {
        public BBS_PersonalMailDetailAction(BBS_PersonalMailDetailForm form) : base(form)
        {
        }

        public BBS_PersonalMailDetailAction()
        {
        }

        protected override BBS_PersonalMailDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_PersonalMailDetailForm>("NewOA/BBS_PersonalMailDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            IHashObject oData = this.Form.SaveData();
            // The check compares the string form of "mailexist" with "false".
            if (oData["mailexist"].ToString() == "false")
            {
                MessageBox.Show("邮件不存在，请刷新重试");
                this.Form.Close();
            }
            // Inbox mail shows the sender. Reply and forward follow the write-in right and delete
            // follows the inbox-delete right. Any other mail type shows the receiver, and only
            // forward visibility is set, from the write-out right.
            if (oData["mailtype"].ToString() == "inbox")
            {
                this.Form.persontype.DataField = "sendername";
                this.Form.reply.IsVisible = (bool)this.Form.rightwritein.Value;
                this.Form.forward.IsVisible = (bool)this.Form.rightwritein.Value;
                this.Form.delete.IsVisible = (bool)this.Form.rightfordelinbox.Value;
            }
            else
            {
                this.Form.persontype.DataField = "receivername";
                this.Form.forward.IsVisible = (bool)this.Form.rightwriteout.Value;
            }
        } 
        public void doReply(object sender, EventArgs e)
        {
            PageAction BBS_PersonalMailDetailAddPageAction = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalAddMailAction));
            // The add-mail page gets the current mail id, and "mailtype" switches it to reply
            // mode.
            BBS_PersonalMailDetailAddPageAction.PageParams["id"] = this.PageParams["id"];
            BBS_PersonalMailDetailAddPageAction.PageParams["mailtype"] = "reply";
            BBS_PersonalMailDetailAddPageAction.ExecuteModal();
        }
        public void doForward(object sender, EventArgs e)
        {
            PageAction BBS_PersonalMailDetailAddPageAction = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalAddMailAction));
            BBS_PersonalMailDetailAddPageAction.PageParams["id"] = this.PageParams["id"];
            // Forward also passes the form's "field" value, which doCheck uses as the attachment
            // download id.
            BBS_PersonalMailDetailAddPageAction.PageParams["field"] = this.Form.field.Value;
            BBS_PersonalMailDetailAddPageAction.PageParams["mailtype"] = "forward";
            BBS_PersonalMailDetailAddPageAction.ExecuteModal();
        }
        public void doDel(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            // The id is converted to an int for DelMail, and the result goes to delete_Succeed.
            Service.DelMail(Convert.ToInt32(data["id"]), delete_Succeed);
        }
        private void delete_Succeed(bool result)//删除
        {
            if (result)
            {
                MessageBox.Show("删除邮件成功！");
            }
            else
            {
                MessageBox.Show("删除邮件失败！");
            }
            // The form closes after either message, so a failed delete also leaves the page.
            this.Form.Close();
        }
        public void doCheck(object sender, EventArgs e)//下载附件
        {
            IHashObject data = this.Form.SaveData();
            if(data == null)
                return;

            #region 判断目标链接打开方式

            System.Windows.Browser.BrowserInformation browserInfo = System.Windows.Browser.HtmlPage.BrowserInformation;
            Version version = browserInfo.BrowserVersion;

            // A "__download" flag is set on the top browser window by evaluating script before
            // navigating.
            System.Windows.Browser.HtmlPage.Window.Eval("window.top.__download = true");
            // Inside CarpaBrowser the link opens in the same window. In a plain browser it opens
            // in a new window only when ProductVersion reads "6.0", and in the same window
            // otherwise.
            string target = CarpaBrowser.IsRunning ? "_self" : (browserInfo.ProductVersion == "6.0" ? "_blank" : "_self");

            #endregion
            // The "field" value becomes the downloader's id query parameter, and "type=down" is
            // appended.
            BrowserUtils.Navigate("~/NewOA/AttachmentDownLoader.gspx?id=" + data["field"]+"&type=down", target, "");
        }
    }
}
