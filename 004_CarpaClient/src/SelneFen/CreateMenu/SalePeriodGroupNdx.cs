/*
 * Menu entry that opens the SalePeriodGroup page as an MDI window, passing this menu's
 * ExecuteParam unchanged as its page parameters.
 */
using CarpaClient.Report.SalePeriod;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report.SalePeriod;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    internal class SalePeriodGroupNdx : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new SalePeriodGroup() { PageParams = ExecuteParam }.ExecuteMDI();
        }
    }
}
