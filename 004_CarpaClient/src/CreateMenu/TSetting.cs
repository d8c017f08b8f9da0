/*
 * Each menu entry runs the activation check and then opens one configuration page as a modal
 * dialog: bill style, bill layout, business flow, serial numbers or printer settings. The classes
 * share no state, and each call creates a new action object, so every invocation starts from a
 * fresh page instance.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Other;
using CarpaClient;
using CarpaClient.Other.SelveLio;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 单据样式配置
    /// </summary>
    public class TBillStyleConfig : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The activation check runs before the page action is created.
            AppUtilsClient.CheckActiveThrowMessage();
            BillStyleConfigAction P = new BillStyleConfigAction();
            P.ExecuteModal();
        }
    }

    /// <summary>
    /// 单据布局配置
    /// </summary>
    public class TBillHeaderStyleConfig : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // Same check-then-modal order as the style entry, for the layout page.
            UserLayoutSettingAction P = new UserLayoutSettingAction();
            P.ExecuteModal();
        }
    }


    /// <summary>
    /// 业务流程设置
    /// </summary>
    public class TBusinessFlow : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            BusinessFlowAction P = new BusinessFlowAction();
            P.ExecuteModal();
        }
    }

    /// <summary>
    /// 序列号设置
    /// </summary>
    public class TSNDef : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // A new SNDefAction is built on every invocation; nothing is cached between calls.
            SNDefAction P = new SNDefAction();
            P.ExecuteModal();
        }
    }

    /// <summary>
    /// 打印机设置
    /// </summary>
    public class TfrmPrintBillSet : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // The printer page follows the same pattern and takes no page parameters.
            FrmPrintBillAction P = new FrmPrintBillAction();
            P.ExecuteModal();
        }
    }
}
