namespace CarpaClient.Base
{
    using System;
    /// <summary>
    /// 本类声明了窗体的界面，请不要修改本类代码
    /// </summary>
    public class AssetsCheckListForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Label startdate;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Label enddate;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel stype;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button addBill;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button modifyBill;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button reset;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button deleteBill;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button check;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button cpanelbutton1Cast = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.addBill = base.GetControl<Galbenia.Windows.Controls.Button>("addBill");
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.Button>("modifyBill");
            this.reset = base.GetControl<Galbenia.Windows.Controls.Button>("reset");
            this.deleteBill = base.GetControl<Galbenia.Windows.Controls.Button>("deleteBill");
            this.check = base.GetControl<Galbenia.Windows.Controls.Button>("check");
            CarpaClient.Base.AssetsCheckListAction action = ((CarpaClient.Base.AssetsCheckListAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.ShowBill);
            cpanelbutton1Cast.Click += new System.EventHandler(action.doGridPagerRefresh);
            this.addBill.Click += new System.EventHandler(action.AddBill);
            this.modifyBill.Click += new System.EventHandler(action.ModifyBill);
            this.reset.Click += new System.EventHandler(action.Reset);
            this.deleteBill.Click += new System.EventHandler(action.DeleteBill);
            this.check.Click += new System.EventHandler(action.Check);
        }
    }
}
