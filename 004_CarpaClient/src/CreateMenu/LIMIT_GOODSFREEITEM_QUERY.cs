/*
 * Creates PtypeItemSearchInputAction via ObjectFactory and runs it through ExecuteModal, with no
 * parameters and no owner form.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_GOODSFREEITEM_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(PtypeItemSearchInputAction));

            act.ExecuteModal();
        }
    }
}
