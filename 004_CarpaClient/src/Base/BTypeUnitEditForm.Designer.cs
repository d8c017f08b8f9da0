namespace CarpaClient.Base
{
    using System;
    /// <summary>
    /// 本类声明了窗体的界面，请不要修改本类代码
    /// </summary>
    public class BTypeUnitEditForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillID;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Label repLabel;

        /// <summary>
        /// 单据类型
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList BillType;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit btype;

        /// <summary>
        /// 报表名称
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Sname;

        /// <summary>
        /// 报表单位
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Scategory;

        /// <summary>
        /// 保存
        /// </summary>
        internal Galbenia.Windows.Controls.Button SaveBtn;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.BillID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillID");
            this.repLabel = base.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.BillType = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("BillType");
            this.btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.Sname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Sname");
            this.Scategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Scategory");
            this.SaveBtn = base.GetControl<Galbenia.Windows.Controls.Button>("SaveBtn");
            CarpaClient.Base.BTypeUnitEditAction action = ((CarpaClient.Base.BTypeUnitEditAction)(this.Action));
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            this.Scategory.ButtonClick += new System.EventHandler(action.doUnitSelect);
            this.SaveBtn.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
