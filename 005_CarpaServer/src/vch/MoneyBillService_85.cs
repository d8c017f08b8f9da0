/*
 * Extends MoneyBillService_84 and replaces its menu with two fields, stored in the service context
 * under InfoMenuField: a bank account picker and a bank amount with a minimum of 0.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    public class MoneyBillService_85 : CarpaServer.vch.MoneyBillService_84
    {
        public MoneyBillService_85(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        protected override void InitializeMenu()
        {
            IHashObjectList InfoMenu = new HashObjectList();
            IHashObject oItem = new HashObject();
            oItem["name"] = "Bank";
            oItem["datafield"] = "bankatypeid";
            oItem["displayfield"] = "bankafullname";
            oItem["label"] = "收款账户：";
            // The account picker takes BCtype as its parent and requires it, so an account can
            // only be chosen once BCtype has a value.
            oItem["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            InfoMenu.Add(oItem);

            oItem = new HashObject();
            oItem["name"] = "BankTotal";
            oItem["datafield"] = "banktotal";
            oItem["displayfield"] = "";
            oItem["label"] = "收款金额：";
            oItem["minvalue"] = 0;
            InfoMenu.Add(oItem);

            _Service.Context["InfoMenuField"] = InfoMenu;
        }
    }
}
