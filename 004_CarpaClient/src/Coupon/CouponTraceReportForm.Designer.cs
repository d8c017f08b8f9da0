namespace CarpaClient.Coupon
{
    using System;

    public class CouponTraceReportForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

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
        /// 记账日期起始
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;

        /// <summary>
        /// 记账日期结束
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit enddate;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit CouponName;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit CouponUserCode;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox zk;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ck;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox xf;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox tk;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox xfth;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox xfhc;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// 筛选按钮
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnOk;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.CouponName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CouponName");
            this.CouponUserCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("CouponUserCode");
            this.zk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("zk");
            this.ck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ck");
            this.xf = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xf");
            this.tk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("tk");
            this.xfth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xfth");
            this.xfhc = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xfhc");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            CarpaClient.Coupon.CouponTraceReportAction action = ((CarpaClient.Coupon.CouponTraceReportAction)(this.Action));
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
