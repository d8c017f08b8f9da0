/*
 * Settings form with two check boxes, a filter button, an FXGrid with two selector columns, a
 * download button and an OK button, all driven by WmsErpStockContrastSettingAction. The selector
 * columns are fetched by their own names rather than through the grid. They are kept only as
 * locals, so the handler attached to them is the only link to them after this method.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.WMS.BaseSetting
{
	public class WmsErpStockContrastSettingForm : Form
	{

		/// <summary>
		/// ContrastSetting and NotContrastSetting get no handlers here; filtering is triggered
		/// through btnFilter's Click instead.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox ContrastSetting;
		internal Galbenia.Windows.Controls.CheckBox NotContrastSetting;
		internal Galbenia.Windows.Controls.Button btnFilter;
		internal CarpaClient.Controls.FXGrid grid;
		internal Galbenia.Windows.Controls.Button btnDown;
		internal Galbenia.Windows.Controls.Button btnOk;

		protected override void InitializeAction()
		{
			this.ContrastSetting = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ContrastSetting");
			this.NotContrastSetting = base.GetControl<Galbenia.Windows.Controls.CheckBox>("NotContrastSetting");
			this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
			// grid is an FXGrid from CarpaClient.Controls, unlike the Galbenia controls around it.
			this.grid = base.GetControl<CarpaClient.Controls.FXGrid>("grid");
			Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			this.btnDown = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			WmsErpStockContrastSettingAction strongAction = (WmsErpStockContrastSettingAction)this.Action;
			this.btnFilter.Click += strongAction.doFilter;
			// Both selector columns raise Change into the single doERPChange handler, so that
			// handler receives changes from either column.
			xWSelectorColumn.Change += strongAction.doERPChange;
			xWSelectorColumn2.Change += strongAction.doERPChange;
			this.btnDown.Click += strongAction.doDownInfo;
			this.btnOk.Click += strongAction.doOk;
		}
	}
}
