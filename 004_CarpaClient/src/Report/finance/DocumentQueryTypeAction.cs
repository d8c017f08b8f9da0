/*
 * Runs a dialog that collects document query conditions: either a period range by month or a date
 * range, plus document type, check and charge states, a voucher number range and a document
 * character. Initialize defaults to period mode and loads the month and type lists. The two click
 * handlers keep one mode checked and enable only that mode's inputs. DoOK validates the ranges,
 * then builds the public result from the form data plus derived keys.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using Carpa.Collections;
using CarpaClient.Common;
using Galbenia.Windows.Common;

namespace CarpaClient.Report.finance
{

    public class DocumentQueryTypeAction : PageAction<DocumentQueryTypeForm, CarpaServer.Report.finance.Proxy.DocumentQueryTypeServiceProxy>
    {
        /// <summary>
        /// Starts as an empty HashObject and is replaced by the form data in DoOK.
        /// </summary>
        public IHashObject result = new HashObject();

        //构造函数
        public DocumentQueryTypeAction(DocumentQueryTypeForm form)
            : base(form)
        {
        }

        public DocumentQueryTypeAction()
        {
        }

        protected override DocumentQueryTypeForm CreateForm()
        {
            // The form layout is loaded from the gaml path under Report/finance.
            return GamlReader.LoadForm<DocumentQueryTypeForm>("Report/finance/DocumentQueryType.gaml");
        }

        // 初始化
        public override void Initialize()
        {
            base.Initialize();
            // Period mode is the default, so the SetIsEnabled call below enables the month boxes
            // and disables the date boxes.
            Form.Period.IsChecked = true;
            ReportCommon.LoadPeriod(Form.BeginMonth, true, true);
            ReportCommon.LoadPeriod(Form.EndMonth, true, true);
            ReportCommon.SetPeriodDate(Form.BeginDate, Form.EndDate);
            ReportCommon.LoadDocumentType(Form.DocumentChr);
            SetIsEnabled(Form.Period.IsChecked);
            Form.BeginMonth.Focus();
        }

        private void SetIsEnabled(bool Period)
        {
            // For example, with Period true the month boxes are enabled and the date boxes
            // disabled; with false it is the reverse.
            Form.BeginMonth.IsEnabled = Form.EndMonth.IsEnabled = Period;
            Form.BeginDate.IsEnabled = Form.EndDate.IsEnabled = !Period;
        }

        internal void OnPeriodClick(object sender, EventArgs e)
        {
            Form.Period.IsChecked = true;
            Form.Date.IsChecked = false;
            SetIsEnabled(true);
        }

        internal void OnDateClick(object sender, EventArgs e)
        {
            Form.Period.IsChecked = false;
            Form.Date.IsChecked = true;
            SetIsEnabled(false);
        }


        internal void DoOK(Object sender, EventArgs e)
        {
            // 开始期间不能大于结束期间！
            UIUtils.CheckError(Form.Period.IsChecked && Convert.ToInt32(Form.BeginMonth.Text) > Convert.ToInt32(Form.EndMonth.Text), "开始期间不能大于结束期间！");

            // 开始日期不能大于结束日期！
            UIUtils.CheckError(Form.Date.IsChecked && Form.BeginDate.Date > Form.EndDate.Date, "开始日期不能大于结束日期！");

            //开始凭证号不能大于结束凭证号！
            if (!string.IsNullOrEmpty(Form.StartID.Text) && !string.IsNullOrEmpty(Form.EndID.Text))
            {
                UIUtils.CheckError(Convert.ToInt32(Form.StartID.Text) > Convert.ToInt32(Form.EndID.Text), "凭证号的开始值不能大于结束值！");
            }

            // After SaveData, QueryType is "P" or "D". StartDate and EndDate hold month text in
            // period mode and date text in date mode.
            result = Form.SaveData();
            result["QueryType"] = Form.Period.IsChecked ? "P" : "D";

            result["StartDate"] = Form.Period.IsChecked ? Form.BeginMonth.Text : Form.BeginDate.Text;
            result["EndDate"] = Form.Period.IsChecked ? Form.EndMonth.Text : Form.EndDate.Text;

            // These keys store selected positions, not captions, so readers of result receive
            // indices.
            result["DocumentType"] = Form.DocumentType.SelectedIndex;
            result["IsCheck"] = Form.IsCheck.SelectedIndex;
            result["IsCharge"] = Form.IsCharge.SelectedIndex;
            result["DocumentChr"] = Form.DocumentChr.Text;
        }


    }
}
