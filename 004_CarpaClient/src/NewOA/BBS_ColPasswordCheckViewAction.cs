/*
 * Shows the password-check view. Beyond loading the form, its one behaviour is DoReadme, which
 * displays a fixed tip listing four password patterns to avoid: an empty password, consecutive
 * characters, no more than two distinct characters, and fewer than six characters.
 */
namespace CarpaClient.NewOA {
    using System;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Web;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Print;
    using CarpaClient.Plug;
    using CarpaServer.NewOA.Proxy;

    
    /// <summary>
    /// BBS_ColPasswordCheckView繼承的Action
    /// </summary>
    public class BBS_ColPasswordCheckViewAction : PageAction<BBS_ColPasswordCheckViewForm, BBS_ColPasswordCheckViewServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
        
        public void DoReadme(object sender, System.EventArgs e) {
            // Line breaks and tabs inside the string put each numbered point on its own indented
            // line in the message box.
            MessageBox.Show("提醒，密码最好不要有以下几种情况：\n\n1、\t密码为空。\n2、\t密码为连续字符。\n3、\t密码总共使用了不超过2个的字符。\n4、\t密码位数小于6位。");
        }
        
        public BBS_ColPasswordCheckViewAction(BBS_ColPasswordCheckViewForm form) 
                : base(form) {
        }
        
        public BBS_ColPasswordCheckViewAction() {
        }
        
        /// <summary>
        /// The form layout comes from this file path.
        /// </summary>
        protected override BBS_ColPasswordCheckViewForm CreateForm() {
            return GamlReader.LoadForm<BBS_ColPasswordCheckViewForm>("NewOA/BBS_ColPasswordCheckView.gaml");
        }
    }
}
