/*
 * Configures the base type selector with a popup page path, the info type code "7", and the chosen
 * row read from the page's CTypeSelectorAction. Before each search, SelectorAppUtils adds stype
 * parameters taken from the owning form.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaClient.Utils;
namespace CarpaClient.Common
{
    public class CTypeSelector : BaseTypeSelector
    {
        public override IHashObject RequireData()
        {
            return (action as CTypeSelectorAction).ReturnRowData;
        }

        public override string RequirePageName()
        {
            return "~/Common/CTypeSelector.gaml";
        }
        /// <summary>
        /// 返回请求的字段信息
        /// </summary>
        /// <returns></returns>
        protected override string RequireBaseInfoType()
        {
            return "7";
        }

        /// <summary>
        /// 弹出前参数设置
        /// </summary>
        /// <returns></returns>
        protected override bool BeforSearch()
        {
            // Always lets the search go ahead, with no checks beforehand.
            return true;
        }

        /// <summary>
        /// 设置其他请求参数
        /// </summary>
        /// <param name="Params"></param>
        protected override void SetOtherRequestParams(IHashObject Params)
        {
            // Without an owning edit there is no form to read from, so Params is left unchanged.
            if (this.OwningEdit == null) return;
            SelectorAppUtils utils = new SelectorAppUtils(this.OwningEdit.Form);
            utils.StypeAddParams(Params);
        }


    }
}
