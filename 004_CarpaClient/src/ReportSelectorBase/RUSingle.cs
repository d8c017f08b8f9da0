/*
 * Sets up a single-selection report selector that takes its othertypeid parameter from another
 * control on the same form, named by the ptypename parameter. AddParams sets othertypeid to an
 * empty string whenever that name, the control or its value is missing. Picks are read from the
 * action's ReturnData.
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
    public class RUSingle : ReportSelectorBase
    {
        public RUSingle()
        {
            ProceDureName = "Web_UnitReportSelector";
            ProceDureDataField = new string[] { "typename", "isson", "isstop", "islimit", "filter", "isselectfather", "selectortype", "typeid", "isnext=1", "flag","othertypeid"};
            this.SingleSelectorPage = "~/ReportSelectorBase/RUSingle.gaml";
        }

        protected override IHashObject GetEnterPressData()
        {
            return ReportService.BaseInfo(this.editInfo.ToIHashObject());
        }

        protected override IHashObject GetSelectorSelectedData(Form form)
        {
            RUSingleAction action = form.Action as RUSingleAction;
           // This action exposes ReturnData, unlike the RowData read by the other selectors.
           return  action.ReturnData;
        }

        protected override void AddParams()
        {
            base.AddParams();
            // ptypename holds a control name, not an id. For example, ptypename "Ptype" with that
            // edit holding "00012" gives othertypeid "00012", while an empty ptypename gives "".
            string ptypename = this.editInfo.DataParams.GetValue<string>("ptypename");
            if (!string.IsNullOrEmpty(ptypename))
            {
                XWSelectorEdit siteEdit = this.OwningEdit.Form.FindControl<XWSelectorEdit>(ptypename);
                if (siteEdit == null || string.IsNullOrEmpty((siteEdit.Value ?? "").ToString()))
                {
                    this.editInfo.DataParams["othertypeid"] = "";
                }
                else
                {
                    this.editInfo.DataParams["othertypeid"] = siteEdit.Value.ToString();
                }
            }
            else
            {
                this.editInfo.DataParams["othertypeid"] = "";
            }
        }
    }
}
