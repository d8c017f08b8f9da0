/*
 * Opens the commission page in an MDI child window, passing a parameter set made of fixed starting
 * values plus the current user's stype id and name.
 */
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Commission;
using Galbenia.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_COMMISSION_STOCK_WT_START:BaseMenu
    {
      /// <summary>
        /// 重载创建页面方法
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // Apart from the stype id and name read from UserInfo, every value here is a fixed
            // literal, so each time the menu runs, CommissionInitBaseAction starts from the same
            // values.
            IHashObject _params = new HashObject();
            _params.Add("type", 140); 
            _params.Add("PtypeID", "00000"); _params.Add("btypeid", "00000");
            _params.Add("bFullName", "全部往来单位"); _params.Add("ktypeid", "");
            _params.Add("userCode", ""); _params.Add("fullName", "");
            _params.Add("entryCode", ""); _params.Add("Zero", 0);
            _params.Add("searchMode", "TreeSearch");
            _params.Add("stypeid", UserInfo.StypeID);
            _params.Add("sfullname", UserInfo.SFullName);
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<CommissionInitBaseAction>(typeof(CommissionInitBaseAction)), _params, base._Form);
        }
    }
}
