/*
 * Opens the Js_LendStarBaseAction page in an MDI child window with parent id "00001", type
 * "cashbank", empty code and name values, and the current user's stype id and name.
 */
using Carpa.Collections;
using CarpaClient.LendBorrow;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
namespace CarpaClient.CreateMenu
{
   public class LIMIT_LENDSTAR:BaseMenu
    {
     public override void ExecuteCreatPage()
        {
            IHashObject _params = new HashObject();
            _params.Add("parid", "00001");
            _params.Add("type", "cashbank");
            _params.Add("usercode", ""); _params.Add("fullname", "");
            _params.Add("stypeid", UserInfo.StypeID);
            _params.Add("sfullname", UserInfo.SFullName);
            new ActionFormEvent().doExecuteMDI(CarpaClient.Plug.ObjectFactory.Create<Js_LendStarBaseAction>(typeof(Js_LendStarBaseAction)), _params, base._Form);
        }
    }
}
