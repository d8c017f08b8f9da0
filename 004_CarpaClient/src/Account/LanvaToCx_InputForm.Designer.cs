namespace CarpaClient.Account
{
    using System;
    /// <summary>
    /// 本类声明了窗体的界面，请不要修改本类代码
    /// </summary>
    public class LanvaToCx_InputForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// 标题标签(local)
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblTitle;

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
        internal Galbenia.Windows.Controls.SpeedButton showScheme;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit enddate;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel stypePanel;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;

        internal Galbenia.Windows.Controls.XWSelectorEdit Dtype;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Lanvato;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit accurrency;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit option;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton all;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton kh;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton ghs;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox IncludePre;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Label IniLable1;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Label IniLable2;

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
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.Dtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Dtype");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Lanvato = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Lanvato");
            this.accurrency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("accurrency");
            this.option = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("option");
            this.all = base.GetControl<Galbenia.Windows.Controls.RadioButton>("all");
            this.kh = base.GetControl<Galbenia.Windows.Controls.RadioButton>("kh");
            this.ghs = base.GetControl<Galbenia.Windows.Controls.RadioButton>("ghs");
            this.IncludePre = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IncludePre");
            this.IniLable1 = base.GetControl<Galbenia.Windows.Controls.Label>("IniLable1");
            this.IniLable2 = base.GetControl<Galbenia.Windows.Controls.Label>("IniLable2");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button cpanelbutton1Cast = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Account.LanvaToCx_InputAction action = ((CarpaClient.Account.LanvaToCx_InputAction)(this.Action));
            this.Loaded += new System.EventHandler(action.doLoaded);
            this.Stype.Change += new System.EventHandler(action.doOnChange);
            this.all.Click += new System.EventHandler(action.allclick);
            this.all.DataBind += new System.EventHandler(action.allclick);
            this.kh.Click += new System.EventHandler(action.khclick);
            this.kh.DataBind += new System.EventHandler(action.khclick);
            this.ghs.Click += new System.EventHandler(action.ghsclick);
            this.ghs.DataBind += new System.EventHandler(action.ghsclick);
            cpanelbutton1Cast.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
