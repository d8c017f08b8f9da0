/*
 * Intercepts report preview and printing for business forms. DoCheckReport chooses a path by the
 * form's action type. Goods bills may need a server-side print permission check first, money bills
 * decide which grids to print, and all other forms report at once with DirectPrint taken from
 * ClientSettings. DoAfterReport handles goods bills that have a voucher code and were actually
 * printed: it sends the print count to the server and shows the returned total in the lbPrintNum
 * label. DoNoReport does nothing. In every path the report runs only when e.DoReport is called.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.vch;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.vch.Retail;
using SelneFen.vch;
using Galbenia.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient
{
	/// <summary>
	/// 小微打印预览拦截方法
	/// </summary>
	public class XWBusinessReportInterceptor : IBusinessReportInterceptor
	{
		/// <summary>
		/// 单据预览拦截
		/// </summary>
		/// <param name="e"></param>
		public void DoCheckReport(BusinessReportInterceptorCheckReportEventArgs e)
		{
			if (e.Form.Action is GoodsBillAction)
				DoReport_BillPrintBefore(e);
			else if (e.Form.Action is MoneyBillAction)//收付款单预览
				DoReport_MoneyBillAction(e);
			else
			{
				// DirectPrint is set only on this fallback path; the bill paths leave it
				// unchanged.
				e.Sender.DirectPrint = ClientSettings.PrintOnExecuteForReport;
				e.DoReport();
			}
		}

		/// <summary>
		/// 单据预览反馈
		/// </summary>
		/// <param name="e"></param>
		public void DoAfterReport(BusinessReportInterceptorAfterReportEventArgs e)
		{
			//单据预览，预览成功后更新已打印次数
			GoodsBillAction action = e.Form.Action as GoodsBillAction;
			// action is null for other action types, so it is used only inside this check.
			if (e.Form.Action is GoodsBillAction)
			{
				GoodsBillBase blBill = (GoodsBillBase)(action._Bill);
				IHashObject reportHash = new HashObject();

				// The method returns early only when both vchcode and lastVchCode are missing or
				// empty; either one is enough to continue.
				if (!blBill.BillData.ContainsKey("vchcode") || string.IsNullOrEmpty(blBill.BillData.GetValue<string>("vchcode", "")))
				{
					if (!blBill.BillData.ContainsKey("lastVchCode") || string.IsNullOrEmpty(blBill.BillData.GetValue<string>("lastVchCode", "")))
					{
						return;
					}
				}
				//取得已经打印次数
				int _printTimes = e.ExecuteInfo.PrintTimes;
				// A preview with zero actual prints leaves the count unchanged.
				if (_printTimes == 0) return;//用户只做预览，没有实际打印，则不更新打印次数
				string _vchType = action.ServerContext["VchType"].ToString();

				//若单据类型不需要打印认证，则将预览权限配置的单据都记为已打印。(单指审核预览)
				if (!VchUtils_VchSet.CheckShowPrintNum(Convert.ToInt32(action.ServerContext["VchType"]))) return;

				//取得预览次数，更新预览次数
				if (blBill.BillData.ContainsKey("lastVchCode"))
					action.PageParams["VchCode"] = blBill.BillData.GetValue<string>("lastVchCode", "0");
				else
					action.PageParams["VchCode"] = blBill.BillData.GetValue<string>("vchcode", "0");
				action.PageParams["vchtype"] = _vchType;
				action.PageParams["printtime"] = _printTimes;
				// The reply "failed" shows an error. Any other reply is shown as the printed
				// count, but only if the form has an lbPrintNum label.
				action.Service.UpdatePrintNum(action.PageParams,
					(string res) =>
					{
						if (res.Equals("failed"))
						{
							MessageBox.Show("更新打印次数失败");
						}
						else
						{
							//赋值给已打印次数
							Label lbPrintNum = null;
							lbPrintNum = e.Form.FindControl<Label>("lbPrintNum");
							if (lbPrintNum == null) return;
							lbPrintNum.Text = res.ToString();
						}
					});
			}
		}

		public void DoNoReport(BusinessReportInterceptorNoReportEventArgs e)
		{
		}

		#region 单据预览方法

		/// <summary>
		/// 收付款单预览
		/// </summary>
		/// <param name="e"></param>
		private void DoReport_MoneyBillAction(BusinessReportInterceptorCheckReportEventArgs e)
		{
			MoneyBillAction action = e.Form.Action as MoneyBillAction;
			// MoneyBill_4: if Grid2 has no records, only "Grid" is printed; otherwise the user is
			// asked, and answering yes prints "Grid,Grid2".
			if (action._Bill is MoneyBill_4)
			{
				MessageBoxConfirmClosedHandler handler = null;
				MoneyBill_4 bill = action._Bill as MoneyBill_4;
				if (action.Form.FindControl<XWGrid>("Grid2").RecordCount == 0)
				{
					action.Form.PrintObject.Grid = "Grid";
					e.DoReport();
					// After every report on these paths, AfterSavedResult is called with the
					// savetag when _ObjResult has AfterSave set to true.
					if (bill._ObjResult != null && bill._ObjResult.ContainsKey("AfterSave") && bill._ObjResult.GetValue<bool>("AfterSave"))
					{
						bill.AfterSavedResult("", bill._ObjResult["savetag"].ToString(), bill._ObjResult);
					}
				}
				else
				{
					string _msg = "是否打印下表格数据？";
					if(handler == null) handler = new MessageBoxConfirmClosedHandler((bool IsOK) => 
					{
						if (IsOK)
						{ 
							action.Form.PrintObject.Grid = "Grid,Grid2";
							e.DoReport();
							if (bill._ObjResult != null && bill._ObjResult.ContainsKey("AfterSave") && bill._ObjResult.GetValue<bool>("AfterSave"))
							{
								bill.AfterSavedResult("", bill._ObjResult["savetag"].ToString(), bill._ObjResult);
							}
						}
						else
						{
							action.Form.PrintObject.Grid = "Grid";
							e.DoReport(); 
							if (bill._ObjResult != null && bill._ObjResult.ContainsKey("AfterSave") && bill._ObjResult.GetValue<bool>("AfterSave"))
							{
								bill.AfterSavedResult("", bill._ObjResult["savetag"].ToString(), bill._ObjResult);
							}
						}
					});
					MessageBox.Confirm(
						_msg,handler);
				}
			}
			else if (action._Bill is MoneyBill_253)//收付款
			{
				// MoneyBill_253 does not ask; Grid2 is included whenever it has records.
				MoneyBill_253 bill = action._Bill as MoneyBill_253;
				if (action.Form.FindControl<XWGrid>("Grid2").RecordCount == 0)
				{
					action.Form.PrintObject.Grid = "Grid";
					e.DoReport();
					if (bill._ObjResult != null && bill._ObjResult.ContainsKey("AfterSave") && bill._ObjResult.GetValue<bool>("AfterSave"))
					{
						bill.AfterSavedResult("", bill._ObjResult["savetag"].ToString(), bill._ObjResult);
					}
				}
				else
				{
					action.Form.PrintObject.Grid = "Grid,Grid2";
					e.DoReport();
					if (bill._ObjResult != null && bill._ObjResult.ContainsKey("AfterSave") && bill._ObjResult.GetValue<bool>("AfterSave"))
					{
						bill.AfterSavedResult("", bill._ObjResult["savetag"].ToString(), bill._ObjResult);
					}
				}
			}
			else 
			{
				// Other money bills report without changing PrintObject.Grid.
				e.DoReport();
			}
		}

		/// <summary>
		/// 单据预览验证认证
		/// </summary>
		/// <param name="e"></param>
		private void DoReport_BillPrintBefore(BusinessReportInterceptorCheckReportEventArgs e)
		{
			GoodsBillAction action = e.Form.Action as GoodsBillAction;
			GoodsBillBase blBill = (GoodsBillBase)action._Bill;

			// The server check applies only to bill types for which CheckShowPrintNum returns
			// true. An unsaved bill, with no vchcode or a vchcode of "0", reports directly.
			if ((e.Form.Action as GoodsBillAction) != null && VchUtils_VchSet.CheckShowPrintNum(Convert.ToInt32(action.ServerContext["VchType"])))
			{
				if (blBill.BillData.ContainsKey("vchcode") && !string.IsNullOrEmpty(blBill.BillData.GetValue<string>("vchcode", "")))
				{
					string vchCode = blBill.BillData.GetValue<string>("vchcode", "");
					action.PageParams["vchcode"] = vchCode;
					action.PageParams["vchtype"] = action.ServerContext["VchType"].ToString();

					if (!string.IsNullOrEmpty(vchCode) && !vchCode.Equals("0"))
					{
						action.Service.CheckPrintNum(action.PageParams, (string res) =>
						{
							// "yesPrint", "nodraft" and "noBill" report immediately. "noPrint"
							// opens BillPrintPwdAction and reports only after its form raises Ok.
							// Any other reply does not report.
							if (res.Equals("yesPrint")||res.Equals("nodraft")||res.Equals("noBill"))e.DoReport();
							else if (res.Equals("noPrint"))
							{
								PageAction page = new BillPrintPwdAction();
								page.PageParams.Add("vchtype", action.ServerContext["VchType"].ToString());
								page.ExecuteModal();
								// The Ok handler closes the password form and then runs the
								// report.
								page.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
								{
									page.Form.Close();
									e.DoReport();
								};
							}
						});
						
					}
					else e.DoReport();
				}
				else e.DoReport();
			}
			else e.DoReport();
		}

		#endregion
	}
}
