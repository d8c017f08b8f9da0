/*
 * Menu entry that opens the fee-allocation cost report's input page modally with isbuy = true in
 * PageParams; the sales entry opens the same page with isbuy = false.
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
    public class LIMIT_BUYSHAREFEEBILL_QUERY : BaseMenu
    {
        /// <summary>
        /// 打开采购费用分配登记成本单报表
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShareFeeBillReport_InputAction));
            var para = new HashObject();
            para["isbuy"] = true;
            action.PageParams = para;
            action.ExecuteModal();
        }
    }
}
