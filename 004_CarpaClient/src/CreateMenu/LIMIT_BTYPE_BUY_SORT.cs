/*
 * Menu handler that builds the BtypeBuySortInputAction page from the QP.Vch namespace with no page
 * parameters and shows it modally over this menu's form.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;

    public class LIMIT_BTYPE_BUY_SORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pt = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Vch.BtypeBuySortInputAction), new object[0]);
            new ActionFormEvent().doExecuteModal(pt, this._Form);
        }
    }
}
