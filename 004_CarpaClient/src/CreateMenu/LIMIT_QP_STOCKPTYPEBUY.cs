/*
 * Menu entry that creates a StockPtypeBuyInputAction page and shows it through
 * ActionFormEvent.doExecuteModal together with this menu's _Form.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.QP.Stat;
    using Galbenia.Windows.Controls;

    public class LIMIT_QP_STOCKPTYPEBUY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.StockPtypeBuyInputAction), new object[0]), this._Form);
        }
    }
}
