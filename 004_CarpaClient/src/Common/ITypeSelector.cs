/*
 * Picker with the same search gate and request parameters as KTypeSelector, but it opens
 * ~/ReportSelectorBase/SInventoryTypeSelector.gaml. When SysData.IfSType is on and the bill in
 * Pack has a Subsite field, the search is refused until that field holds a value. Requests then
 * carry the bill form's page parameters plus the branch id and name.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Vch;
namespace CarpaClient.Common
{
    public class ITypeSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public bool _IfUseMulKtype = false;
        public override IHashObject RequireData()
        {
            return (action as KtypeSelectorAction).ReturnRowData;
        }

        protected override bool BeforSearch()
        {
            if (SysData.IfSType)
            {
                if (Pack == null) return true;

                if (Pack.Subsite != null)
                {
                    // A null Value becomes an empty string first, so null and empty both count as
                    // missing; the alert's true result focuses Subsite and returns false.
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty((Pack.Subsite.Value ?? "").ToString()), "请先填写分支机构！"))
                    {
                        Pack.Subsite.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            if (Pack == null || !SysData.IfSType || Pack.Subsite == null) return;
            // The page parameters are copied first, so the stypeid and sfullname written after
            // them win over any keys of the same name.
            Pack.Form.PageParams.CopyTo(Params);
            Params["stypeid"] = Pack.Subsite.Value;
            Params["sfullname"] = Pack.Subsite.Text;
        }

        public override string RequirePageName()
        {
            return "~/ReportSelectorBase/SInventoryTypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "4";
        }
    }
}
