/*
 * Menu entry that opens the same fee-allocation report input page as the purchase entry, but with
 * isbuy set to false in PageParams before the modal page is shown.
 */
using System.Windows;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.Plug;
using CarpaClient.Vch;
using Carpa.Collections;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_SALESHAREFEEBILL_QUERY : BaseMenu
    {
        /// <summary>
        /// 销售费用分配登记成本单报表
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShareFeeBillReport_InputAction));
            var para = new HashObject();
            para["isbuy"] = false;
            action.PageParams = para;
            action.ExecuteModal();
        }
    }
}
