/*
 * Sets up a single-selection report selector on the Web_InventoryType procedure. Enter-press
 * lookups go to ReportService.BaseInfo, and picks are read from
 * SInventoryTypeSelectorAction.RowData.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 多功能管理检索模板
    /// </summary>
    public class SInventoryTypeSelector : ReportSelectorBase
    {
        public SInventoryTypeSelector()
        {
            ProceDureName = "Web_InventoryType";
            // Two entries carry fixed values: OperateType=Inventoryselecter, and stypeid with a
            // single space after the equals sign. CommissionSelector, by contrast, fills stypeid
            // at run time.
            ProceDureDataField = new string[] { "typename", "isson", "isstop", "islimit", "filter", "isselectfather", "selectortype", "typeid", "flag", "othertypeid", "OperateType=Inventoryselecter", "stypeid= " };
            this.SingleSelectorPage = "~/ReportSelectorBase/SInventoryTypeSelector.gaml";
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.BaseInfo(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            SInventoryTypeSelectorAction action = form.Action as SInventoryTypeSelectorAction;
            return action.RowData;
        }
    }
}
