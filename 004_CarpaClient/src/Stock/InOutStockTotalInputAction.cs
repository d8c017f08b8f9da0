/*
 * Query dialog for in/out stock totals: dates default to SysData's month-first day and current
 * date, and the stype panel follows SysData.IfSType. doConfirm turns the form into query data,
 * then either hands control back through DoOk or opens a result page in the dialog's place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.Stock
{
    public class InOutStockTotalInputAction : ReportBasePager<InOutStockTotalInputForm, InOutStockTotalInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanl.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject idata = Form.SaveData();

            // jt decides both the nflag value and the result page: checked gives "One" with
            // InOutStockTotalLineAction, unchecked gives "Type" with InOutStockTotalListAction.
            idata["nflag"] = Form.jt.IsChecked ? "One" : "Type";
            idata["showptypeinfo"] = Form.chk.IsChecked ? "1" : "0";
            idata["usercode"] = "";
            idata["fullname"] = "";
            idata["entrycode"] = "";

            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);

            // notre = 1 is the re-query case: the dialog only raises Ok through DoOk and opens no
            // result page of its own.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else if (Form.jt.IsChecked)
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(InOutStockTotalLineAction)), idata, Form);
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(InOutStockTotalListAction)), idata, Form);
        }
        public InOutStockTotalInputAction(InOutStockTotalInputForm form)
            : base(form)
        {
        }
        public InOutStockTotalInputAction()
        {
        }
        protected override InOutStockTotalInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<InOutStockTotalInputForm>("Stock/InOutStockTotalInput.gaml");
        }
    }
}
