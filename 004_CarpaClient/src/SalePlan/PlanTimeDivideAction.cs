using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.SalePlan.Proxy;

namespace CarpaClient.SalePlan
{
	/// <summary>
	/// 销售计划时段组 (menu LIMIT_SALE_PLAN_DATERANGE_QUERY): the period groups sale plans use, with
	/// add, modify, delete and enable/disable as the branch plans (StypeSalePlanAction) have them;
	/// a group is edited in PlanTimeEditAction.
	/// </summary>
	public class PlanTimeDivideAction : ReportBasePager<PlanTimeDivideForm, PlanTimeDivideServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		#region 权限
		/// <summary>
		/// 导出
		/// </summary>
		public override bool ExportLimit()
		{
			return Limit.LIMIT_SALE_PLAN_DATERANGE_QUERY_EXPORT;
		}

		/// <summary>
		/// 打印
		/// </summary>
		public override bool PrintLimit()
		{
			return SelneFen.Limit.LIMIT_SALE_PLAN_DATERANGE_QUERY_PRINT;
		}
		#endregion

		/// <summary>
		/// 启用/停用
		/// </summary>
		public void doChangeIfuse(object sender, EventArgs e)
		{
			var ifuse = string.Empty;
			var ifusestatu = string.Empty;
			// The row is captured before the server call so the success message still names the
			// plan after Pager.Refresh replaces the selection.
			if (Form.grid.SelectedRowData == null) return;
			var rowdata = Form.grid.SelectedRowData;
			// The grid shows the state as text; a plan showing "启用" is switched off (ifuse "0"),
			// any other value switches it on.
			if (Form.grid.SelectedRowData.GetValue<string>("ifused") == "启用")
			{
				ifuse = "0";
				ifusestatu = "停用";
			}
			else
			{
				ifuse = "1";
				ifusestatu = "启用";
			}

			Service.updateIfuse(ifuse, Form.grid.SelectedRowData.GetValue<string>("timeid"), Form.grid.SelectedRowData.GetValue<string>("fullname"), delegate
			{
				Form.grid.Pager.Refresh();
				MessageBox.Show(string.Format("时段组【{0}】{1}成功！", rowdata.GetValue<string>("fullname"), ifusestatu), new MessageBoxShowClosedHandler(() =>
				{
					// Called after the message closes so the button caption follows the state of
					// whatever row is selected after the refresh.
					this.doChangeIfuseStatus(null, null);
				}));
			});
		}

		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doAdd(object sender, System.EventArgs e)
		{
			var editPage = ObjectFactory.Create<PageAction>(typeof(PlanTimeEditAction));
			editPage.ExecuteModal();

			// The Ok handler is attached after ExecuteModal returns; the grid refresh relies on
			// that returning before the dialog confirms.
			editPage.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
			{
				this.Form.grid.Pager.Refresh();
			};

		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doDel(object sender, System.EventArgs e)
		{
			if (this.Form.grid.SelectedRowData == null) return;
			var id = this.Form.grid.SelectedRowData.GetValue<string>("timeid", "");
			var fullname = this.Form.grid.SelectedRowData.GetValue<string>("fullname", "");
			var ifuse = this.Form.grid.SelectedRowData.GetValue<string>("ifused");
			string tip = "1.时段组一旦删除则系统对此信息进行物理删除，再也无法恢复\n\n2.请慎重确认是否删除此时段组信息\n\n3.[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";

			// Enabled plans are rejected before any server call; only disabled plans may be
			// deleted.
			UIUtils.CheckError(ifuse == "启用","该时段组已经启用，不能删除！");

			// Existence is rechecked on the server because the grid may be stale; a missing plan
			// triggers a refresh instead of a delete.
			Service.ifexistsPlan(id, delegate(bool result)
			{
				if(!result)
				{
					MessageBox.Show("该时段组已不存在，删除失败！");
					this.Form.grid.Pager.Refresh();
				}
				else
					MessageBox.ConfirmOk(tip, delegate
					{
						Service.DelPlan(id, fullname, delegate
						{
							MessageBox.Show("删除成功！", new MessageBoxShowClosedHandler(()=> 
							{ 
								this.Form.grid.Pager.Refresh();
							}));
						});
					});
			});

		}

		/// <summary>
		/// 双击修改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doRowDoubkeClick(object sender, EventArgs e)
		{
			if (this.Form.grid.SelectedRowData == null) return;
			Service.ifexistsPlan(this.Form.grid.SelectedRowData.GetValue<string>("timeid"), delegate(bool result)
			{
				if (!result)
				{
					MessageBox.Show("该时段组已不存在，修改失败！");
					this.Form.grid.Pager.Refresh();
					return;
				}

				var editPage = ObjectFactory.Create<PageAction>(typeof(PlanTimeEditAction));
				// The selected row object itself becomes the edit page's params, so setting
				// "ifmodify" also writes that key into the grid row.
				editPage.PageParams = this.Form.grid.SelectedRowData;
				editPage.PageParams["ifmodify"] = "1";
				editPage.ExecuteModal();
				editPage.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
				{
					this.Form.grid.Pager.Refresh();
				};
			});
		}

		/// <summary>
		/// 启用/停用状态切换
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doChangeIfuseStatus(object sender, System.EventArgs e)
		{
			if (Form.grid.SelectedRowData == null)
				return;
			if (Form.grid.SelectedRowData.GetValue<string>("ifused") == "启用")
				this.Form.planifuse.Text = "停 用";
			else
				this.Form.planifuse.Text = "启 用";
		}

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doModify(object sender, EventArgs e)
		{
			// Modify shares the double-click path, including the existence check.
			doRowDoubkeClick(null, null);
		}


		public PlanTimeDivideAction(PlanTimeDivideForm form) : base(form) { }
		public PlanTimeDivideAction() { }
		protected override PlanTimeDivideForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<PlanTimeDivideForm>("SalePlan/PlanTimeDivide.gaml");
		}
	}
}
