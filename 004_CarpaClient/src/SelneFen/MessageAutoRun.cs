/*
 * Decides how to tell the user about new messages from a server result hash. MsgShowWindows
 * (polling) and doShowMessageClick (user click) both stop on a zero count, then MessageValueSetRun
 * sets the tip, tag, URL and popup height by message type. ExecuteMsgShowInfo either runs a
 * callback that opens a popup (a browser window through JavaScript, or a modeless CRM view) when
 * auto-popup is checked, or shows an animated indicator, and may play a sound. State shared across
 * calls is isExecute, the message fields, and _crmWnd with winClosed, which block a second
 * automatic popup while one is open.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace SelneFen
{
    /// <summary>
    /// 消息实现
    /// </summary>
    public class MessageAutoRun
    {
        /// <summary>
        /// 窗体接收值
        /// </summary>
        #region Form

        private bool isAutoPopup
        {
            // Each read asks the form's checkbox, so the user's current choice is used rather than
            // a stored value.
            get { return _Form.FindControl<CheckBox>("autoPopup").IsChecked; }
        }

        private bool isAutoSound
        {
            get { return _Form.FindControl<CheckBox>("autoSound").IsChecked; }
        }

        private ImageAnimation msgControl
        {
            get { return _Form.FindControl<ImageAnimation>("showMessage"); }
        }

        private MediaPlayer auditControl
        {
            get { return _Form.FindControl<MediaPlayer>("auditMessage"); }
        }

        #endregion

        /// <summary>
        /// Set true by either type handler and never set false in this class, so once an Invite,
        /// System or Normal message arrives, later calls keep notifying; other types leave it as it
        /// was.
        /// </summary>
        private Boolean isExecute;

        private int height;
        private string msgTip;

        private string tag;
        private string url;

        private Form _Form;

        public delegate void CallBackFun();


        /// <summary>
        /// Starts true and is refreshed by MsgShowWindows from the browser window state before
        /// ExecuteMsgShowInfo reads it.
        /// </summary>
        private Boolean winClosed = true;
        /// <summary>
        /// Holds the open CRM view; its form's Closed handler sets it back to null, so non-null
        /// means a CRM popup is still showing.
        /// </summary>
        private Galbenia.Windows.Controls.PageAction _crmWnd = null;

        public MessageAutoRun(Form pack)
        {
            _Form = pack;
        }

        public void MessageWindowOpen()
        {
            try
            {
                // The window handle is kept in window.hWnd1 for GetWindowIsClosed, and the fixed
                // window name makes a second call reuse the same browser window.
                HtmlPage.Window.Eval(
                    "window.hWnd1 = window.open('" + url + "','MessageView6','menu=no,statusbar=no,width=500,height=" +
                                 height + "," + WinMarginLeft() + WinMarginTop() + "resizable=no');"
                                 + "window.hWnd1.focus()");
                HtmlPage.Window.SetProperty("opener", (object)null);
            }
            catch
            {
                
            }
            msgControl.IsVisible = false;
            msgControl.Stop();
        }

        public bool GetWindowIsClosed()
        {
            try
            {
                // A missing or closed hWnd1 counts as closed, and so does any script failure.
                return Convert.ToBoolean(HtmlPage.Window.Eval("window.hWnd1==null || window.hWnd1.closed"));
            }
            catch
            {
                return true;
            }
        }

        private string WinMarginLeft()
        {
            if (CarpaBrowser.IsRunning)
                return " left=0,";
            var width = HtmlPage.Window.Eval("screen.width");
            // Centres a 500-pixel-wide window, e.g. screen width 1366 gives left=433; inside
            // CarpaBrowser the window is pinned to 0.
            return width == null ? "" : (" left=" + (Convert.ToInt32(width) - 500)/2 + ", ");
        }

        private string WinMarginTop()
        {
            if (CarpaBrowser.IsRunning)
                return " top=0,";
            var width = HtmlPage.Window.Eval("screen.height");
            // Centres on a 200-pixel height, e.g. screen height 800 gives top=300.
            return width == null ? "" : (" top=" + (Convert.ToInt32(width) - 200)/2 + ", ");
        }

        public void ExecuteMsgShowInfo(CallBackFun fun)
        {
            if (isExecute)
            {
                if (isAutoPopup)
                {
                    // An open CRM view or browser popup makes the method return early, skipping
                    // both the callback and the sound.
                    if (_crmWnd != null || !winClosed)
                        return;
                    fun();
                }
                else
                {
                    msgControl.IsVisible = true;
                    msgControl.Tag = tag;
                    msgControl.Hint = msgTip;
                    msgControl.Play();
                }
                if (isAutoSound)
                {
                    auditControl.Url = "images/ring.mp3";
                    auditControl.Play();
                }
            }
            else
            {
                // Until a known message type has been seen, the indicator is hidden and stopped.
                msgControl.IsVisible = false;
                msgControl.Stop();
            }
        }

        public void MsgShowWindows(Carpa.Collections.IHashObject result)
        {
            var messageCount = result.GetValue<Int32>("MessageCount");
            if (messageCount <= 0)
                return;
            MessageValueSetRun(result);
            // Must be refreshed before ExecuteMsgShowInfo, which reads winClosed to block
            // duplicate browser popups.
            winClosed = GetWindowIsClosed();
            if (result.GetValue<bool>("iscrm"))
            {
                ExecuteMsgShowInfo(() => CallCrmFun(result));//crm
            }
            else
            {
                ExecuteMsgShowInfo(MessageWindowOpen);
            }
        }

        public void MessageValueSetRun(Carpa.Collections.IHashObject result)
        {
            switch (result.GetValue<string>("MessageType"))
            {
                case "Invite":
                case "System":
                    InviteOrSystemRun();
                    break;
                case "Normal":
                    NormalRun();
                    break;
            }
        }

        public void InviteOrSystemRun()
        {
            isExecute = true;
            msgTip = "有邀请阅读消息";
            tag = "1";
            url = "Oa/BBS_InviteView.asp?SoundPrompt=0";
            height = 225;
        }

        public void NormalRun()
        {
            isExecute = true;
            msgTip = "有新消息";
            tag = "0";
            url = "Oa/BBS_PersonalViewFrame.asp?SoundPrompt=0";
            height = 235;
        }

        public void doShowMessageClick(Carpa.Collections.IHashObject result)
        {
            var messageCount = result.GetValue<Int32>("MessageCount");
            if (messageCount <= 0)
                return; 
            MessageValueSetRun(result);
            if (result.GetValue<bool>("iscrm"))
            {
                if (_crmWnd != null)
                {
                    // A user click replaces any open CRM view instead of being blocked like the
                    // automatic path.
                    _crmWnd.Form.Close();
                }
                _crmWnd = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(
                    typeof(SelneFen.NewOA.BBS_InviteViewAction));
                _crmWnd.PageParams = result;
                _crmWnd.ExecuteModaless();
                // Clearing _crmWnd on close lets the next automatic popup open.
                _crmWnd.Form.Closed += (s, dd) => _crmWnd = null;
            }
            else
            {
                MessageWindowOpen();
            }
        }

        private void CallCrmFun(Carpa.Collections.IHashObject result)
        {
            _crmWnd = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(
                typeof(SelneFen.NewOA.BBS_InviteViewAction));
            _crmWnd.PageParams = result;
            _crmWnd.ExecuteModaless();
            _crmWnd.Form.Closed += (s, dd) => _crmWnd = null;
        }
    }
}
