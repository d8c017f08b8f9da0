/*
 * Runs a condition-input form for an invoice report and opens the list page with the entered
 * conditions. Initialize reads the "type" page parameter and shows the stypePanel only when
 * SysData.IfSType is set. doBillSelect chooses which bill codes and names the selector offers,
 * based on the form's type field and system switches, and points it at the shared bill-config
 * page. doBillSelectSelected passes the chosen result to BillTypeSelectorSelectedTraveler.
 * doConfirm gives the form data to a new InVoiceHkListBaseAction as page params, opens it in MDI
 * and then ends this form.
 */
using System;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Invoice.Proxy;

namespace CarpaClient.Invoice
{
    public class InVoiceHkConditionInputAction : CarpaClient.ReportBasePager<InVoiceHkConditionInputForm, InVoiceHkConditionInputServiceProxy>
    {
        public override void Initialize()
        {
            this.inputtype = this.PageParams["type"].ToString();
            base.Initialize();
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject param = this.Form.SaveData();

            // The list action gets the whole form data as its PageParams, so the keys it reads
            // come directly from this form's fields.
            var action = ObjectFactory.Create<PageAction>(typeof(InVoiceHkListBaseAction));
            action.PageParams = param;
            // When UserConfig.saveinput is set, default-scheme registration runs before the list
            // page opens.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            action.ExecuteMDI();
            this.Form.DoOk();
        }

        /// <summary>
        /// Enter presses are received and ignored.
        /// </summary>
        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
        }

        public void doBillSelect(object sender, EventArgs e)
        {
            string billType = string.Empty;
            string billName = string.Empty;
            IHashObject vo = this.Form.SaveData();

            string selectBillType = vo.GetValue<string>("billType");
            string type = vo.GetValue<string>("type");
            SelectorEdit selectorEdit = (SelectorEdit)sender;
            // Any type other than "sale", including null, takes the else branch.
            if (type == "sale")
            {
                // billType and billName are parallel comma-separated lists, so each appended code
                // needs a name in the same position. For example, with IsInvoice and
                // CombinAtionProduct both true, a sale yields the codes
                // 11,45,305,141,160,4,215,402,403,12,46.
                billType = "11,45,305,141,160,4,215";
                billName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,收款单,零售退货单";
                if (SysData.IsInvoice)
                {
                    billType += ",402,403";
                    billName += ",发出商品出库单,发出商品退货单";
                }
                if (SysData.CombinAtionProduct)
                {
                    billType += ",12,46";
                    billName += ",组合品销售出库单,组合品销售退货单 ";
                }
            }
            else
            {
                billType = "34,6,161,145,66";
                billName = "采购入库单,采购退货单,采购换货单,受托代销结算单,付款单";
                if (SysData.IsInvoice)
                {
                    billType += ",400,401";
                    billName += ",暂估入库单,暂估退货单 ";
                }
            }
            // The form's current billType is passed along as selectBillType, next to the offered
            // codes and names.
            selectorEdit.SelectorPageParams["billType"] = billType;
            selectorEdit.SelectorPageParams["billName"] = billName;
            selectorEdit.SelectorPageParams["selectBillType"] = selectBillType;
            selectorEdit.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // A new traveler handles each selection.
            BillTypeSelectorSelectedTraveler traveler = new BillTypeSelectorSelectedTraveler();
            traveler.doBillDataSelectorSelected(sender, e);
        }


        public InVoiceHkConditionInputAction(InVoiceHkConditionInputForm form)
            : base(form)
        {
        }

        public InVoiceHkConditionInputAction()
            : base()
        {
        }

        protected override InVoiceHkConditionInputForm CreateForm()
        {
            return GamlReader.LoadForm<InVoiceHkConditionInputForm>("Invoice/InVoiceHkConditionInput.gaml");
        }

    }
}
