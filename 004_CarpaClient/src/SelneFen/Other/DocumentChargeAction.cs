/*
 * Posts or reverses accounting vouchers over a chosen date range. Initialize presets the form's
 * begin and end dates. DoOK checks the operator's right for the selected mode, validates the range
 * and packs the choices into a HashObject for the asynchronous DocumentChargeMul service call. Its
 * callback turns the result code into a message, and the form closes after a successful run.
 * DoVoucherTypeChange keeps the window title in step with the selected mode.
 */
using CarpaClient;
using CarpaClient.Common;
using System;
using System.Windows;
using Galbenia;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using SelneFen.Common;
using SelneFen;
using SelneFen.Common;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Other;

namespace SelneFen.Other
{
	public class DocumentChargeAction : PageAction<DocumentChargeForm, DocumentChargeServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// Passes both date controls to the shared reporting helper so the range starts from a
			// period value rather than blank.
			ReportCommon.SetPeriodDate(Form.BeginDate, Form.EndDate);
		}

		internal void DoOK(object sender, EventArgs e)
		{
             // Index 0 means posting and any other index means reversal. The same index goes to
             // the server as TypeMode and later picks the result messages.
             int typemode = Form.VoucherType.SelectedIndex;
             if (typemode == 0)
             {
                 // The permission check runs before any input validation, so an operator without
                 // the right is stopped even with a valid range.
                 LimitUtils.Limit((int)EnumLimitItem.计划财务1102_记账凭证_记账, OperatorLimit.Insert, 1);
             }
             else
             {
                 LimitUtils.Limit((int)EnumLimitItem.计划财务1102_记账凭证_反记账, OperatorLimit.Insert, 1);
             }
		    var beginDate = Form.BeginDate.Date;
                    var endDate = Form.EndDate.Date;
                    // A begin date after the end date is refused; equal dates pass and cover a
                    // single day.
                    UIUtils.CheckError(beginDate > endDate, "开始日期不能大于结束日期！");
                 
                    var inparms = new HashObject();
	                inparms["TypeMode"] = typemode;
                    // Dates are sent as culture-formatted short date strings, not DateTime values.
                    inparms["BeginDate"] = Convert.ToDateTime(Form.BeginDate.Date).ToShortDateString();
                    inparms["EndDate"] = Convert.ToDateTime(Form.EndDate.Date).ToShortDateString();
                    inparms["DocumentType"] = Form.DocumentType.Text;
                    inparms["OperatorID"] = UserInfo.UserID;
                    inparms["LoginToday"] = UserInfo.LoginDate;
		    // Both counts go out as zero; the callback reads the real totals back from the
		    // "@allcount" and "@successcount" keys.
		    inparms["AllCount"] = 0;
                     inparms["SuccessCount"] = 0;
		    // The call is asynchronous, so DoOK returns before this callback runs; typemode is
		    // captured to choose the wording.
		    Service.DocumentChargeMul(inparms, outparms =>
		                                        {
			                                        
                                                     var result =
		                                                      FormatData.GetHashObject(outparms, "result", -1);
		                                             if (result == 0)
		                                             {
		                                                 // Counts are read as strings with an empty default,
		                                                 // so a missing key prints a blank count in the
		                                                 // message.
		                                                 var allcount = outparms.GetValue<string>("@allcount",string.Empty);
		                                                 var successcount =outparms.GetValue<string>("@successcount",string.Empty);
		                                                 var message = typemode == 0 ? string.Format("本次共记账凭证{0}张，成功{1}张！", allcount, successcount) : string.Format("本次共反记账凭证{0}张，成功{1}张！", allcount, successcount);
		                                                 // The form closes only after the user dismisses the
		                                                 // summary. On the nonzero path it stays open so
		                                                 // another range can be tried.
		                                                 GraspMessageBox.Show(message,
		                                                                      () =>
		                                                                      Form.Close()
		                                                     );
		                                             }
		                                             else
		                                             {
		                                                 var message = typemode == 0 ? "该期间内没有可记账的凭证！" : "该期间内没有可反记账的凭证！";
		                                                 GraspMessageBox.Show(message);
		                                                
		                                                  
		                                             }
		                                         });
		}


		internal void DoVoucherTypeChange(object sender, EventArgs e)
		{
			// One assignment sets both the window title and the page heading to the selected
			// mode's text.
			Form.Title = Form.PageTitle.Text = Form.VoucherType.SelectedText;
		}

		public DocumentChargeAction(DocumentChargeForm form)
			: base(form)
		{

		}

		public DocumentChargeAction()
		{

		}

		protected override DocumentChargeForm CreateForm()
		{
			return GamlReader.LoadForm<DocumentChargeForm>("Other/DocumentCharge.gaml");
		}
	}
}
