/*
 * Collects a query range and a flag for a document check report. The range is either accounting
 * periods or dates, chosen by the Period and Date checkboxes, which OnPeriodClick and OnDateClick
 * keep mutually exclusive through SetIsEnabled. The page parameter mode relabels the Signed
 * checkbox in Initialize and later decides which result key gets the flag. DoOK validates only the
 * active range, then SetParamList writes the values into result.
 */
using System;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient;


namespace CarpaClient.Report.finance
{	
	
	public class DocumentCheckTypeAction : PageAction<DocumentCheckTypeForm,CarpaServer.Report.finance.Proxy.DocumentCheckTypeServiceProxy>
	{
		/// <summary>
		/// Read once in Initialize (empty when the parameter is absent) and used again by
		/// SetParamList.
		/// </summary>
		string mode = String.Empty;
		public IHashObject result = new HashObject();
		public DocumentCheckTypeAction(DocumentCheckTypeForm form) : base(form){}
		
		public DocumentCheckTypeAction(){}
		
		protected override DocumentCheckTypeForm CreateForm()
		{
			return GamlReader.LoadForm<DocumentCheckTypeForm>( "Report/finance/DocumentCheckType.gaml");
		}

		public override void Initialize()
        {
			base.Initialize();
			mode = PageParams.GetValue<string>("mode", String.Empty);
			Form.Period.IsChecked = true; 		 			
			
			// Any other mode keeps the label from the gaml form.
			if (mode == "s" )
			{
				Form.Signed.Text = "包含已签字的凭证";
			}
			else if (mode == "a") 
			{
				Form.Signed.Text = "包含已审核的凭证";
			}

			ReportCommon.LoadPeriod(Form.BeginMonth, true, true);
			ReportCommon.LoadPeriod(Form.EndMonth,true, true);
			ReportCommon.SetPeriodDate(Form.BeginDate, Form.EndDate);
			SetIsEnabled(Form.Period.IsChecked);
		    Form.BeginMonth.Focus();
        }
		
		void SetIsEnabled(bool Period) 
		{
			// Exactly one input pair is editable: the month pickers in period mode, the date
			// pickers otherwise.
			Form.BeginMonth.IsEnabled = Form.EndMonth.IsEnabled = Period;
			Form.BeginDate.IsEnabled = Form.EndDate.IsEnabled = !Period;
		}

		internal void OnPeriodClick(object sender, System.EventArgs e) 
		{
			// Both boxes are set explicitly so that clicking an already checked box leaves it
			// checked and the two are never on together.
			Form.Period.IsChecked = true; 
			Form.Date.IsChecked = false; 
			SetIsEnabled(true);
		}

		internal void OnDateClick(object sender, System.EventArgs e) 
		{
			Form.Period.IsChecked = false; 
			Form.Date.IsChecked = true; 
			SetIsEnabled(false);
		}

		internal void DoOK(object sender, System.EventArgs e) 
		{		
			// Periods are compared as integers, so "3" to "12" passes; each check applies only to
			// the active mode.
			UIUtils.CheckError(Form.Period.IsChecked && Convert.ToInt32(Form.BeginMonth.Text) > Convert.ToInt32(Form.EndMonth.Text), "开始期间不能大于结束期间！");
			// If either date is empty the lifted comparison is false and no error is raised.
			UIUtils.CheckError(Form.Date.IsChecked && Form.BeginDate.Date > Form.EndDate.Date, "开始日期不能大于结束日期！");
			SetParamList();	
		}

		private void SetParamList() 
		{
			result["QueryType"] = Form.Period.IsChecked ? "P" : "D";
			result["StartDate"] = Form.Period.IsChecked ? Form.BeginMonth.Text : Form.BeginDate.Text;
			result["EndDate"] = Form.Period.IsChecked ? Form.EndMonth.Text : Form.EndDate.Text;
			// The flag is inverted: a checked Signed box gives "0".
			string bValue =Form.Signed.IsChecked ? "0" : "1";

			// Mode "s" sends the flag to IsCash; every other mode, including "a" and empty, sends
			// it to IsCheck, and the other key is set to "0".
			if (mode == "s")
			{
				result["IsCash"] = bValue;
				result["IsCheck"] = "0";
			}
			else 
			{				
				result["IsCheck"] = bValue;
				result["IsCash"] = "0";
			}

			result["mode"] = mode;
		}
	}
}
