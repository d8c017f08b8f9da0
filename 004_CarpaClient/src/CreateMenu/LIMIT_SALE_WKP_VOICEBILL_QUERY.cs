/*
 * Menu entry that opens the invoice condition input page modally. It sets type sale, typeflag 1
 * and inputtype salewkp before ExecuteModal, so the page has them from the start. The buy entry
 * uses the same page with buy values.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    ///<summary>
    /// 销售发票未开票查询，使用动作：InVoiceKpConditionInputAction
    ///销售未开票单据汇总表
    /// </summary>
    public class LIMIT_SALE_WKP_VOICEBILL_QUERY
        : BaseMenu
    {
        #region 动作路径

        /// <summary>
        /// 动作路径
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action=CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Invoice.InVoiceKpConditionInputAction));
            action.PageParams["type"] = "sale";
            action.PageParams["typeflag"] = "1";
            action.PageParams["inputtype"] = "salewkp";
            action.ExecuteModal();
        }
        #endregion
    }
    
}
