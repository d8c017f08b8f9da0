/*
 * Menu entry that opens the invoice condition input page modally. It sets type buy, typeflag 1 and
 * inputtype buywkp before ExecuteModal, so the page has them from the start. The sale entry uses
 * the same page with sale values.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 采购发票未开票查询，使用动作：InVoiceKpConditionInputAction
    ///采购未开票单据汇总表
    /// </summary>
    public class LIMIT_BUY_WKP_VOICEBILL_QUERY
        : BaseMenu
    {
        #region 动作路径

        /// <summary>
        /// 动作路径
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action=CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Invoice.InVoiceKpConditionInputAction));
            action.PageParams["type"] = "buy";
            action.PageParams["typeflag"] = "1";
            action.PageParams["inputtype"] = "buywkp";
            action.ExecuteModal();
        }
        #endregion
    }
    
}
