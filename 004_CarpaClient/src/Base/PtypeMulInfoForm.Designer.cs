namespace CarpaClient.Base
{
    using System;
    /// <summary>
    /// 本类声明了窗体的界面，请不要修改本类代码
    /// </summary>
    public class PtypeMulInfoForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// 是否允许编辑
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField enableEdit;

        /// <summary>
        /// 商品编辑时计算特征数量用
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField parid;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField inicanmodify;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField operaterid;

        internal Galbenia.Windows.Controls.HiddenField Custom;

        /// <summary>
        /// 商品ID
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField ptypeid;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.enableEdit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            this.parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.inicanmodify = base.GetControl<Galbenia.Windows.Controls.HiddenField>("inicanmodify");
            this.operaterid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("operaterid");
            this.Custom = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Custom");
            this.ptypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ptypeid");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button cpanelbutton1Cast = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Base.PtypeMulInfoAction action = ((CarpaClient.Base.PtypeMulInfoAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            cpanelbutton1Cast.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
