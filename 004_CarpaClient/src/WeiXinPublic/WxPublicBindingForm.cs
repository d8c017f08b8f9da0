/*
 * Binding dialog for a WeChat official account. It binds text edits for the user name, AppID,
 * AppSecret and EncodingAESKey, a VipCardType drop-down and four buttons, and forwards three of
 * the button clicks to a WxPublicBindingAction.
 */
namespace CarpaClient.WeiXinPublic
{
    using System;
    using System.Windows;
    using Galbenia.Windows.Controls;
    using CarpaClient.Common;
    using GraspControls;
    using System.Windows.Browser;
    
    /// <summary>
    /// 微信公众平台绑定
    /// </summary>
    public class WxPublicBindingForm : Form
    {
        #region · 成员变量 · 方法 ·
        internal GraspTextEdit UserName;
        internal GraspTextEdit AppID;
        internal GraspTextEdit AppSecret;
        internal GraspTextEdit EncodingAESKey;
        internal GraspDropDownEdit VipCardType;
        internal GraspButton UpdateFile;
        internal GraspButton Ok;
        /// <summary>
        /// Cancel is bound to a field but gets no handler in InitializeAction. UpdateFile, Ok and
        /// Help are the only buttons wired.
        /// </summary>
        internal GraspCancelButton Cancel;
        internal GraspButton Help;

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void InitializeAction()
        {
            UserName = GetControl<GraspTextEdit>("UserName");
            AppID = GetControl<GraspTextEdit>("AppID");
            AppSecret = GetControl<GraspTextEdit>("AppSecret");
            EncodingAESKey = GetControl<GraspTextEdit>("EncodingAESKey");
            VipCardType = GetControl<GraspDropDownEdit>("VipCardType");
            UpdateFile = GetControl<GraspButton>("UpdateFile");
            Ok = GetControl<GraspButton>("Ok");
            Cancel = GetControl<GraspCancelButton>("Cancel");
            Help = GetControl<GraspButton>("Help");

            // If Action holds an object of any other type, this cast throws InvalidCastException,
            // so this form works only with a WxPublicBindingAction.
            WxPublicBindingAction action = (WxPublicBindingAction)Action;
            UpdateFile.Click += action.DoUpdateFile;
            Ok.Click += action.DoOK;
            Help.Click += action.DoHelp;
        }
        #endregion
    }
}
