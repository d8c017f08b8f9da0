namespace CarpaClient.Base
{
    using System;
    /// <summary>
    /// 本类声明了窗体的界面，请不要修改本类代码
    /// </summary>
    public class BTypeUnitInputForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Label repLabel;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button saveAsScheme;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button delectScheme;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemevp;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.SpeedButton showScheme;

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
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button defaultScheme;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repLabel = base.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.schemevp = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemevp");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.BillType = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("BillType");
            this.btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.Sname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Sname");
            this.Scategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Scategory");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button cpanelbutton1Cast = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Base.BTypeUnitInputAction action = ((CarpaClient.Base.BTypeUnitInputAction)(this.Action));
            this.BillType.Change += new System.EventHandler(action.ChangeBillsType);
            this.Scategory.ButtonClick += new System.EventHandler(action.doUnitSelect);
            cpanelbutton1Cast.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
