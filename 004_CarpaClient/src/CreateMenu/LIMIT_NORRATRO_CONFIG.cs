/*
 * Two menu entries, each creating its page through ObjFty.New and running it as a modal dialog.
 * One opens NORRATRO_ConfigAction and the other opens the Norratro_PtypeSaleDetailInputAction
 * criteria page.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Norratro;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 一卡通消费积分设置
    /// </summary>
    public class LIMIT_NORRATRO_CONFIG : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var action = ObjFty.New<NORRATRO_ConfigAction>();
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// 一卡通单价成本查询
    /// </summary>
    public class LIMIT_NORRATRO_PTYPE_SALE_DETAIL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var action = ObjFty.New<Norratro_PtypeSaleDetailInputAction>();
            action.ExecuteModal();
            
        }
    }
}
