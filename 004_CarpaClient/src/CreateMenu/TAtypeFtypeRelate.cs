using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    internal class TAtypeFtypeRelate : BaseMenu
    {
        /// <summary>
        /// Opens the relation page with only the operator id and no right check.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            CarpaClient.Report.AtypeFtypeRelate rptAtypeFtypeRelate = new CarpaClient.Report.AtypeFtypeRelate();



            rptAtypeFtypeRelate.PageParams["operatorid"] = CarpaClient.UserInfo.UserID;

            rptAtypeFtypeRelate.ExecuteMDI();
        }
       
    }
}
