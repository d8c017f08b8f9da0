/*
 * Input form for a sale-order distributing report. Initialize fills the date range with the
 * month's first day and the current date, and shows the stype panel only when SysData.IfSType
 * allows. doConfirm collects the query, normalises bkzzdd and saves the default scheme when
 * configured. It then either hands the query back to its caller or opens the list action and
 * closes this form.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using CarpaClient;
using CarpaClient.Plug;
using CarpaServer;
using CarpaServer.Proxy;
using CarpaServer.Sale.Proxy;
using CarpaServer.Stat;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Sale
{
    public class BTypeSaleOrderDistributingInputAction : ReportBasePager<BTypeSaleOrderDistributingInputForm, BTypeSaleOrderDistributingInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;//起始日期
            Form.enddate.Text = SysData.CruDate;//截止日期
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject query = Form.SaveData(false, true);
            // Convert.ToBoolean maps true to "1" and false or null to "0", while a string that is
            // not a boolean throws.
            query["bkzzdd"] = Convert.ToBoolean(query["bkzzdd"]) ? "1" : "0";
            if (UserConfig.saveinput)
            {
                // With UserConfig.saveinput on, the current input is registered as the default
                // scheme before the query is passed on.
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // With "notre" set to 1 the form returns OK to its caller with the query in its
            // PageParams; otherwise the list opens and this form closes.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                query.CopyTo(PageParams);
                Form.DoOk();
            }
            else
            {
                // The list action receives the converted query, and this input form is handed over
                // to be closed.
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BTypeSaleOrderDistributingListAction)), query, Form);
            }
        }
        public BTypeSaleOrderDistributingInputAction(BTypeSaleOrderDistributingInputForm form) : base(form) { }

        public BTypeSaleOrderDistributingInputAction() { }

        protected override BTypeSaleOrderDistributingInputForm CreateForm()
        {
            return GamlReader.LoadForm<BTypeSaleOrderDistributingInputForm>("Sale/BTypeSaleOrderDistributingInput.gaml");
        }

    }
}
