/*
 * Drives the condition dialog for the Xs invoice query. It shows or hides the business-type and
 * bill-state dropdowns according to SysData.IsInvoice and the chosen business type. On confirm it
 * passes the dialog's values, with dates turned into strings, to InVoiceXsQueryBaseAction opened
 * in the MDI area, then closes itself.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using System;

using Galbenia.Common;
using CarpaServer.Invoice.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Invoice
{

    public class InVoiceXsConditionInputAction : ReportBasePager<InVoiceXsConditionInputForm, InVoiceXsConditionInputServiceProxy>
    {
        public override void Initialize()
        {
            inputtype = this.PageParams.GetValue<string>("inputtype", "");
            base.Initialize();

            this.Form.stypePanel.IsVisible = SysData.IfSType;
           
        }

        /// <summary>
        /// 确定按钮的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject param = this.Form.SaveData(false, true);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            param["startdate"] = Galbenia.Common.DateUtils.DateToStr(param["startdate"]);
            param["enddate"] = Galbenia.Common.DateUtils.DateToStr(param["enddate"]);

            param["inputtype"] = this.PageParams.GetValue<string>("inputtype", "");
            // Bill state keeps the user's choice only when invoice mode is on and the
            // business-type dropdown is at index 2; in every other case it is sent as -2, and
            // outside invoice mode the business type is also forced to 1.
            if (!SysData.IsInvoice)
            {
                param["businesstype"] = 1;
                param["billstate"] = -2;
            }
            if (this.Form.Dropbusinesstype.SelectedIndex != 2)
            {
                param["billstate"] = -2;
            }
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(InVoiceXsQueryBaseAction));
            param.CopyTo(pageAction.PageParams);

            pageAction.ExecuteMDI();
            this.Form.Close();

        }


        internal void dobusinesstypeChange(object sender, EventArgs e)
        {
          // The bill-state dropdown appears only for index 2 in invoice mode, and doloaded applies
          // the same rule when the form first loads.
          int index=  Form.Dropbusinesstype.SelectedIndex;
          Form.Dropbusinesstype.IsVisible = SysData.IsInvoice;
          Form.Dropbillstate.IsVisible = index == 2 && SysData.IsInvoice; 
      
        }

        internal void doloaded(object sender, EventArgs e)
        {
            if (SysData.IsInvoice)
            {
                int index = Form.Dropbusinesstype.SelectedIndex;
                Form.Dropbillstate.IsVisible = index == 2;
            }
            else
            {
                // Outside invoice mode both dropdowns stay hidden.
                Form.Dropbusinesstype.IsVisible = false;
                Form.Dropbillstate.IsVisible = false;
            }
        }
        public InVoiceXsConditionInputAction(InVoiceXsConditionInputForm form) : base(form) { }

        public InVoiceXsConditionInputAction() { }

        protected override InVoiceXsConditionInputForm CreateForm()
        {
            return GamlReader.LoadForm<InVoiceXsConditionInputForm>("Invoice/InVoiceXsConditionInput.gaml");
        }
    }
}
