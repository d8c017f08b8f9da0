/*
 * Fetches the SettingMode radio list and an OK button, and sends the OK click to the retail
 * setting mode action.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.RetailBill
{
    public class RetailSettingModeForm : Form
    {
        internal RadioButtonList SettingMode;

        protected override void InitializeAction()
        {
            SettingMode = GetControl<RadioButtonList>("SettingMode");
            // The OK button is found under its generated layout name and is kept only as a local.
            GraspButton okButton = GetControl<GraspButton>("__graspButton1");
            RetailSettingModeAction action = (RetailSettingModeAction)Action;
            okButton.Click += action.DoOk;
        }

        public RetailSettingModeForm()
        {

        }
    }
}
