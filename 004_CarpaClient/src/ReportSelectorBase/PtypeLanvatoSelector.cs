/*
 * Brand selector on the shared selector base. It adds "params" to the procedure parameter names,
 * opens the same popup for single and multi mode, and returns the row picked in
 * PtypeLanvatoSelectorAction.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 品牌选择器
    /// </summary>
    public class PtypeLanvatoSelector : ReportSelectorBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PtypeLanvatoSelector():base()
        {
            //回车后需要调用的Procedure参数
            ProceDureDataField = new[] {"typename", "isson", "isstop", "islimit", 
                                        "filter", "ismore", "isselectfather", 
                                        "selectortype", "typeid", "flag", "ptypeid", "params"};

            //选择界面名称
            SingleSelectorPage = "~/ReportSelectorBase/PtypeLanvatoSelector.gaml";

            // Sharing the page means IsMore has no effect on which popup appears.
            MoreSelectorPage = SingleSelectorPage;
        }

        #region 委托/重写/回调callback

        /// <summary>
        /// 获得EnterPress的数据
        /// </summary>
        /// <returns>EnterPress的数据</returns>
        protected override IHashObject GetEnterPressData()
        {
            // The base builds editInfo from the current text and these parameter names just before
            // this call.
            return ReportService.BaseInfo(editInfo.ToIHashObject());

        }

        /// <summary>
        /// 选择器操作后，获得选择的数据
        /// </summary>
        /// <param name="form">选择器的Action</param>
        /// <returns>选择后的数据</returns>
        protected override IHashObject GetSelectorSelectedData(Galbenia.Windows.Controls.Form form)
        {
            // The page above is the one expected to create this action.
            PtypeLanvatoSelectorAction action = form.Action as PtypeLanvatoSelectorAction;

            // Throws if the pop-up's action is not a PtypeLanvatoSelectorAction.
            return action.RowData;
        }

        #endregion

    }
}
