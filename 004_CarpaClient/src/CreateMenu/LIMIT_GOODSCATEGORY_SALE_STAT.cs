/*
 * A menu entry that creates the QueryPTypeCategoryTypeInputAction page through ObjectFactory and
 * runs it as a modal page.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Utils;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_GOODSCATEGORY_SALE_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction Page = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.QueryPTypeCategoryTypeInputAction));
            Page.ExecuteModal();
        }
    }
}
