/*
 * Opens the accounts-receivable opening page (ArApStartBaseAction) as an MDI page with a fixed
 * parameter set: root parent "00000", bTypeLx "1", the user's own branch id and name, and stopped
 * entries hidden. When SysData.IfSType is on, a branch picker (AccountStypeInputAction with input
 * "yinshoutree") is shown modally first, and its Ok handler opens the page. Otherwise the page
 * opens at once with the user's branch.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Service;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Account;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 应收期初簿
	/// </summary>
	public class LIMIT_INI_AR : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
            IHashObject _params = new HashObject();
            _params["parid"] = "00000";
            _params["usercode"] = "";
            _params["fullname"] = "";
            _params["bTypeLx"] = "1";
            _params["ifline"] = "0";
            _params["stypeid"] = UserInfo.StypeID;
            _params["sfullname"] = UserInfo.SFullName;
            _params["showstops"] = "0";
            
			if (SysData.IfSType)
			{
                CarpaClient.Account.AccountStypeInputAction action = ObjectFactory.Create<CarpaClient.Account.AccountStypeInputAction>(typeof(CarpaClient.Account.AccountStypeInputAction));

                _params["input"] = "yinshoutree";
                action.PageParams = _params;
				action.ExecuteModal();

				action.Form.Ok += delegate(object obj, CancelEventArgs cancel)
				{
                    // The picked branch's Value becomes stypeid and its display Text becomes
                    // sfullname, replacing the UserInfo defaults set above before the same
                    // parameter table is passed on.
                    _params["stypeid"] = action.Form.StypeName.Value;
                    _params["sfullname"] = action.Form.StypeName.Text;
					ActionFormEvent actionFormEvent = new ActionFormEvent();
                    actionFormEvent.doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(ArApStartBaseAction)), _params, this._Form);
				};
			}
			else
			{
				ActionFormEvent actionFormEvent = new ActionFormEvent();
                actionFormEvent.doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(ArApStartBaseAction)), _params, this._Form);
			}
			
		}
	}
}
