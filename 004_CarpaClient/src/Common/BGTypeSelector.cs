/*
 * Sets up the Btype picker. Asking for the page name writes captionType and BTypeLx "2" into the
 * owning edit's picker parameters. Search requests get extra parameters from SelectorAppUtils
 * built over the owning form, and RequireData returns the row from the picker's
 * BtypeSelectorAction.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Common
{
    public class BGTypeSelector : BaseTypeSelector
    {
        /// <summary>The bill this picker serves (set by the bills that use it, as STypeSelector's).</summary>
        public CarpaClient.Vch.GoodsBillUI Pack { get; set; }


        public override IHashObject RequireData()
        {
            return (action as BtypeSelectorAction).ReturnRowData;
        }

        /// <summary>
        /// 控制标题显示(同 BtypeColumnSelector.captionType)：随选择页参数 captiontype 送给往来单位选择页
        /// </summary>
        public CarpaServer.Utils.Proxy.BtypeTypeEnum captionType { get; set; }

        public override string RequirePageName()
        {
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["captiontype"] = captionType;
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["BTypeLx"] = "2";
            return "~/Common/BtypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "3";
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            // With no owning edit there is no form to read, so no extra parameters are added.
            if (OwningEdit == null) return;
            SelectorAppUtils selectorUtils = new SelectorAppUtils(OwningEdit.Form);
            selectorUtils.StypeAddParams(Params);
        }

        protected override bool BeforSearch()
        {
            return true;
        }
    }
}
