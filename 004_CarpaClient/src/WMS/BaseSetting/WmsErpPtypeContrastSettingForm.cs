/*
 * Binds the layout controls of the contrast setting page to fields and routes their events to
 * WmsErpPtypeContrastSettingAction. InitializeAction fetches each control by its gaml name, then
 * casts this.Action to that action type and attaches the handlers, so the form works only with
 * that action.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using CarpaClient.Controls;
using System.Windows.Controls;
using CarpaServer.Proxy;
using Carpa.Collections;
namespace CarpaClient.WMS.BaseSetting
{
    public class WmsErpPtypeContrastSettingForm : Galbenia.Windows.Controls.Form
    {
        #region 代码生成内容

        internal Galbenia.Windows.Controls.CheckBox ContrastSetting;
        internal Galbenia.Windows.Controls.CheckBox NotContrastSetting;
        internal Galbenia.Windows.Controls.Button btnFilter;
        internal CarpaClient.Controls.FXGrid grid;
        internal Galbenia.Windows.Controls.Button btnDown;
        internal Galbenia.Windows.Controls.Button btnOk;

        protected override void InitializeAction()
        {
            // ContrastSetting and NotContrastSetting are fetched here but get no handlers.
            this.ContrastSetting = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ContrastSetting");
            this.NotContrastSetting = base.GetControl<Galbenia.Windows.Controls.CheckBox>("NotContrastSetting");
            this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.grid = base.GetControl<CarpaClient.Controls.FXGrid>("grid");
            // The three selector columns are kept only as locals, since they are needed just to
            // attach doERPChange.
            Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn3");
            this.btnDown = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            // The cast throws InvalidCastException if the form is created with a different action
            // type.
            WmsErpPtypeContrastSettingAction formEvent = (WmsErpPtypeContrastSettingAction)this.Action;
            // 点击“确认”
            this.btnFilter.Click += formEvent.doFilter;



            //网格单元格行前编辑前触发事件
            this.grid.CellBeginEdit += formEvent.doGridCellBeginEdit;
            // All three columns share one handler, so doERPChange receives changes from any of
            // them.
            __卍grid卍xWSelectorColumn1.Change += formEvent.doERPChange;
            __卍grid卍xWSelectorColumn2.Change += formEvent.doERPChange;
            __卍grid卍xWSelectorColumn3.Change += formEvent.doERPChange;

            

            // 点击“下载”
            this.btnDown.Click += formEvent.doDownInfo;
            // 点击“确认”
            this.btnOk.Click += formEvent.doOk;
        }
        #endregion
    }
}
