#pragma warning disable 1591

namespace CarpaClient.WMS {
	/// <summary>
	/// 全局参数配置
	/// </summary>
	public class WMSConfigForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.PageControl" />: form_layout0卍.pageControl
	    /// </summary>
		internal Galbenia.Windows.Controls.PageControl pageControl;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.RadioButton" />: layout卍.Uploadrule1
	    /// </summary>
		internal Galbenia.Windows.Controls.RadioButton Uploadrule1;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.RadioButton" />: layout1卍.Uploadrule2
	    /// </summary>
		internal Galbenia.Windows.Controls.RadioButton Uploadrule2;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.RadioButton" />: layout2卍.Uploadrule3
	    /// </summary>
		internal Galbenia.Windows.Controls.RadioButton Uploadrule3;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.RadioButton" />: layout3卍.Uploadrule4
	    /// </summary>
		internal Galbenia.Windows.Controls.RadioButton Uploadrule4;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.NumberEdit" />: formFiledsLayout.UploadBillRefreshTime
	    /// </summary>
		internal Galbenia.Windows.Controls.NumberEdit UploadBillRefreshTime;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.RadioButton" />: layout卍.DownRule1
	    /// </summary>
		internal Galbenia.Windows.Controls.RadioButton DownRule1;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.RadioButton" />: layout1卍.DownRule2
	    /// </summary>
		internal Galbenia.Windows.Controls.RadioButton DownRule2;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.NumberEdit" />: formFiledsLayout.DownBillRefreshTime
	    /// </summary>
		internal Galbenia.Windows.Controls.NumberEdit DownBillRefreshTime;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: form_buttons_layout.btnOk
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnOk;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.HSpacer" />: form_buttons_layout.btnWmsHspacer
	    /// </summary>
		internal Galbenia.Windows.Controls.HSpacer btnWmsHspacer;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: form_buttons_layout.btnWmsRebuilt
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnWmsRebuilt;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.pageControl = base.GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
			this.Uploadrule1 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("Uploadrule1");
			this.Uploadrule2 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("Uploadrule2");
			this.Uploadrule3 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("Uploadrule3");
			this.Uploadrule4 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("Uploadrule4");
			this.UploadBillRefreshTime = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("UploadBillRefreshTime");
			this.DownRule1 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("DownRule1");
			this.DownRule2 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("DownRule2");
			this.DownBillRefreshTime = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("DownBillRefreshTime");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			this.btnWmsHspacer = base.GetControl<Galbenia.Windows.Controls.HSpacer>("btnWmsHspacer");
			this.btnWmsRebuilt = base.GetControl<Galbenia.Windows.Controls.Button>("btnWmsRebuilt");
			WMSConfigAction controlAction = (WMSConfigAction) base.Action;
			this.Loaded += controlAction.doLoaded;
			this.Uploadrule1.Change += controlAction.doChangeUploadRule;
			this.Uploadrule2.Change += controlAction.doChangeUploadRule;
			this.Uploadrule3.Change += controlAction.doChangeUploadRule;
			this.Uploadrule4.Change += controlAction.doChangeUploadRule;
			this.DownRule1.Change += controlAction.doChangeDownRule;
			this.DownRule2.Change += controlAction.doChangeDownRule;
			this.btnOk.Click += controlAction.doOk;
			this.btnWmsRebuilt.Click += controlAction.doWmsRebuilt;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
