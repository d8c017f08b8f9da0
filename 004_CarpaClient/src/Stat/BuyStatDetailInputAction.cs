/*
 * Runs the input dialog for a purchase statistics detail report. Initialize sets panel visibility
 * from system settings and fills the date range. doBillSelect prepares the bill-type selector
 * before it opens, and BillTypeSelectorSelectedTraveler handles the selection. doConfirm turns the
 * form values into a parameter set, then either closes the dialog through DoOk or opens
 * StatTypeBuyDetailBaseAction with those parameters.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Common;
using System;
using Carpa.Collections;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
namespace CarpaClient.Stat
{
    public class BuyStatDetailInputAction : ReportBasePager<BuyStatDetailInputForm, BuyStatDetailInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();

            // Panels for optional features are shown only when the matching system flags are set.
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            this.Form.SM.IsVisible = SysData.IsInvoice;

            // The default range runs from the first day of the current month to today's date as a
            // short date string.
            this.Form.startDate.Text = SysData.MothFirstDay;
            this.Form.endDate.Text = AppUtilsClient.GetCruDate().ToShortDateString();
        }

        internal void doBillSelect(object sender, EventArgs e)
        {
            string billType = string.Empty;
            string billName = string.Empty;
            IHashObject data = this.Form.SaveData();
            string selecttype = data.GetValue<string>("billType");

            SelectorEdit edit = (SelectorEdit)sender;
            string ProduceName = AppUtilsClient.produceName;
            string ProduceVersion = AppUtilsClient.QPVer;
            // Codes and names are parallel comma-separated lists, and the invoice branch appends
            // three codes and three names so both lists stay the same length.
            billType = "34,6,161,145";
            billName = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            if (SysData.IsInvoice)
            {
                billType += ",400,401,404";
                billName += ",暂估入库单,暂估退货单,采购暂估开票";
            }
            edit.SelectorPageParams["billType"] = billType;
            edit.SelectorPageParams["billName"] = billName;
            // The bill types already chosen on the form are passed to the selector page along with
            // the offered list.
            edit.SelectorPageParams["selectBillType"] = selecttype;
            edit.SelectorPage = "~/Common/BillConfig.gaml";
        }

        internal void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        internal void doConfirm(object sender, EventArgs e)
        {

            IHashObject proxyentry = this.Form.SaveData();
            proxyentry["typeidIndex"] = "";
            // The checkbox flag is sent as the string "1" or "0", while chkDx and chkPt are always
            // sent as "0" whatever the form holds.
            proxyentry["chkPf"] = proxyentry.GetValue<bool>("chkPf") ? "1" : "0";
            proxyentry["chkDx"] = "0";
            proxyentry["chkPt"] = "0";

            proxyentry["ptypeproperty"] = this.Form.ptypeproperty.Value;

            proxyentry["inputType"] = "G";
            proxyentry["isMenu"] = this.PageParams.GetValue<bool>("isMenu", false);

            // When input saving is on, the current entries are registered as the default scheme
            // before the dialog closes or the report opens.
            if (UserConfig.saveinput) this.schemeEvent.DefaultSchemeRegClick(true);
            // A notre value of 1 ends the dialog through DoOk without opening the report page, and
            // any other value opens StatTypeBuyDetailBaseAction with proxyentry.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                ActionFormEvent actionformevent = new ActionFormEvent();
                PageAction pt = ObjectFactory.Create<PageAction>(typeof(StatTypeBuyDetailBaseAction));
                actionformevent.doExecuteMdiClose(pt, proxyentry, this.Form);
            }

        }

        public BuyStatDetailInputAction(BuyStatDetailInputForm form) : base(form)
        {

        }

        public BuyStatDetailInputAction() : base()
        {

        }
        protected override BuyStatDetailInputForm CreateForm()
        {
            // The form layout is read from the Stat/BuyStatDetailInput.gaml resource.
            return GamlReader.LoadForm<BuyStatDetailInputForm>("Stat/BuyStatDetailInput.gaml");
        }

    }
    
}
