/*
 * Product category selector on the shared selector base. It sends its own parameter list to the
 * stored procedure named by the base, uses one popup page for both single and multi mode, and
 * reads picks from PtypeCategorySelectorAction.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 商品分类选择器
    /// </summary>
    public class PtypeCategorySelector : ReportSelectorBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PtypeCategorySelector():base()
        {
            //回车后需要调用的Procedure参数
            ProceDureDataField = new[] {"typename", "isson", "isstop", "islimit", "filter", "ismore", 
                                            "isselectfather", "selectortype", "typeid", "flag", "ptypeid"};

            //选择界面名称
            SingleSelectorPage = "~/ReportSelectorBase/PtypeCategorySelector.gaml";

            // Both modes open the same page, so the IsMore test in the base has no effect on which
            // page appears.
            MoreSelectorPage = SingleSelectorPage;
        }

        #region 委托/重写/回调callback

        /// <summary>
        /// 获得EnterPress的数据
        /// </summary>
        /// <returns>EnterPress的数据</returns>
        protected override IHashObject GetEnterPressData()
        {
            // editInfo is rebuilt by the base before this call, from the current text and the
            // parameter names above.
            return ReportService.BaseInfo(editInfo.ToIHashObject());

        }

        /// <summary>
        /// 选择器操作后，获得选择的数据
        /// </summary>
        /// <param name="form">选择器的Action</param>
        /// <returns>选择后的数据</returns>
        protected override IHashObject GetSelectorSelectedData(Galbenia.Windows.Controls.Form form)
        {
            // The page above is expected to create this action type.
            PtypeCategorySelectorAction action = form.Action as PtypeCategorySelectorAction;
            return action.RowData;
        }

        #endregion

    }
}
