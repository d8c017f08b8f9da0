/*
 * Shows an input page with the inputms unit, the enoaddnoremember employee selector mode and Other
 * set to UpManagement. On Ok it opens a RoyaltySchemeManager whose PageParams is the input page's
 * result object itself.
 */
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Other.RoyaltyManager;
using CarpaClient;
using CarpaClientScheme.Input;
using System.ComponentModel;

namespace CarpaClient.CreateMenu
{
    class TfrmPickUpManagement : BaseMenu
    {
        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            var inputaction = new InputBasePageAction();
            var mode = new InputMode();
            mode.Units.Add(InputUnit.inputms);
            mode.DataMode = InputDataMode.InputHelperByControl;
            mode.Lable.Add(InputUnit.yj);
            // The Etype selector mode is set by key on the existing ModeName, so any other
            // ModeName entries are left as they are.
            mode.ModeName["Etype"] = "enoaddnoremember";
            mode.Other = "UpManagement";
            inputaction.PageParams["mode"] = mode;
            inputaction.ExecuteModal();
            inputaction.Form.Ok += delegate(object send1, CancelEventArgs e1)
            {
                var manager = new RoyaltySchemeManager { PageParams = inputaction.result };
                manager.ExecuteMDI();
            };
        }
        #endregion
    }
}
