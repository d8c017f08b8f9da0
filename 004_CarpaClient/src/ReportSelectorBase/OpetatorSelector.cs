/*
 * Report selector for operators. It names the Gp_LoginUserList procedure and the fields passed to
 * it, and uses one search page for both single and multiple selection. Enter-key lookups call
 * ReportService.BaseInfo with the current edit info. Dialog selections return the RowData of the
 * SearchOperatorAction.
 */
using System;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer;

namespace CarpaClient.ReportSelectorBase
{
    public class OpetatorSelector : ReportSelectorBase
    {
        public OpetatorSelector()
        {
            ProceDureName = "Gp_LoginUserList";
            ProceDureDataField = new string[] { "typename", "isson", "isstop", "islimit", "filter", "ismore","isselectfather","selectortype","etypeid" };
            SingleSelectorPage = "~/Common/SearchOperator.gaml";
            MoreSelectorPage = SingleSelectorPage;
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.BaseInfo(editInfo.ToIHashObject());
        }
        //取得选中的数据
        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            // The selector form's action must be a SearchOperatorAction; any other action type
            // makes the cast yield null.
            var action = form.Action as CarpaClient.Common.SearchOperatorAction;
            var frmData = action.RowData;
            return frmData;
        }
    }
}
