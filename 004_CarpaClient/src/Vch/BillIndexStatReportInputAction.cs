using System;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据统计 conditions (menus LIMIT_VCH_STAT with cz "0", LIMIT_QP_PACKAGESTAT with cz "1",
    /// and BillIndexStatReportListAction's condition button with notre 1): the twin of
    /// BillIndexDayReportInputAction. The chosen bill type's name goes with the conditions as
    /// "repname", which the report titles itself with; special stock conversion (cz "1") queries
    /// bill type 16, as the report does on its own refresh.
    /// </summary>
    public class BillIndexStatReportInputAction : ReportBasePager<BillIndexStatReportInputForm, BillIndexStatReportInputServiceProxy>
    {
        public BillIndexStatReportInputAction(BillIndexStatReportInputForm form)
            : base(form)
        {
        }

        public BillIndexStatReportInputAction()
        {
        }

        protected override BillIndexStatReportInputForm CreateForm()
        {
            return GamlReader.LoadForm<BillIndexStatReportInputForm>("Vch/BillIndexStatReportInput.gaml");
        }

        internal void doFormLoading(object sender, EventArgs e)
        {
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// The bill type's name goes with the conditions (repname).
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            Form.DataController.SetValue("repname", Form.billtype.Text);
        }

        internal void doDataBind(object sender, EventArgs e)
        {
            doChange(sender, e);
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            string cz = PageParams.GetValue<string>("cz", "0");
            if (cz == "1") Form.DataController.SetValue("billtype", "16");
            Form.DataController.SetValue("repname", Form.billtype.Text);
            IHashObject formData = Form.SaveData();
            formData["startdate"] = DateUtils.DateToStr(formData["startdate"]);
            formData["enddate"] = DateUtils.DateToStr(formData["enddate"]);
            formData["cz"] = cz;
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BillIndexStatReportListAction)), formData, Form);
            }
        }
    }
}
