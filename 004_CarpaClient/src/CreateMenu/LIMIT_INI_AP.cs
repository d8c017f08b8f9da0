/*
 * Opens the ArApStartBaseAction page in an MDI child window with parameters that include the
 * current user's stype. When SysData.IfSType is set, an AccountStypeInputAction dialog runs first
 * on the same parameter object, and its Ok handler puts the chosen stype into it before opening
 * the page. Otherwise the page opens straight away with the user's own values.
 */
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    public  class LIMIT_INI_AP:BaseMenu
    {
      /// <summary>
        /// 重载创建页面方法
        /// </summary>
        public override void ExecuteCreatPage()
        {
            IHashObject _params = new HashObject();
            PageAction action;
            _params.Add("parid", "00000");
            _params.Add("usercode", ""); _params.Add("fullname", "");
            _params.Add("bTypeLx", "2"); _params.Add("ifline", "0");
            _params.Add("stypeid", UserInfo.StypeID);
            _params.Add("sfullname", UserInfo.SFullName);
            _params.Add("showstops", "0");
            // Only this branch adds "input", so the page receives that key only on the dialog
            // path.
            if (SysData.IfSType)
            {
                 action = ObjectFactory.Create<CarpaClient.Account.AccountStypeInputAction>(typeof(CarpaClient.Account.AccountStypeInputAction));
                _params.Add("input", "yinfutree");
                action.PageParams = _params;
                action.ExecuteModal();
                ((CarpaClient.Account.AccountStypeInputAction)action).Form.Ok += (obj, cancel) =>
                  {
                      // StypeName.Value supplies the id and Text the full name. They overwrite the
                      // user's defaults in the captured _params object, which is then handed to
                      // the page unchanged otherwise.
                      _params["stypeid"] = ((CarpaClient.Account.AccountStypeInputAction)action).Form.StypeName.Value; _params["sfullname"] = ((CarpaClient.Account.AccountStypeInputAction)action).Form.StypeName.Text;
                      new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<CarpaClient.Service.ArApStartBaseAction>(typeof(CarpaClient.Service.ArApStartBaseAction)), _params, base._Form);
                  };
             }
            else
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<CarpaClient.Service.ArApStartBaseAction>(typeof(CarpaClient.Service.ArApStartBaseAction)), _params, base._Form);
            
        }
    }
}
