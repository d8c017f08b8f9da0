/*
 * Opens SingleBarcodePrintAction with the user's stype id and full name and SingleSel as the input
 * mode. When produceName is exactly A8, an AccountStypeInputAction dialog is shown first with a
 * SingleSel key of 1, and the print page opens only from its Ok handler with the dialog's saved
 * data. For any other product the prepared hash goes directly to ActionFormEvent.doExecuteMDI
 * together with this menu's _Form.
 */
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Account;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_BARCODES_PRINT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["stypeid"] = UserInfo.StypeID;
            hash["sfullname"] = UserInfo.SFullName;
            hash["input"] = "SingleSel";
            if (AppUtilsClient.produceName == "A8")
            {
                hash["SingleSel"] = 1;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
                action.PageParams = hash;
                action.ExecuteModal();
                // The print page gets SaveData from the dialog form rather than the hash built
                // above.
                action.Form.Ok += (obj, cancel) =>
                {
                    IHashObject hashF = action.Form.SaveData();
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(SingleBarcodePrintAction)), hashF, _Form);
                };
            }
            else
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(SingleBarcodePrintAction)),hash, _Form);
        }
    }
}
