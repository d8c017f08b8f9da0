/*
 * Menu command that builds a QueryTypeInputBtypeAction through ObjectFactory and runs it with
 * ExecuteModal, without setting page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_BTYPE_ANALYSE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QueryTypeInputBtypeAction), new object[0]).ExecuteModal();
        }
    }
}
