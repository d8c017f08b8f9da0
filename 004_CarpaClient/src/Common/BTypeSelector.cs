/*
 * Picker for the page ~/Common/BtypeSelector.gaml. It passes the caption type, reports base info
 * type "7" and never blocks the search. It lets SelectorAppUtils add request parameters built from
 * the owning edit's form, and it reads the pick from the page's BtypeSelectorAction.
 */
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
namespace CarpaClient.Common
{
    public class BTypeSelector : BaseTypeSelector
    {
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
            // Without an owning edit no caption type is sent, but the page path is still returned.
            if (OwningEdit != null) OwningEdit.SelectorPageParams["captiontype"] = captionType;
            return "~/Common/BtypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "7";
        }

        protected override bool BeforSearch()
        {
            return true;
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            if (OwningEdit == null) return;
            new SelectorAppUtils(OwningEdit.Form).StypeAddParams(Params);
        }
    }
}
