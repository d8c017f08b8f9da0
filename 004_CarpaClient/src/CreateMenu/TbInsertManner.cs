/*
 * Menu entry that shows the page loaded from ~/Test/TbInsert.gaml.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.CreateMenu
{
    internal class TbInsertManner : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowPage("~/Test/TbInsert.gaml");
        }
    }
}
