/*
 * Menu handler that creates a StatBtypeSaleAnsiInputAction page and runs it modally itself,
 * without ActionFormEvent or an owner form.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.QP.Stat;

    public class LIMIT_QP_BTYPESALEANSI : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(StatBtypeSaleAnsiInputAction), new object[0]).ExecuteModal();
        }
    }
}
