/*
 * Sets up and checks the condition dialog for a purchase plan report. Initialize starts PlanDays
 * at 1 and shows the date range and plan-day rows according to which terms the SysData.Replenish
 * formula contains. DoConfirm then validates the dates, or fills in defaults for rows that are
 * hidden. It copies the form values into PageParams, turns an empty ktypeid or ptypeid into
 * "00000" with a name meaning all, and closes through DoOk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using CarpaServer.Proxy;
using Galbenia.Windows.Gaml;
using System.Windows.Browser;
using CarpaServer.Report.ReportPage.Proxy;
using SelneFen.Report.ReportPage;

namespace CarpaClient.Report.ReportPage
{
	public class BuyPlanPtypeCondAction : PageAction<BuyPlanPtypeCondForm, BuyPlanPtypeCondServiceProxy>
	{
		#region 实现方法

		public override void Initialize()
		{
			base.Initialize();
			var num = this.Form.FindControl<NumberEdit>("PlanDays");
			num.Value = 1;
			// When the box is left empty, "0" is put back so the field never stays blank.
			num.LostFocus += (sender, e) =>
				{
					if (num.Text != "")
						return;
					num.Text = "0";
				};

			var str = SysData.Replenish;
			// A Replenish value of "0" or empty falls back to a formula containing both "平均销量" and
			// "销售天数", so both rows show.
			str = (str == "0" || str == "") ? " 平均销量 * 销售天数 " : str;

			// The date row and its spacer appear only when the formula uses "平均销量".
			this.Form.DateTime.IsVisible = str.Contains("平均销量");
			this.Form.VSpacer1.IsVisible = str.Contains("平均销量");

			// The plan-day row and its spacer appear only when the formula uses "销售天数".
			this.Form.PlanDay.IsVisible = str.Contains("销售天数");
			this.Form.VSpacer2.IsVisible = str.Contains("销售天数");
		}

		#endregion

		#region 事件方法

		internal void DoConfirm(object sender, EventArgs e)
		{
			// The visibility that Initialize set decides whether the user's dates are checked or
			// defaults are used.
			bool hasDate = this.Form.DateTime.IsVisible;

			if (hasDate)
			{
				var begin = this.Form.BeginDate.Date;
				UIUtils.CheckError(!begin.HasValue, "请输入开始时间！");
				var end = this.Form.EndDate.Date;
				UIUtils.CheckError(!end.HasValue, "请输入结束时间！");
				UIUtils.CheckError(this.Form.BeginDate.Date > this.Form.EndDate.Date, "开始时间不能大于结束时间！");
			}
			else
			{
				// With the date row hidden, the range is yesterday to today, as yyyy-MM-dd
				// strings.
				this.PageParams["begindate"] = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
				this.PageParams["enddate"] = DateTime.Now.Date.ToString("yyyy-MM-dd");
			}

			var hasDay = this.Form.PlanDay.IsVisible;

			if (!hasDay)
			{
				this.PageParams["days"] = 1;
			}


			// This runs after the defaults above, so the ktypeid and ptypeid checks below see the
			// values the form saved.
			this.Form.SaveData().CopyTo(this.PageParams);

			if (this.PageParams.GetValue<string>("ktypeid") == "")
			{
				this.PageParams["ktypeid"] = "00000";
				this.PageParams["kfullname"] = "全部仓库";
			}

			if (this.PageParams.GetValue<string>("ptypeid") == "")
			{
				this.PageParams["ptypeid"] = "00000";
				this.PageParams["pfullname"] = "全部商品";
			}

			this.Form.DoOk();
		}
		#endregion

		#region 重载方法
		public BuyPlanPtypeCondAction(BuyPlanPtypeCondForm form)
			: base(form)
		{
		}
		public BuyPlanPtypeCondAction()
		{	}

		protected override BuyPlanPtypeCondForm CreateForm()
		{
			return GamlReader.LoadForm<BuyPlanPtypeCondForm>("Report/ReportPage/BuyPlanPtypeCond.gaml");
		}
		#endregion
	}
}
