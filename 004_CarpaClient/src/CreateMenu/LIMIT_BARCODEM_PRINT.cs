/*
 * Opens MultiBarcodePrintAction with the user's stype id and full name and MoreSel as the input
 * mode. When produceName is exactly A8 (case-sensitive here), an AccountStypeInputAction dialog is
 * shown first with SingleSel added, and the print page opens only from that dialog's Ok handler,
 * using the dialog's saved data. For any other product the prepared hash goes straight to the
 * print page through ActionFormEvent.doExecuteMDI with this menu's _Form.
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
    public class LIMIT_BARCODEM_PRINT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["stypeid"] = UserInfo.StypeID;
            hash["sfullname"] = UserInfo.SFullName;
            hash["input"] = "MoreSel";
            if (AppUtilsClient.produceName == "A8")
            {
                hash["SingleSel"] = 1;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
                action.PageParams = hash;
                action.ExecuteModal();
                // In the A8 branch the print page receives SaveData from the dialog form, not the
                // hash built above.
                action.Form.Ok += (obj, cancel) =>
                {
                    IHashObject hashF = action.Form.SaveData();
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(MultiBarcodePrintAction)), hashF, _Form);
                };
            }
            else
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(MultiBarcodePrintAction)),hash, _Form);

        }
    }
}
