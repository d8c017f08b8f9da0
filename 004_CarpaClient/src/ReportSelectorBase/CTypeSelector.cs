/*
 * Sets up a report selector on the Web_ReportSelector procedure. Its single and multi-select modes
 * both open RSCtypeSelector.gaml, so one action type serves both. Enter-press lookups go to
 * ReportService.BaseInfo with editInfo as a hash object.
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
    public class CTypeSelector : ReportSelectorBase
    {
        public CTypeSelector()
        {
            ProceDureName = "Web_ReportSelector";
            // othertypeid is listed, but unlike RUSingle this class has no AddParams override, so
            // it is not filled from another form control here.
            ProceDureDataField = new string[] { "typename", "isson", "isstop", "islimit", "filter", "isselectfather", "selectortype", "typeid", "isnext=1", "flag", "othertypeid","ismore"};
            this.SingleSelectorPage = "~/ReportSelectorBase/RSCtypeSelector.gaml";
             this.MoreSelectorPage = "~/ReportSelectorBase/RSCtypeSelector.gaml";
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.BaseInfo(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            RSCtypeSelectorAction action = form.Action as RSCtypeSelectorAction;
            return action.RowData;
        }
    }
}
