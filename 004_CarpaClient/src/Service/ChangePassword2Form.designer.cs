namespace CarpaClient.Service
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Carpa;
    using Galbenia.Windows.Controls;
    
    /// <summary>
    /// 类CarpaClient.Service.ChangePassword2Form 的摘要说明。
    /// </summary>
    public class ChangePassword2Form : Form {
        
        internal HiddenField typeid;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            ChangePassword2Action action = ((ChangePassword2Action)(this.Action));
            __button1.Click += new System.EventHandler(action.doOk);
        }
    }
}
