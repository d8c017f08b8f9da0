/*
 * Picks the page to open from AppUtilsClient.produceName. When it equals "A8", a
 * DeletedVoucherBillConditionAction runs modally. Otherwise a DeletedVoucherBillAction opens
 * directly through ActionFormEvent.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.AC;
    using CarpaClient.Plug;

    public class LIMIT_AC_CANCELVOUCHERCLEAR : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (AppUtilsClient.produceName == "A8")
            {
                ObjectFactory.Create<PageAction>(typeof(DeletedVoucherBillConditionAction), new object[0]).ExecuteModal();
            }
            else
            {
                // This branch skips the condition dialog and hands stypeid "00001" to
                // doExecuteMDI, together with the action and this menu's _Form.
                IHashObject parames = new HashObject();
                parames["stypeid"] = "00001";
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DeletedVoucherBillAction), new object[0]), parames, this._Form);
            }
        }
    }
}
