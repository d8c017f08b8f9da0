/*
 * Opens Js_BassetReportBaseAction with input "LIMIT_ASSET_SEARCH", ifdate 1 and today's date as
 * enddate, by one of two routes. For produceName "A8", the user first picks stypeid, sfullname and
 * leveal in an AccountStypeInputAction dialog. Otherwise the report takes stypeid and sfullname
 * from UserInfo and sets leveal to 1, but only after MenuUtilsProxy checks and the SysData.Assets
 * flag allow it; if they do not, an error message is shown.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using CarpaClient;
    using CarpaClient.Account;
    using CarpaClient.Plug;
    using CarpaClient.Vch;
    using CarpaServer.Vch.Proxy;
    using System;
    using System.ComponentModel;

    public class LIMIT_ASSET_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (AppUtilsClient.produceName == "A8")
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction), new object[0]);
                action.PageParams["input"] = "LIMIT_ASSET_SEARCH";
                // The Ok handler is attached before ExecuteModal so it is already registered when
                // the dialog runs. The report action is created inside the handler from the values
                // SaveData returns.
                action.Form.Ok += delegate (object obj, CancelEventArgs cancel)
                {
                    IHashObject obj2 = action.Form.SaveData();
                    PageAction reportAction = ObjectFactory.Create<PageAction>(typeof(Js_BassetReportBaseAction), new object[0]);
                    reportAction.PageParams["input"] = "LIMIT_ASSET_SEARCH";
                    reportAction.PageParams["stypeid"] = obj2.GetValue<string>("stypeid");
                    reportAction.PageParams["sfullname"] = obj2.GetValue<string>("sfullname");
                    reportAction.PageParams["ifdate"] = 1;
                    // enddate is the local current date formatted as a yyyy-MM-dd string.
                    reportAction.PageParams["enddate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    reportAction.PageParams["leveal"] = obj2.GetValue<string>("leveal");
                    reportAction.ExecuteMDI();
                };
                action.ExecuteModal();
            }
            else
            {
                MenuUtilsProxy menuUtils = new MenuUtilsProxy();
                // V3Account is checked first. If it returns false, only the "系统尚未开账" error is
                // raised, and neither SysData.Assets nor V3Ini is consulted.
                if (!menuUtils.V3Account())
                {
                    UIUtils.CheckError(true, "系统尚未开账");
                }
                else if ((SysData.Assets == "1") && menuUtils.V3Ini())
                {
                    // Reached when Assets is "1" and V3Ini returns true. Because &&
                    // short-circuits, V3Ini is called only when Assets is "1". Here leveal is the
                    // integer 1, while the A8 branch passes the string read from the form.
                    PageAction action2 = ObjectFactory.Create<PageAction>(typeof(Js_BassetReportBaseAction), new object[0]);
                    action2.PageParams["input"] = "LIMIT_ASSET_SEARCH";
                    action2.PageParams["ifdate"] = 1;
                    action2.PageParams["enddate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    action2.PageParams["stypeid"] = UserInfo.StypeID;
                    action2.PageParams["sfullname"] = UserInfo.SFullName;
                    action2.PageParams["leveal"] = 1;
                    action2.ExecuteMDI();
                }
                else if (SysData.Assets == "0")
                {
                    PageAction action4 = ObjectFactory.Create<PageAction>(typeof(Js_BassetReportBaseAction), new object[0]);
                    action4.PageParams["input"] = "LIMIT_ASSET_SEARCH";
                    action4.PageParams["ifdate"] = 1;
                    action4.PageParams["enddate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    action4.PageParams["stypeid"] = UserInfo.StypeID;
                    action4.PageParams["sfullname"] = UserInfo.SFullName;
                    action4.PageParams["leveal"] = 1;
                    action4.ExecuteMDI();
                }
                else
                {
                    // Reached when Assets is neither "0" nor "1", or when it is "1" but V3Ini
                    // returns false. For example, Assets "1" with V3Ini false fails both earlier
                    // tests and ends here.
                    UIUtils.CheckError(true, "固定资产尚未初始化");
                }
            }
        }
    }
}
