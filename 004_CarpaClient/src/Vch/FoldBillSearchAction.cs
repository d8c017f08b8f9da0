/*
 * Sets up and validates the filter dialog used to search bills for merging. Initialize shows,
 * hides, disables or re-modes controls according to PageParams. The "ptypegather" case returns
 * early and skips all later adjustments. Otherwise every matching "type" block applies in turn, so
 * one type can pick up several of them. DoOK checks the date range, sends the chosen dates and the
 * save flag to the server, and closes the dialog.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using GraspControls.Tc;
using CarpaClient.Tc;

namespace CarpaClient.Vch
{
	/// <summary>
	///  合单据过滤条件动作.
	/// </summary>
	public class FoldBillSearchAction : PageAction<FoldBillSearchForm, FoldBillSearchServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize ();
			// This product-gather mode shows only the bill-type selector; it still wires the time
			// checkbox, but the Dtype selector change further down does not apply to it.
			if (PageParams.GetValue("ptypegather", false))
			{
				Form.Btype.IsVisible = false;
				Form.Ktype.IsVisible = false;
				Form.Dtype.IsVisible = false;
				Form.Ptype.IsVisible = false;
				Form.Comment.IsVisible = false;
				Form.BillVchType.IsVisible = true;
				Form.SerchTime.Change += SerchTime_Change;
				return;
			}
			// The supplier field stays read-only unless the caller passes "bfalse" as true.
			Form.Btype.IsReadOnly = !PageParams.GetValue("bfalse",false);
			string type = PageParams.GetValue("type", string.Empty);
			//移货、往来入库时供应商不显示
			if (type == "YH" || type == "WGRK")
			{
				Form.Btype.IsVisible = false;
			}
			if (type == "PGD" || type == "PGDW")
			{
				Form.Btype.IsEnabled = false;
				Form.Ktype.IsEnabled = false;
				Form.Dtype.IsEnabled = false;
				Form.Comment.IsEnabled = false;
			}
			if (type == "XJD" || type == "BJD")
			{
				Form.Ktype.IsVisible = false;
				Form.Mtype.IsVisible = false;
				Form.Comment.IsVisible = false;
				Form.Summary.IsVisible = false;
			}
			// These types swap the product selector for a cloned mode with the default-plan unit
			// added; other blocks below do the same for further types.
			if (type == "PGD" || type == "PGDW"||type == "PGSHD" ||type == "PSSHD"||type == "WLPHD"|| type == "SCJHD" || type == "MSHD"||type == "MJHD")
			{
				SelectorMode mode = GraspSelectorManager.FindSelector(Form.Ptype.TypeName, Form.Ptype.ModeName).Clone();
				mode.Units.Add(SelectorUnit.DeafultPlan);
				Form.Ptype.Mode = mode;
			}
			if (type == "SCJHD" ||type == "MJHD")
			{					
				Form.Ktype.IsEnabled = false;
				Form.Btype.IsEnabled = false;
				Form.Summary.IsVisible = false;
			}
			if (type == "SCJHD")
			{
				Form.Comment.IsVisible = false;
			}
			if (type == "YH" || type == "PS")
			{
				SelectorMode mode = GraspSelectorManager.FindSelector(Form.Ptype.TypeName, Form.Ptype.ModeName).Clone();
				mode.Units.Add(SelectorUnit.DeafultPlan);
				Form.Ptype.Mode = mode;
				Form.Btype.IsVisible = false;
				Form.Summary.IsVisible = false;
			}
			if (type == "WLPHD")
			{
				Form.Zctype.IsVisible = true;
				Form.Btype.IsVisible = true;
				Form.Ktype.IsVisible = true;
				Form.Summary.IsVisible = true;
				SelectorMode mode = GraspSelectorManager.FindSelector(Form.Btype.TypeName, Form.Btype.ModeName).Clone();
				mode.Units.Add(SelectorUnit.WarehouseMulti);
				Form.Btype.Mode = mode;
				Form.SeachTimePanel.IsVisible = true; //时间搜索框
				Form.TiemSpace.IsVisible = false; //时间搜索间隔
				Form.SaveSpace.IsVisible = false; //记住该搜索条件
				// Called before the begin and end texts are set, because checking the box resets
				// them to a full day; the values passed in then override that, falling back to
				// 00:00:00 and 23:59:59.
				SearchTimeChange();
				string begin = PageParams.GetValue("begintime", string.Empty);
				string end = PageParams.GetValue("endtime", string.Empty);
				Form.BeginTime.Text = string.IsNullOrEmpty(begin) ? "00:00:00" : begin;
				Form.EndTime.Text = string.IsNullOrEmpty(end) ? "23:59:59" : end;
			}
			if (type == "SWW")
			{
				SelectorMode mode = GraspSelectorManager.FindSelector(Form.Ptype.TypeName, Form.Ptype.ModeName).Clone();
				mode.Units.Add(SelectorUnit.DeafultPlan);
				Form.Ptype.Mode = mode;
			}
			if (type == "WGRK")
			{
				SelectorMode mode = GraspSelectorManager.FindSelector(Form.Ptype.TypeName, Form.Ptype.ModeName).Clone();
				mode.Units.Add(SelectorUnit.DeafultPlan);
				Form.Ptype.Mode = mode;
			}
			if (type == "CKDC" ||type == "CKDR" ||type == "CKDD")
			{
				SelectorMode mode = GraspSelectorManager.FindSelector(Form.Ptype.TypeName, Form.Ptype.ModeName).Clone();
				mode.Units.Add(SelectorUnit.DeafultPlan);
				Form.Ptype.Mode = mode;
				Form.Ktype.Label = "仓　　库";
				Form.Btype.IsVisible = false;
				Form.Mtype.IsVisible = false;
				Form.Comment.IsVisible = false;
			}
			// 魔豆营销 -- 营销单据
			if (type == "JMDYH")
			{
				SelectorMode mode = GraspSelectorManager.FindSelector(Form.Mdtype.TypeName, Form.Mdtype.ModeName).Clone();
				// Restricts the selector to the "1,2" values passed in the mentype parameter.
				mode.Param["mentype"] = "1,2";
				Form.Mdtype.Mode = mode;
				Form.Btype.IsVisible = false;
				Form.Ktype.IsVisible = false;
				Form.Mdtype.IsVisible = true;
				Form.Mdtype.IsReadOnly = !PageParams.GetValue("mdfalse", false);//设置魔豆营销单据为只读
			}

			// Applies to every type outside the early-return case, removing the multi-warehouse
			// unit from the Dtype selector.
			SelectorMode dmode = GraspSelectorManager.FindSelector(Form.Dtype.TypeName, Form.Dtype.ModeName).Clone();
			dmode.Units.Remove(SelectorUnit.WarehouseMulti);
			Form.Dtype.Mode = dmode;


			Form.SerchTime.Change += SerchTime_Change;
		}
		public FoldBillSearchAction(FoldBillSearchForm form)
            : base(form)
		{
		}

		public FoldBillSearchAction()
		{
		}

		protected override FoldBillSearchForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<FoldBillSearchForm>("Vch/FoldBillSearch.gaml");
		}


		void SerchTime_Change(object sender, EventArgs e)
		{
			SearchTimeChange();
		}

		private void SearchTimeChange()
		{
			// The time fields follow the checkbox, and checking it resets the range to the whole
			// day.
			Form.BeginTime.IsVisible = Form.SerchTime.IsChecked;
			Form.EndTime.IsVisible = Form.SerchTime.IsChecked;
			if (Form.SerchTime.IsChecked)
			{
				Form.BeginTime.Text = "00:00:00";
				Form.EndTime.Text = "23:59:59";
			}
		}
		internal void DoOK(object sender, EventArgs e)
		{
			IHashObject hoSave = Form.SaveData();
			// Both dates are required; CheckError reports the message when its condition is true.
			UIUtils.CheckError(CustomString.Empty(hoSave.GetValue("bdate", string.Empty)), "请输入开始时间！");
			UIUtils.CheckError(CustomString.Empty(hoSave.GetValue("edate", string.Empty)), "请输入结束时间！");
			// With the time panel shown, date and time are combined, using a whole day when the
			// box is unchecked, so a same-day range with begin after end is rejected.
			// Convert.ToDateTime throws on text it cannot parse.
			if (Form.SerchTime.IsVisible)
			{
				string tmpbtime = Form.SerchTime.IsChecked ? Form.BeginTime.Text : "00:00:00";
				string tmpetime = Form.SerchTime.IsChecked ? Form.EndTime.Text : "23:59:59";

				DateTime btime = Convert.ToDateTime(Form.BeginDate.Text + " " + tmpbtime);
				DateTime etime = Convert.ToDateTime(Form.EndDate.Text + " " + tmpetime);
				UIUtils.CheckError(DateTime.Compare(btime, etime) > 0, "开始时间不能大于结束时间！");
			}
			else
			{
				DateTime? btime = Form.BeginDate.Date;
                DateTime? etime = Form.EndDate.Date;
				// Without the time panel only the dates are compared, and only when both are set.
				UIUtils.CheckError(btime != null && etime != null && btime.GetValueOrDefault() > etime.GetValueOrDefault(), "开始时间不能大于结束时间！");
			}
			// Sends the save checkbox state, the user id and both date texts; the completion
			// callback does nothing, and the dialog closes right after the call.
			Service.SavaData(Form.SaveData.IsChecked, CarpaClient.UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text,
				() =>
				{
				});
			Form.DoOk();
		}
	}
}
