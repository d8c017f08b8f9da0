#pragma warning disable 1591

namespace CarpaClient.WMS.BaseSetting {
	/// <summary>
	/// 信息配置往来单位
	/// </summary>
	public class WmsErpConsumerContrastSettingForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.CheckBox" />: linky_main_layout.ContrastSetting
	    /// </summary>
		internal Galbenia.Windows.Controls.CheckBox ContrastSetting;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.CheckBox" />: linky_main_layout.NotContrastSetting
	    /// </summary>
		internal Galbenia.Windows.Controls.CheckBox NotContrastSetting;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: search_panel_layout.btnFilter
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnFilter;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="CarpaClient.Controls.FXGrid" />: grid_panel_layout.grid
	    /// </summary>
		internal CarpaClient.Controls.FXGrid grid;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: grid_buttons_layout.btnDown
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnDown;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: grid_buttons_layout.btnOk
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnOk;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.ContrastSetting = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ContrastSetting");
			this.NotContrastSetting = base.GetControl<Galbenia.Windows.Controls.CheckBox>("NotContrastSetting");
			this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
			this.grid = base.GetControl<CarpaClient.Controls.FXGrid>("grid");
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			this.btnDown = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			WmsErpConsumerContrastSettingAction controlAction = (WmsErpConsumerContrastSettingAction) base.Action;
			this.btnFilter.Click += controlAction.doFilter;
			__卍grid卍xWSelectorColumn1.Change += controlAction.doERPChange;
			__卍grid卍xWSelectorColumn2.Change += controlAction.doERPChange;
			this.btnDown.Click += controlAction.doDownInfo;
			this.btnOk.Click += controlAction.doOk;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
