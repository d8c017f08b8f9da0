/*
 * Menu command that creates an InComeBillAction through ObjectFactory and opens it with
 * ExecuteMDI, passing no parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_OTHER_INCOME : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(InComeBillAction), new object[0]).ExecuteMDI();
        }
    }
}
