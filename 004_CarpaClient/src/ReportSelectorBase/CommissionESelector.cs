/*
 * Sets up a report selector that, unlike most here, uses separate generic pages for multi and
 * single selection, RSMore.gaml and RSSingle.gaml. Enter-press lookups go to
 * ReportService.GetCommissionE with editInfo as a hash object.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 预算提成方案模板选择器
    /// </summary>
    public class CommissionESelector : ReportSelectorBase
    {
        public CommissionESelector()
        {
            ProceDureName = "Web_RsCommissionE";
            // flag is fixed here as flag=0, while the other selectors that list flag give it as a
            // plain field.
            ProceDureDataField = new string[] { "typename", "isson", "isstop", "islimit", "filter", "isselectfather", "flag=0", "selectortype", "typeid", "isnext=1" };
            this.MoreSelectorPage = "~/ReportSelectorBase/RSMore.gaml";
            this.SingleSelectorPage = "~/ReportSelectorBase/RSSingle.gaml"; 
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.GetCommissionE(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            // IsMore equal to 1 pairs with RSMoreAction, the action of MoreSelectorPage. Any other
            // value pairs with RSSingleAction.
            if (editInfo.IsMore == 1)
            {
                RSMoreAction action = form.Action as RSMoreAction;
                return action.RowData;
            }
            else
            {
                RSSingleAction action = form.Action as RSSingleAction;
                return action.RowData;
            }
        }
    }
}
