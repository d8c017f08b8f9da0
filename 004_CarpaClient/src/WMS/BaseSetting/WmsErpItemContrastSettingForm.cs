/*
 * Binds the WMS and ERP item setting form to WmsErpItemContrastSettingAction. The two checkboxes,
 * the buttons and the grid are fetched into fields, and two selector columns of the grid into
 * locals. btnFilter, btnDown and btnOk run doFilter, doDownInfo and doOk, and a change in either
 * column runs doERPChange.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.WMS.BaseSetting
{
    public class WmsErpItemContrastSettingForm : Form
    {
        internal CheckBox ContrastSetting;
        internal CheckBox NotContrastSetting;
        internal Button btnFilter;
        internal CarpaClient.Controls.FXGrid grid;
        internal Button btnDown;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            ContrastSetting = this.GetControl<CheckBox>("ContrastSetting");
            NotContrastSetting = this.GetControl<CheckBox>("NotContrastSetting");
            btnFilter = this.GetControl<Button>("btnFilter");
            grid = this.GetControl<CarpaClient.Controls.FXGrid>("grid");
            // Both selector columns are found by keys that join the grid name and the column name
            // with marker characters, and both feed the one doERPChange handler.
            XWSelectorColumn selectorColumn1 = this.GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            XWSelectorColumn selectorColumn2 = this.GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
            btnDown = this.GetControl<Button>("btnDown");
            btnOk = this.GetControl<Button>("btnOk");
            WmsErpItemContrastSettingAction action = (WmsErpItemContrastSettingAction)Action;

            this.btnFilter.Click += action.doFilter;
            selectorColumn1.Change += action.doERPChange;
            selectorColumn2.Change += action.doERPChange;
            this.btnDown.Click += action.doDownInfo;
            this.btnOk.Click += action.doOk;

        }
    }

}
