namespace CarpaClient.Base
{
    using System;
    /// <summary>
    /// 本类声明了窗体的界面，请不要修改本类代码
    /// </summary>
    public class AssistCheckItemsDetailEditForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField Ascids;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField TypeID;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField ParId;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit UserCode;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit FullName;

        /// <summary>
        /// 名称
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit AssistCheckItem;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.MemoEdit Comment;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnOK;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.Ascids = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Ascids");
            this.TypeID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("TypeID");
            this.ParId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ParId");
            this.UserCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("UserCode");
            this.FullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("FullName");
            this.AssistCheckItem = base.GetControl<Galbenia.Windows.Controls.TextEdit>("AssistCheckItem");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("Comment");
            this.btnOK = base.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            CarpaClient.Base.AssistCheckItemsDetailEditAction action = ((CarpaClient.Base.AssistCheckItemsDetailEditAction)(this.Action));
            this.btnOK.Click += new System.EventHandler(action.doSave);
        }
    }
}
