/*
 * Menu entry for carrying over outbound cost. It opens TransferCostInputAction modally only when
 * UserConfig.IndependentOutPrice is on. Otherwise it only shows a message that no carry-over is
 * needed here.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_CARRY_COST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (!UserConfig.IndependentOutPrice)
            {
                Galbenia.Windows.Common.MessageBox.Show("因未启用【独立结转出库成本】系统配置，故无需此处结转成本！");
            }
            else
            {
                Galbenia.Windows.Controls.PageAction page = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.TransferCostInputAction), new object[0]);
                page.ExecuteModal();
            }
        }
    }
}
