/*
 * Opens a retail query report from a modal form with customer, goods, handler and cashier
 * selectors and report type 1. On Ok, the form's result gets fixed flags (ordertag 1, isbalance 1,
 * an empty deleted value) and the current user as operator. It then becomes the parameters of a
 * QryRetail report, which is opened with ExecuteMDI.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using CarpaClient.Common;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    class TfrmQryRetail : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction formAction = new InputSpecialPageAction();

            formAction.Form.Etype.Label = "经手人";
            // Etype and Etype2 are two separate staff selectors. The first is labelled as the
            // handler and the second as the cashier.
            formAction.Form.Etype2.Label = "收银员";

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.BackEndDate;
            mode.Units.Add(InputUnit.Btype);
            mode.Units.Add(InputUnit.Ptype);
            mode.Units.Add(InputUnit.Etype);
            mode.Units.Add(InputUnit.Etype2);
            mode.Lable.Add(InputUnit.StartingPoint);
            mode.NoChooseReturnEnpty = true;          

            formAction.PageParams["mode"] = mode;
            formAction.PageParams["type"] = 1;
            formAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = formAction.result;

                QryRetail action = new QryRetail();
                // These fixed values are written into the result after the form closes, so they
                // replace any keys of the same name that the form returned.
                result["ordertag"] = 1;
                result["isbalance"] = 1;
                result["deleted"] = "";
                result["operator"] = UserInfo.UserID;
                action.PageParams = result;
                action.ExecuteMDI();

            };

            formAction.ExecuteModal();
        }
    }
}
