namespace CarpaClient.Base
{
    using System;
    /// <summary>
    /// 变更原因
    /// </summary>
    public class ReasonsForChangeEditForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField NId;

        /// <summary>
        /// 1 : 变更编码 2：变更名称
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField Type;

        /// <summary>
        /// 原编码
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit txtUserCode;

        /// <summary>
        /// 原名称
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit txtFullName;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// 备注
        /// </summary>
        internal Galbenia.Windows.Controls.MemoEdit comment;

        /// <summary>
        /// 确定
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnOk;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.NId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("NId");
            this.Type = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Type");
            this.txtUserCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtUserCode");
            this.txtFullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtFullName");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.comment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            CarpaClient.Base.ReasonsForChangeEditAction action = ((CarpaClient.Base.ReasonsForChangeEditAction)(this.Action));
            this.Loaded += new System.EventHandler(action.doLoaded);
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
