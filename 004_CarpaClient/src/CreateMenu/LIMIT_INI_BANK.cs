/*
 * Opens the AtypeStartBaseAction page for type "cashbank" in an MDI child window, using the
 * current user's stype. If SysData.IfSType is set, an AccountStypeInputAction dialog is given the
 * same parameter object first, and its Ok handler swaps in the picked stype before the page opens.
 * Otherwise the page opens directly.
 */
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    public  class LIMIT_INI_BANK:BaseMenu
    {
      /// <summary>
        /// 重载创建页面方法
        /// </summary>
        public override void ExecuteCreatPage()
        {
            IHashObject _params = new HashObject();
            PageAction action;
            _params.Add("parid", "");
            _params.Add("type", "cashbank");
            _params.Add("stypeid", UserInfo.StypeID);
            _params.Add("sfullname", UserInfo.SFullName);
            _params.Add("showstops", "0");
            // "input" is added only here, so the page sees that key only when the stype dialog is
            // used.
            if (SysData.IfSType)
            {
                action = ObjectFactory.Create<CarpaClient.Account.AccountStypeInputAction>(typeof(CarpaClient.Account.AccountStypeInputAction));
                _params.Add("input", "现金银行期初");
                action.PageParams = _params;
                action.ExecuteModal();
                ((CarpaClient.Account.AccountStypeInputAction)action).Form.Ok += (obj, cancel) =>
                  {
                      // Value is the chosen stype id and Text its full name. Both replace the
                      // UserInfo defaults in the shared _params object that the page then
                      // receives.
                      _params["stypeid"] = ((CarpaClient.Account.AccountStypeInputAction)action).Form.StypeName.Value; _params["sfullname"] = ((CarpaClient.Account.AccountStypeInputAction)action).Form.StypeName.Text;
                      new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<CarpaClient.Service.AtypeStartBaseAction>(typeof(CarpaClient.Service.AtypeStartBaseAction)), _params, base._Form);
                  };
            }
            else
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<CarpaClient.Service.AtypeStartBaseAction>(typeof(CarpaClient.Service.AtypeStartBaseAction)), _params, base._Form);
            
        }
    }
}
