using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Stat.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Stat
{
    public class QueryTypeBuyDraftInputAction : ReportBasePager<QueryTypeBuyDraftInputForm, QueryTypeBuyDraftInputServiceProxy>
    {  


        /// <summary>
        /// Sets up the purchase-draft statistics condition page and its confirm and bill-type
        /// selector handlers. The input type is taken from the page parameters, and type "G" shows
        /// the product-property field.
        /// </summary>
        public override void Initialize()
        {
            // The input type is stored before the base initialization runs and defaults to an
            // empty string.
            inputtype = PageParams.GetValue<string>("inputType", string.Empty);
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
            if (PageParams.GetValue<string>("inputType") == "G") Form.ptypeproperty.IsVisible = true;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // Fixed flags are forced onto the saved conditions: draft mode "1", two options set to
            // "0", and the chkPf box turned into "1" or "0".
            IHashObject retval = Form.SaveData();
            retval["typeidIndex"] = "";
            retval["chkPf"] = ValueIsTrue(retval, "chkPf") ? "1" : "0";
            retval["chkDx"] = "0";
            retval["chkPt"] = "0";
            retval["Draft"] = "1";
            retval["ptypeproperty"] = Form.ptypeproperty.Value;
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            // With "notre" = 1 the page just completes with OK for its caller; otherwise the
            // statistics list page opens in MDI with these conditions, and this form is passed
            // along.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                ActionFormEvent action = new ActionFormEvent();
                action.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(StatTypeBuyListBaseAction)), retval, Form);
            }
        }

        /// <summary>
        /// Returns true only when the key exists and its value is a boxed bool that is true. A
        /// missing key gives false, and a value such as the string "1" fails the cast and also
        /// gives false.
        /// </summary>
        private bool ValueIsTrue(IHashObject obj, string key)
        {


            bool flag = false;
            if (((System.Collections.Generic.IDictionary<string,object>)obj).ContainsKey(key))
            {
                try
                {
                    flag = (bool)((System.Collections.Generic.IDictionary<string,object>)obj)[key];
                }
                catch
                {
                    flag = false;
                }

            }
            return flag;
        }

        public void doBillSelectSelected(Object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public void doBillSelect(Object sender, EventArgs e)
        {
            string billTypeIcon = string.Empty;
            string billText = string.Empty;
            IHashObject retval = Form.SaveData();
            string billType = retval.GetValue<string>("billType");
            SelectorEdit edit = (SelectorEdit)sender;
            string produceName = AppUtilsClient.produceName;
            string curVer = AppUtilsClient.QPVer;
            // The code list and the name list are parallel comma lists in the same order: five
            // entries each, or seven when invoicing is on. The selector page receives both,
            // together with the bill type currently chosen.
            billTypeIcon = "34,6,161,144,146";
            billText = "采购入库单,采购退货单,采购换货单,受托代销收货,受托代销退货";
            if (SysData.IsInvoice)
            {
                billTypeIcon += ",400,401";
                billText += ",暂估入库单,暂估退货单";
            }
            edit.SelectorPageParams["billType"] = billTypeIcon;
            edit.SelectorPageParams["billName"] = billText;
            edit.SelectorPageParams["selectBillType"] = billType;
            edit.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public QueryTypeBuyDraftInputAction(QueryTypeBuyDraftInputForm form)
            : base(form)
        {
        }

        public QueryTypeBuyDraftInputAction()
        {
        }

        protected override QueryTypeBuyDraftInputForm CreateForm()
        {
            return GamlReader.LoadForm<QueryTypeBuyDraftInputForm>("Stat/QueryTypeBuyDraftInput.gaml");
        }

    }
}
