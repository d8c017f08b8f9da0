/*
 * Turns the detail-condition dialog's choices into page parameters for
 * ArApAuditAccountDetailAction. These are the type id filter, the detail flag, a comma-separated
 * bill type list chosen from system settings, and fixed query flags set to zero. It then either
 * finishes as a dialog or opens the detail page.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaServer.Account;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
	public class ShowDetailConditionAction : ReportBasePager<ShowDetailConditionForm, ShowDetailConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // When id0 is not true, btypeid is copied from the incoming typeid parameter.
            if (Convert.ToBoolean(Form.id0.Value) == true)//包含下级
            {
                //如果是包含下级，不用理级的ID了。
                this.PageParams["btypeid"] = "";
            }
            else
                this.PageParams["btypeid"] = PageParams["typeid"];
            
            this.PageParams["IsDetail"] = Form.IsDetail.IsChecked;
            // The list is a comma-separated id string. ProInfo "4" selects a shorter base list,
            // and SysData.IsInvoice and SysData.CombinAtionProduct each append ids, so with both
            // set the string ends in ",404,405,12,46".
            var sim = "215,11,45,160,141,34,6,161,145,116,115,128,129,4,189,66,190,148,150,149,151,450,36,93,84,85,159,167,168,170,172,181,312,213,212,305,423,424,426";
            if (SysData.ProInfo == "4")
                sim = "215,11,45,160,141,34,6,161,145,116,115,128,129,4,189,66,190,450,36,93,84,85,159,181,312,305,423,424,426";
            if (SysData.IsInvoice)
                sim = sim + ",404,405";//发票开票、开票登记
            if (SysData.CombinAtionProduct)
            {
                sim += ",12,46";
            }
            this.PageParams["BillType"] = sim;
            this.PageParams["WhichDetail"] = "B";
            this.PageParams["IsAccountDate"] = 0;
            this.PageParams["queryaccountdate"] = 0;
            this.PageParams["isLoginHit"] = 0;

            // Unless "notre" is 1, ActionFormEvent.doExecuteMdiClose receives the new action,
            // these PageParams and this form.
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApAuditAccountDetailAction));
                ActionFormEvent afe = new ActionFormEvent();
                afe.doExecuteMdiClose(action, PageParams, Form);
            }
        }

        public ShowDetailConditionAction(ShowDetailConditionForm form) : base(form) { }
        public ShowDetailConditionAction() { }

		protected override ShowDetailConditionForm CreateForm()
		{
			return GamlReader.LoadForm<ShowDetailConditionForm>("Account/ShowDetailCondition.gaml");
		}
    }
}
