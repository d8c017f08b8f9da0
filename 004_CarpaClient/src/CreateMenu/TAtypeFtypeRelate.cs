/*
 * Opens the AtypeFtypeRelate report as an MDI page, passing the current user's ID as its
 * operatorid parameter.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    internal class TAtypeFtypeRelate : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            SelneFen.Report.AtypeFtypeRelate rptAtypeFtypeRelate = new SelneFen.Report.AtypeFtypeRelate();



            rptAtypeFtypeRelate.PageParams["operatorid"] = CarpaClient.UserInfo.UserID;

            rptAtypeFtypeRelate.ExecuteMDI();
        }
       
    }
}
