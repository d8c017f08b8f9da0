/*
 * Menu entry that opens the AllInPay settings list: it builds an AllInPayListAction through
 * ObjectFactory as a PageAction and shows it as an MDI page.
 */
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient.Service;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 通联支付设置
    /// </summary>
    public class LIMIT_ALLINPAYSET : BaseMenu
    {
        /// <summary>
        /// 创建本模块
        /// </summary>
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(AllInPayListAction)).ExecuteMDI();
        }
    }
}
