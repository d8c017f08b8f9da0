/*
 * Shows the shared StockStatusInputAction condition page modally for the in/out stock summary
 * list, with a caption and haveparams set to true.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Stock;
    using Galbenia.Windows.Controls;
    using System.ComponentModel;

    public class LIMIT_GOODS_InOutStock_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction kiAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.StockStatusInputAction), new object[0]);
            kiAction.PageParams["durl"] = "~/Stock/KinOutStockList.gaml";
            kiAction.PageParams["caption"] = "出入库汇总表";
            kiAction.PageParams["haveparams"] = true;
            kiAction.ExecuteModal();
            // The Ok handler is attached only when SysData.IfSType is false, and only after
            // ExecuteModal has been called. On Ok it opens KinOutStockListAction through
            // doExecuteMDI, passing the form's saved data and this menu's _Form.
            if (!SysData.IfSType)
            {
                kiAction.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                    new ActionFormEvent().doExecuteMDI(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(KinOutStockListAction), new object[0]), kiAction.Form.SaveData(), this._Form);
                };
            }
        }
    }
}
