/*
 * Menu entry that fills a HashObject with default query values and passes it, together with a
 * PmPriceInfoInputAction page action and the menu's _Form, to doExecuteModal on a new
 * ActionFormEvent.
 */
using CarpaClient;
using CarpaClient.Plug;
using SelneFen.PriceInfo;
using CarpaClient.PriceInfo;
using Carpa.Collections;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// 限价管理
    /// </summary>
    public class LIMIT_PRICE_MANAGE_INFO : BaseMenu
    {
        /// <summary>
        /// 创建菜单
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // The preset query sorts by usercode ascending, sets showzeroqty to 1 and resel to
            // "0", leaves every text filter empty, and sets min and max to the symmetric pair
            // -999,999,999 and 999,999,999.
            IHashObject qsh = new HashObject();
            qsh["sortfield"] = "usercode";
            qsh["sorttype"] = "asc";
            qsh["showzeroqty"] = 1;
            qsh["ptypeid"] = "";
            qsh["usercode"] = "";
            qsh["fullname"] = "";
            qsh["entrycode"] = "";
            qsh["standard"] = "";
            qsh["type"] = "";
            qsh["area"] = "";
            qsh["unit"] = "";
            qsh["min"] = -999999999;
            qsh["max"] = 999999999;
            qsh["othercon"] = "";
            qsh["resel"] = "0";
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PmPriceInfoInputAction)),qsh,this._Form);
        }
    }
}
