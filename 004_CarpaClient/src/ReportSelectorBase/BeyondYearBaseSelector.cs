/*
 * Sets up a report selector that requires a chosen value in the form's BeyondYearScheme selector
 * edit and sends it as schemeid before each query. Enter-press lookups go to
 * ReportService.GetBeyondYearBase with editInfo as a hash object. Picks are read from the popup
 * page's action, which also hands its RawData back to this selector. Among these selectors, only
 * this one sets IsBeyondYearBase to true.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 跨帐套类别模板选择器
    /// </summary>
    public class BeyondYearBaseSelector : ReportSelectorBase
    {
        public BeyondYearBaseSelector()
        {
            IsBeyondYearBase = true;
            ProceDureName = "Web_BeyondYearBaseSelector";
            // Some entries are written as name=value, such as isnext=1, next to plain field names.
            ProceDureDataField = new string[] { "schemeid", "typename", "isson", "isstop", "islimit", "filter", "isselectfather", "selectortype", "typeid", "isnext=1","flag" };
            this.MoreSelectorPage = "~/ReportSelectorBase/BeyondYearBaseInfo.gaml";
            this.SingleSelectorPage = "~/ReportSelectorBase/BeyondYearBaseInfoSingle.gaml";
        }

        protected override void AddParams()
        {
            base.AddParams();
         
            // A scheme is required: a missing control, or a null or empty value, reaches
            // UIUtils.CheckError with true before schemeid is set.
            XWSelectorEdit schemeEdit = this.OwningEdit.Form.FindControl<XWSelectorEdit>("BeyondYearScheme");
            if (schemeEdit == null || string.IsNullOrEmpty((schemeEdit.Value ?? "").ToString()))
            {
                UIUtils.CheckError(true, "请选择跨帐套方案！");
            }
            this.editInfo.DataParams["schemeid"] = schemeEdit.Value.ToString();
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.GetBeyondYearBase(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            // IsMore equal to 1 pairs with the action of MoreSelectorPage,
            // BeyondYearBaseInfo.gaml. Any other value pairs with the action of the single page.
            if (editInfo.IsMore == 1)
            {
                BeyondYearBaseInfoAction action = form.Action as BeyondYearBaseInfoAction;
                this.RawData = action.RawData;
                return action.RowData;
            }
            else
            {
                BeyondYearBaseInfoSingleAction action = form.Action as BeyondYearBaseInfoSingleAction;
                this.RawData = action.RawData;
                return action.RowData;
            }
         
        }
    }
}
