/*
 * Sets up a report selector whose stypeid parameter depends on the flag parameter. AddParams fills
 * stypeid from the form's Stype selector edit when flag is "3" and clears it otherwise.
 * Enter-press lookups then go to ReportService.GetCommissionBase, and picks are read from one page
 * shared by both modes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Galbenia.Windows.Common;


namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 提成方案模板选择器
    /// </summary>
    public class CommissionSelector : ReportSelectorBase
    {
        public CommissionSelector()
        {
           
            ProceDureName = "Web_RsCommissionSelector";
            ProceDureDataField = new string[] { "typename", "flag","stypeid", "filter", "ismore" };
            this.SingleSelectorPage = "~/ReportSelectorBase/RsCommissionSelector.gaml";
            MoreSelectorPage = SingleSelectorPage;
        }

        protected override void AddParams()
        {
            base.AddParams();
            // flag is compared as a string, so only the exact text "3" takes the first branch. For
            // example, a flag of "0" sets stypeid to an empty string.
            string flag = editInfo.DataParams.GetValue<string>("flag");
            if (flag=="3")
            {
                // With flag "3", a Stype value is required: a missing control, or a null or empty
                // value, reaches UIUtils.CheckError with true before stypeid is set.
                XWSelectorEdit siteEdit = this.OwningEdit.Form.FindControl<XWSelectorEdit>("Stype");
                if (siteEdit == null || string.IsNullOrEmpty((siteEdit.Value ?? "").ToString()))
                {
                    UIUtils.CheckError(true, "请选择分支机构！");
                }
                this.editInfo.DataParams["stypeid"] = siteEdit.Value.ToString();//分支机构
            }
            else
            { 
                this.editInfo.DataParams["stypeid"]="";//设置为空 
            }
            
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.GetCommissionBase(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            RsCommissionSelectorAction action = form.Action as RsCommissionSelectorAction;
            return action.RowData;
        }
    }
}
