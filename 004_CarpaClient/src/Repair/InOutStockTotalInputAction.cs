/*
 * Collects the in/out stock total filter and opens a report from it. Initialize fills default
 * dates and shows the stype panel only when SysData.IfSType is set. doConfirm turns the saved form
 * data into query params. With notre 1 it only signals Ok; otherwise it opens the line or the list
 * report, depending on the jt checkbox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using CarpaServer.Repair.Proxy;
using CarpaServer.Service.Proxy;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.Vch;
using SelneFen.Repair;


 

namespace CarpaClient.Repair
{
    public class InOutStockTotalInputAction : ReportBasePager<InOutStockTotalInputForm, InOutStockTotalInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.endTime.Text = SysData.CruDate;
            this.Form.stypePanl.IsVisible = SysData.IfSType;


        }


        public void doConfirm(object sender, System.EventArgs e) {
            if (UserConfig.saveinput) {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            IHashObject data = Form.SaveData();
            // nflag carries the jt choice to the report as the text 1 or 0.
            data["nflag"] = Form.jt.IsChecked ? "1" : "0";
            data["showptypeinfo"] = "0";
            // These keys are overwritten here, so whatever the form saved under them is not passed
            // on to the report.
            data["usercode"] = "";
            data["fullname"] = "";
            data["entrycode"] = "";



            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);

            // With notre 1 the form raises Ok and returns before any report page is opened,
            // leaving the entered filter to whoever listens to Ok.
            if (PageParams.GetValue<int>("notre") == 1) {
                Form.DoOk();
                return;
            }

            // A checked jt opens the line report and an unchecked one opens the list report; both
            // receive the same data.
            if (Form.jt.IsChecked)
                new ActionFormEvent().doExecuteMdiClose(Plug.ObjectFactory.Create<PageAction>(typeof(InOutStockTotalLineAction)), data, Form);
            else
                new ActionFormEvent().doExecuteMdiClose(Plug.ObjectFactory.Create<PageAction>(typeof(InOutStockTotalListAction)), data, Form);

        }

        public InOutStockTotalInputAction(InOutStockTotalInputForm form) : base(form) {
        }

        public InOutStockTotalInputAction() {
        }

        protected override InOutStockTotalInputForm CreateForm() {
            return GamlReader.LoadForm<InOutStockTotalInputForm>("Repair/InOutStockTotalInput.gaml");
        }

    }
}
