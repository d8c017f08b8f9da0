/*
 * Query dialog for delivery check records. It preloads a date range and shows the store-type panel
 * only when the system uses store types. Confirming turns the dates into strings, opens the
 * delivery check list in an MDI page with those values, and closes itself.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
namespace CarpaClient.Stock
{
    public class DeliveryCheckQueryAction : ReportBasePager<DeliveryCheckQueryForm, DeliveryCheckQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // Dates are converted with DateUtils.DateToStr before they are passed on, so the list
            // action receives string values in its page params.
            data["startdate"] = DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = DateUtils.DateToStr(data["enddate"]);

            PageAction action = ObjectFactory.Create<PageAction>(typeof(DeliveryCheckListAction));
            data.CopyTo(action.PageParams);
            action.ExecuteMDI();
            // This form closes only after the list page has been opened.
            this.Form.Close();
        }
        public DeliveryCheckQueryAction(DeliveryCheckQueryForm form) : base(form)
        {
        }
        public DeliveryCheckQueryAction()
        {
        }
        protected override DeliveryCheckQueryForm CreateForm()
        {
            return GamlReader.LoadForm<DeliveryCheckQueryForm>("Stock/DeliveryCheckQuery.gaml");
        }
    }
}
