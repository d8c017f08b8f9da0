/*
 * Picker that opens KtypeSelector.gaml with base info type "4" and reads the pick from
 * KtypeSelectorAction. When SysData.IfSType is on and Pack is set, an empty Subsite on that bill
 * refuses the search and moves focus there. A filled Subsite is sent with the bill form's page
 * parameters.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Vch;
namespace CarpaClient.Common
{
    public class KTypeSelector : BaseTypeSelector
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
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString(Pack.Subsite.Value)), "请先填写分支机构！"))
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
            // Nothing is added unless IfSType is on and both Pack and its Subsite exist; the page
            // parameters are copied before the branch keys so that those keys win.
            if (Pack == null || !SysData.IfSType || Pack.Subsite == null) return;
            Pack.Form.PageParams.CopyTo(Params);
            Params["stypeid"] = Pack.Subsite.Value;
            Params["sfullname"] = Pack.Subsite.Text;
        }

        public override string RequirePageName()
        {
            return "~/Common/KtypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "4";
        }
    }
}
