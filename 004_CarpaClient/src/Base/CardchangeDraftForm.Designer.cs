namespace CarpaClient.Base
{
    using System;
    /// <summary>
    /// 外卡换卡单
    /// </summary>
    public class CardchangeDraftForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField billtype;

        /// <summary>
        /// 记帐日期开始
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startDate;

        /// <summary>
        /// 记帐日期结束
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit endDate;

        /// <summary>
        /// 分站
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;

        /// <summary>
        /// 部门
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;

        /// <summary>
        /// 员工
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;

        /// <summary>
        /// 单据号
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit BillCode;

        /// <summary>
        /// 过滤
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnQuery;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid Grid;

        /// <summary>
        /// 查看外卡单
        /// </summary>
        internal Galbenia.Windows.Controls.Button showLendBill;

        /// <summary>
        /// 确定
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnConfirm;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.billtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billtype");
            this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.showLendBill = base.GetControl<Galbenia.Windows.Controls.Button>("showLendBill");
            this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
            CarpaClient.Base.CardchangeDraftAction action = ((CarpaClient.Base.CardchangeDraftAction)(this.Action));
            this.Loaded += new System.EventHandler(action.doload);
            this.btnQuery.Click += new System.EventHandler(action.SelectData);
            this.Grid.RowDoubleClick += new System.EventHandler(action.OkFill);
            this.showLendBill.Click += new System.EventHandler(action.ShowDetail);
            this.btnConfirm.Click += new System.EventHandler(action.OkFill);
        }
    }
}
