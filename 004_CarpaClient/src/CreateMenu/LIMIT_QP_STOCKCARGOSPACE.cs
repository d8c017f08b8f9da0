/*
 * Menu entry whose ExecuteCreatPage override has an empty body, so choosing it opens no page.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.QP.Stat;
    using Galbenia.Windows.Controls;

    public class LIMIT_QP_STOCKCARGOSPACE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
        }
    }
}
