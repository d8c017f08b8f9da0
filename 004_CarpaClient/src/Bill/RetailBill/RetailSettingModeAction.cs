/*
 * Lets the user pick a retail setting mode and opens the matching settings page: DoOk reads the
 * form's SettingMode value, opens one of two setting actions modally, then calls the form's own
 * DoOk. A value of "0" picks RetailBillSettingAction, and any other value picks
 * RetailOtherSettingAction, which also receives AppUtilsClient.MacAddress under the page key
 * "MacAddress".
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Bill.RetailBill.Proxy;

namespace CarpaClient.Bill.RetailBill
{
    public class RetailSettingModeAction : PageAction<RetailSettingModeForm, RetailSettingModeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoOk(object sender, EventArgs e)
        {

            PageAction action;

                // The value is compared as text, so a numeric 0 and the string "0" both select the
                // bill settings page.
                if (Form.SettingMode.Value.ToString() == "0")
                {

                    action = new RetailBillSettingAction();
                }
                else
                {
                    action = new RetailOtherSettingAction();
                    action.PageParams["MacAddress"] = AppUtilsClient.MacAddress;
                }
                action.ExecuteModal();
                Form.DoOk();
            
        }


        public RetailSettingModeAction(RetailSettingModeForm form)
            : base(form)
        {
        }

        public RetailSettingModeAction()
        {
        }

        protected override RetailSettingModeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<RetailSettingModeForm>("Bill/RetailBill/RetailSettingMode.gaml");
        }

    }

}
