/*
 * Menu entry whose single action is calling MainAction.doOpenWdShop.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using System.Windows.Browser;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_QQDYWTBZX : BaseMenu
    {
        /// <summary>
        /// 打开QQ抖音微淘官网
        /// </summary>
        public override void ExecuteCreatPage()
        {
            MainAction.doOpenWdShop();
            return;
        }
    }
}
