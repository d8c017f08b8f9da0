/*
 * Opens a ProduceModelAction page as an MDI window. Its mbmc, spbh, spmc, zy and ptypeid page
 * parameters are first set to empty strings, so the page starts with every one of these keys given
 * a blank value.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_PRODUCEMODEL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction page = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Stock.ProduceModelAction), new object[0]);
            page.PageParams["mbmc"] = "";
            page.PageParams["spbh"] = "";
            page.PageParams["spmc"] = "";
            page.PageParams["zy"] = "";
            page.PageParams["ptypeid"] = "";
            page.ExecuteMDI();
        }
    }
}
