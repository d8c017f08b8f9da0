namespace CarpaClient.Common
{
    using System;
    /// <summary>
    /// 本类声明了窗体的界面，请不要修改本类代码
    /// </summary>
    public class WLCancelChageOffTypeSelectorForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField ChargeOffType;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BtypeOut;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BtypeIn;

        /// <summary>
        /// 业务往来
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList ChargeOffBtype;

        /// <summary>
        /// 确认
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnConfirm;

        /// <summary>
        /// 关闭
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnClose;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.ChargeOffType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ChargeOffType");
            this.BtypeOut = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BtypeOut");
            this.BtypeIn = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BtypeIn");
            this.ChargeOffBtype = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("ChargeOffBtype");
            this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.Button>("btnClose");
            CarpaClient.Common.WLCancelChageOffTypeSelectorAction action = ((CarpaClient.Common.WLCancelChageOffTypeSelectorAction)(this.Action));
            this.btnConfirm.Click += new System.EventHandler(action.doConfirm);
            this.btnClose.Click += new System.EventHandler(action.doSelectorFormClose);
        }
    }
}
