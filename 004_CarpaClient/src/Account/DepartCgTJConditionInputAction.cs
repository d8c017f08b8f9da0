/*
 * Input page for report conditions. On confirm it saves the form data and, if the user config asks
 * for it, registers the data as the default scheme. It then either closes through Ok, when opened
 * with notre equal to 1, or opens DepartCgTJLineBaseAction with the data. The bill-type selector
 * is set up just before it opens, with a fixed list of bill type ids and names that grows when
 * invoicing is on.
 */
#pragma warning disable 1591
using System;
using System.IO;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account
{
    public class DepartCgTJConditionInputAction : ReportBasePager<DepartCgTJConditionInputForm, CarpaServer.Account.Proxy.DepartCgTJConditionInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both panels depend on system-wide flags: stype on IfSType and SM on IsInvoice.
            Form.stype.IsVisible = SysData.IfSType;
            Form.SM.IsVisible = SysData.IsInvoice;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hash = Form.SaveData();
                                    
            // Registration happens before either exit path, so the default scheme is stored even
            // when the page only closes through Ok.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            // When notre is 1 the page just closes through DoOk and no report page is opened. The
            // saved hash is not used in this branch.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            new ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(DepartCgTJLineBaseAction)), hash, Form);

        
        }
        
        public void doBillSelect(object sender, EventArgs e)
        {
            string idTypes = string.Empty;
            string bilType = string.Empty;
            IHashObject objHash = Form.SaveData();
            string billType = objHash.GetValue<string>("billType");

            SelectorEdit selector = (SelectorEdit)sender;

            string produceName = AppUtilsClient.produceName;
            string QpVersion = AppUtilsClient.QPVer;

            // The id list and the name list are parallel comma-separated strings, where the nth id
            // goes with the nth name. Both must be extended together, as the invoice branch does:
            // 4 entries become 7.
            idTypes = "34,6,161,145";
            bilType = "采购入库单,采购退货单,采购换货单,受托代销结算单";

            if (SysData.IsInvoice)
            {
                idTypes += ",400,401,404";
                bilType += ",暂估入库单,暂估退货单,采购暂估开票";
            }

            selector.SelectorPageParams["billType"] = idTypes;
            selector.SelectorPageParams["billName"] = bilType;
            // Passes the form's current billType value on as selectBillType, alongside the allowed
            // ids and names.
            selector.SelectorPageParams["selectBillType"] = billType;

            selector.SelectorPage = "~/Common/BillConfig.gaml";
        }
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The pick is handed to a traveler that takes the sender and the selection arguments
            // unchanged.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public DepartCgTJConditionInputAction(DepartCgTJConditionInputForm form)
            : base(form)
        {
        }

        public DepartCgTJConditionInputAction()
        {
        }

        protected override DepartCgTJConditionInputForm CreateForm()
        {
            return GamlReader.LoadForm<DepartCgTJConditionInputForm>("Account/DepartCgTJConditionInput.gaml");
        }
    }
}
