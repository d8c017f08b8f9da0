/*
 * Menu command that creates a QueryTypeInputAction through ObjectFactory and runs it with
 * ExecuteModal, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_EMPINC_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QueryTypeInputAction), new object[0]).ExecuteModal();
        }
    }
}
