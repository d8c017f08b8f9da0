/*
 * Menu entry that opens the purchase statistics detail input window as a modal dialog, with the
 * isMenu page parameter set to true.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Stat;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    #region 两级联查菜单
    public class LIMIT_BUY_QUERYSUMINFO_MX : BaseMenu
    {
        public override void ExecuteCreatPage() {
            PageAction  action = ObjectFactory.Create<PageAction>(typeof(BuyStatDetailInputAction));
            action.PageParams["isMenu"] = true;
            action.ExecuteModal();
        }
    }

    #endregion
}
