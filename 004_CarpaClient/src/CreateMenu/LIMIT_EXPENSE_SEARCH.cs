/*
 * Opens IncExpInputAction modally with type and inputflag both set to "expense". atypeid, btypeid,
 * etypeid, startdate and enddate are passed as empty strings. The parameter set is built before
 * the action exists and is then assigned whole to PageParams.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_EXPENSE_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject obj2 = new HashObject();
            obj2.Add("type", "expense");
            obj2.Add("inputflag", "expense");
            obj2.Add("atypeid", "");
            obj2.Add("btypeid", "");
            obj2.Add("etypeid", "");
            obj2.Add("startdate", "");
            obj2.Add("enddate", "");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(IncExpInputAction), new object[0]);
            action.PageParams = obj2;
            action.ExecuteModal();
        }
    }
}
