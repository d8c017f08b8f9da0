/*
 * Runs a paged download-and-import page: the layout comes from its gaml file, Initialize presets
 * the date range, and doConfirm saves the form data and closes the form with OK.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Belvovel
{
    /// <summary>
    /// 银联下载导入 Action
    /// </summary>
    public class Belvovel_BillDownInputAction : ReportBasePager<Belvovel_BillDownInputForm, CarpaServer.Belvovel.Proxy.Belvovel_BillDownInputServiceProxy>
    {
        public Belvovel_BillDownInputAction(Belvovel_BillDownInputForm form)
            : base(form)
        {
        }

        public Belvovel_BillDownInputAction()
        {
        }

        protected override Belvovel_BillDownInputForm CreateForm()
        {
            return GamlReader.LoadForm<Belvovel_BillDownInputForm>("Belvovel/Belvovel_BillDownInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The default range runs from three days before today through today, four calendar
            // days inclusive, both written as yyyy-MM-dd.
            Form.startdate.Text = DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd");
            Form.enddate.Text = DateTime.Today.ToString("yyyy-MM-dd");
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData(false, true);

            Form.DoOk();
        }
    }
}
