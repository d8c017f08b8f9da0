/*
 * Combination product selector on the shared selector base. Enter lookups use the BaseInfo service
 * call, both modes share one popup page, and the picked row comes from PtypeCombinSelectorAction.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.ReportSelectorBase;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 组合商品选择器
    /// </summary>
    public class PtypeCombinSelector : ReportSelectorBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PtypeCombinSelector():base()
        {
            //回车后需要调用的Procedure参数
            ProceDureDataField = new[] {"typename", "isson", "isstop", "islimit", "filter", "ismore", 
                                        "isselectfather", "typeid", "flag", "ptypeid", "selectortype"};

            //选择界面名称
            SingleSelectorPage = "~/ReportSelectorBase/PtypeCombinSelector.gaml";

            // Single and multi mode open the same page, so IsMore does not change the popup.
            MoreSelectorPage = SingleSelectorPage;
        }

        #region 委托/重写/回调callback

        /// <summary>
        /// 获得EnterPress的数据
        /// </summary>
        /// <returns>EnterPress的数据</returns>
        protected override IHashObject GetEnterPressData()
        {
            // The base rebuilds editInfo and runs AddParams right before this lookup.
            return ReportService.BaseInfo(editInfo.ToIHashObject());

        }

        /// <summary>
        /// 选择器操作后，获得选择的数据
        /// </summary>
        /// <param name="form">选择器的Action</param>
        /// <returns>选择后的数据</returns>
        protected override IHashObject GetSelectorSelectedData(Galbenia.Windows.Controls.Form form)
        {
            // The cast relies on the page above creating a PtypeCombinSelectorAction.
            PtypeCombinSelectorAction action = form.Action as PtypeCombinSelectorAction;

            // The base reads "typeid" and "fullname" from this row.
            return action.RowData;
        }

        #endregion

    }
}
