/*
 * Paged report of VIP stored-value records, with export and print allowed by Limit flags.
 * Initialize shows the branch name from the page parameters, or a default label when that name is
 * empty. doInput opens a condition dialog marked by two page parameters. When that dialog reports
 * Ok, the handler merges its saved conditions with this page's parameters, updates the branch and
 * date fields, and refreshes the grid with the merged set.
 */
namespace CarpaClient.QP.Nvip
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using System.Windows.Browser;
	using Galbenia.Windows.Common;
	using CarpaServer.QP.Nvip.Proxy;
	using CarpaClient.Plug;
	using CarpaClient.QP.Nvip;
	
	///<summary>
	///表单操作实现程序。
	///</summary>
	public class VipAddValuesQueryAction : ReportBasePager<VipAddValuesQueryForm, VipAddValuesQueryServiceProxy>
	{
		public VipAddValuesQueryAction(VipAddValuesQueryForm form) : base(form)
		{
		}

		public VipAddValuesQueryAction()
		{
		}

		protected override VipAddValuesQueryForm CreateForm()
		{
			return GamlReader.LoadForm<VipAddValuesQueryForm>("QP/Nvip/VipAddValuesQuery.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
			// An empty sfullname shows the "所辖分支机构" label instead of a blank.
			this.Form.stype.Text = this.PageParams["sfullname"].ToString()=="" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
			this.Form.stype.IsVisible = SysData.IfSType;
		}

		/**
		 * 功能 导出excel权限控制
		 * */
		public override bool ExportLimit()
		{
			return Limit.LIMIT_QP_VIPCZ_SEARCH_EXPORT;
		}

		/**
		 * 功能 打印权限控制
		 * */
		public override bool PrintLimit()
		{
			return Limit.LIMIT_QP_VIPCZ_SEARCH_PRINT;
		}
		
		/**
		 * 功能 查看复核
		 * */
		public void doShowBill(object sender, EventArgs e)
		{
			ShowBillTraveler var = new ShowBillTraveler(EShowBillModel.AuditBill);
			// Row index 0 is passed along with the grid.
			var.ShowBill(this.Form.grid, 0);
		}
		
		public void doInput(object sender, EventArgs e)
		{
			PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Nvip.VipCzCxConditionAction));
			action.PageParams["isaddvalues"] = "1";
			action.PageParams["notre"] = "1";
			action.ExecuteModal();
			action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
			{
				IHashObject data = action.Form.SaveData();
				// The copy in both directions leaves the conditions and the page parameters
				// sharing one key set, so the refresh uses all of them.
				data.CopyTo(this.PageParams);
				this.PageParams.CopyTo(data);
				this.Form.stype.Text = data["sfullname"].ToString() == "" ? "所辖分支机构" : data["sfullname"].ToString();
				this.Form.startdate.Text = data.GetValue<string>("startdate");
				this.Form.enddate.Text = data.GetValue<string>("enddate");
				GridPagerRefresh.doGridPagerRefresh(data, null, null, this.Form.grid);
			};
		}


	}
}
