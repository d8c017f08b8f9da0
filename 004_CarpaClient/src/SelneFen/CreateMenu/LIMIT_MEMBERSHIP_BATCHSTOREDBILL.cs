/*
 * Menu entry for the batch member stored-value bill that first checks
 * UserConfig.UseCardReaderEquipment and, only when it is false, builds a VipPlAddMoneyBillAction
 * and runs it with ExecuteMDI.
 */
using CarpaClient;
using CarpaClient.QP.Nvip;
using CarpaClient.Plug;
using SelneFen.QP.Nvip;
using Galbenia.Windows.Common;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 会员批量储值充值单
    /// </summary>
    public class LIMIT_MEMBERSHIP_BATCHSTOREDBILL:BaseMenu
    {
        /// <summary>
        ///创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // With card reader equipment enabled, the alert text says the batch bill cannot be
            // used, and the return means no page action is created.
            if (UserConfig.UseCardReaderEquipment)
            {
                UIUtils.CheckAlert(true, "已启用读卡器设备管理，不能使用会员批量储值充值单!");
                return;
            }
            Galbenia.Windows.Controls.PageAction pageAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(VipPlAddMoneyBillAction));
            pageAction.ExecuteMDI();
        }

    }
}
