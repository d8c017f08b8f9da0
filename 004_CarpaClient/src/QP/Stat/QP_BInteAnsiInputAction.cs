/*
 * Serves as the input dialog of a report. Initialize defaults the date range to the month's first
 * day through the current date, and shows the currency selector only when foreign currency is
 * enabled. doConfirm collects the fields, adds the currency text as cfullname and turns
 * containysyf into "1" or "0". When the dialog was opened with notre set to 1, it closes with Ok.
 * Otherwise it hands the parameters to QP_BInteAnsiTreeAction through doExecuteMdiClose.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.QP.Stat
{
    public class QP_BInteAnsiInputAction : ReportBasePager<QP_BInteAnsiInputForm, CarpaServer.QP.Stat.Proxy.QP_BInteAnsiInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            // The first currency entry is preselected, even when the selector is hidden.
            this.Form.accurrency.SelectedIndex = 0;
            if (!SysData.IsForeignCurrency) Form.accurrency.IsVisible = false;
        }
        
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            // SaveData receives the two flags; the rest of this method reads values from the
            // returned hash.
            IHashObject param = this.Form.SaveData(false, true);
            param["cfullname"] = Form.accurrency.Text;
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // The stored value's string form decides: "True" becomes "1", any other text, such as
            // "False", becomes "0".
            param["containysyf"] = param["containysyf"].ToString() == "True" ? "1" : "0";
            // In this branch only DoOk runs, and the param built above is not forwarded.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(QP_BInteAnsiTreeAction)), param, Form);
        }
       
        public QP_BInteAnsiInputAction(QP_BInteAnsiInputForm form)
            : base(form)
        {
        }

        public QP_BInteAnsiInputAction()
        {
        }

        protected override QP_BInteAnsiInputForm CreateForm()
        {
            return GamlReader.LoadForm<QP_BInteAnsiInputForm>("QP/Stat/QP_BInteAnsiInput.gaml");
        }

    }
}
