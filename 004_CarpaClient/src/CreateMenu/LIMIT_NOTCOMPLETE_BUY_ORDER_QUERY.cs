/*
 * Opens the query-condition page for unexecuted purchase orders. A
 * BuyOrderNotCompleteQueryInputAction is created through ObjectFactory and shown modally, with no
 * page parameters set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Buy;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 【采购未执行】
    /// </summary>
    public class LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY : BaseMenu
    {
        #region BaseMenu成员
        /// <summary>
        /// 创建页面
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction selfExecutor = ObjectFactory.Create<PageAction>(typeof(BuyOrderNotCompleteQueryInputAction));
            selfExecutor.ExecuteModal();
        }
        #endregion
    }
}
