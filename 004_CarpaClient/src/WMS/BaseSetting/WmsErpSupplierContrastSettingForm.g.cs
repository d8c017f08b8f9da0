namespace CarpaClient.WMS.BaseSetting
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class WmsErpSupplierContrastSettingForm : Form
	{
		internal Galbenia.Windows.Controls.CheckBox ContrastSetting;
		internal Galbenia.Windows.Controls.CheckBox NotContrastSetting;
		internal Galbenia.Windows.Controls.Button btnFilter;
		internal CarpaClient.Controls.FXGrid grid;
		internal Galbenia.Windows.Controls.Button btnDown;
		internal Galbenia.Windows.Controls.Button btnOk;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.ContrastSetting = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ContrastSetting");
			this.NotContrastSetting = base.GetControl<Galbenia.Windows.Controls.CheckBox>("NotContrastSetting");
			this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
			this.grid = base.GetControl<CarpaClient.Controls.FXGrid>("grid");
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			this.btnDown = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			WmsErpSupplierContrastSettingAction action = ((WmsErpSupplierContrastSettingAction)(this.Action));
			this.btnFilter.Click += new System.EventHandler(action.doFilter);
			__卍grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doERPChange);
			__卍grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doERPChange);
			this.btnDown.Click += new System.EventHandler(action.doDownInfo);
			this.btnOk.Click += new System.EventHandler(action.doOk);
		}
	}
}
