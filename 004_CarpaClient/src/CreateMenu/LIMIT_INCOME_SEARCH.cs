/*
 * Opens IncExpInputAction modally with type and inputflag both set to "income". atypeid, btypeid,
 * etypeid, startdate and enddate are empty strings. The action is created first, then the new
 * HashObject replaces its PageParams before ExecuteModal.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_INCOME_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(IncExpInputAction), new object[0]);
            IHashObject obj2 = new HashObject();
            obj2.Add("type", "income");
            obj2.Add("inputflag", "income");
            obj2.Add("atypeid", "");
            obj2.Add("btypeid", "");
            obj2.Add("etypeid", "");
            obj2.Add("startdate", "");
            obj2.Add("enddate", "");
            action.PageParams = obj2;
            action.ExecuteModal();
        }
    }
}
