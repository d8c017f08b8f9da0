/*
 * Opens the report warehouse selector (KtypeSelectorForReportAction) pointed at
 * StockStartBase.gaml for batch-tracked goods' opening stock. When AppUtilsClient.produceName is
 * "A8", a modal branch picker (AccountStypeInputAction, input "inistock") comes first, and only
 * its Ok handler opens the selector, with the chosen branch. Any other value opens the selector at
 * once with isini set.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;


using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Service;
using CarpaClient.Plug;
using CarpaClient.Account;


namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 有批次商品存货期初簿
    /// </summary>
    public class LIMIT_INI_GOODS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject _param = new HashObject();
            // Only the non-"A8" path hands this table, with isini, to the selector; the "A8" path
            // sends a new table on Ok holding durl, stypeids and a8flag.
            _param["isini"] = true;
            if (AppUtilsClient.produceName == "A8")
            {
                _param["stypeid"] = UserInfo.StypeID;
                _param["sfullname"] = UserInfo.SFullName;
                _param["input"] = "inistock";
                _param["showstops"] = "0";

                Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(AccountStypeInputAction));
                action.PageParams = _param;
                action.ExecuteModal();
                action.Form.Ok += delegate(object obj, CancelEventArgs cancel)
                {
                    // The picker's saved values supply stypeid, forwarded to the selector as
                    // stypeids.
                    IHashObject rowdata = action.Form.SaveData();
                    IHashObject param = new HashObject();
                    param["durl"] = "~/Service/StockStartBase.gaml";
                    param["stypeids"] = rowdata["stypeid"];
                    param["a8flag"] = true;
                    Galbenia.Windows.Controls.PageAction Action_report = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Common.KtypeSelectorForReportAction));
                    ActionFormEvent actionFormEvent = new ActionFormEvent();
                    actionFormEvent.doExecuteModal(Action_report, param, this._Form);
                };
            }
            else
            {
                _param["durl"] = "~/Service/StockStartBase.gaml";
                Galbenia.Windows.Controls.PageAction Action_report = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Common.KtypeSelectorForReportAction));
                ActionFormEvent actionFormEvent = new ActionFormEvent();
                actionFormEvent.doExecuteModal(Action_report, _param, this._Form);
            }
        }
    }
}
