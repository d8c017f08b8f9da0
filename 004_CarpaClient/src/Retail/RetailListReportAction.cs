/*
 * Runs a retail list report page. Initialize snapshots the form's saved data, sets up a
 * branch-type radio and branch selector group, and fixes the branch when the user is an
 * IsJmOperator. It then wires two parent selectors so that picking a parent clears the dependent
 * child, and binds the snapshot back as the form's data. doQuery checks the branch and the date
 * range before it refreshes the grid pager with the form data. doShowBill opens the bill of the
 * selected grid row.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.SysUtils;
using CarpaClient.vch;

using CarpaServer.Retail.Proxy;

namespace CarpaClient.Retail
{
	public class RetailListReportAction : PageAction<RetailListReportForm, RetailListReportServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();


			// Cloned before any control is touched, so its ctypeid and cfullname still hold the
			// saved values when they are used as the locked branch default below; the clone is
			// bound back as DataSource at the end of Initialize.
			IHashObject fd = Form.SaveData().Clone();
			string bid = fd.GetValue<string>("ctypeid");
			string bfull = fd.GetValue<string>("cfullname");

			_BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
			string others = Form.sBtype.Name + "," + Form.sKtype.Name;
			// Both options of the group (index 0 and 1) clear sBtype and sKtype, which are passed
			// as one comma-separated list of control names.
			_BCGroup.TCControl_SetClearControls(0, others);
			_BCGroup.TCControl_SetClearControls(1, others);

			Branch = Form.FindControl<XWSelectorEdit>("Branch");
			RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
			// Keeps sBtype's select type in step with the radio: index 0 gives "6" and any other
			// index gives "32", the same pairs the two start-up branches below use.
			rdo.Change += (sender, e) =>
			{
				if (rdo.SelectedIndex == 0)
					SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
				else
					SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
			};
			if (!AppUtils.IsJmOperator)
			{
				_BCGroup.TCControl_SetValueAndText("00001", "内部机构");
				SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
			}
			else
			{
				// IsJmOperator users cannot switch branch: the radio is disabled and forced to
				// option 1, and that option's control is disabled and preset from the saved
				// ctypeid and cfullname.
				_BCGroup.RdoControl_SetIsEnabled(false);
				_BCGroup.RdoControl_SetSelectIndex(1);
				_BCGroup.TCControl_SetIsEnabled(1, false);
				_BCGroup.TCControl_SetDefaultValue(1, bid);
				_BCGroup.TCControl_SetDefaultText(1, bfull);
				SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");

			}

			// A new parent choice clears the child selector's value and text and the
			// ochildfullname field, so no child from the old parent stays selected.
			SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, (sender, e, selecteddata) =>
			{
				Form.sOChildtype.Value = null;
				Form.sOChildtype.Text = null;
				Form.DataController.SetValue("ochildfullname", null);
			});

			SelectorUtils.SetSelectorReturnEvent(Form.sOPtype, (sender, e, selecteddata) =>
			{
				Form.sOCtype.Value = null;
				Form.sOCtype.Text = null;
				Form.DataController.SetValue("ochildfullname", null);
			});

			Form.DataSource = (IHashObject)fd;


		}

		XWSelectorEdit Branch;
		BCGroupControl _BCGroup;


		internal void doQuery(object sender, EventArgs e)
		{
			// The branch is required: an empty Text or a missing or empty Value stops here.
			if (this.Branch.Text == "" || this.Branch.Value == null || this.Branch.Value.ToString() == "")
			{
				MessageBox.Show("请先选择分支机构后再查询！");
				this.Branch.Focus();
			}
			else
				if (this.Form.startDate.Value == null)
				{
					MessageBox.Show("请选择开始日期");
				}
				else if (this.Form.endDate.Value == null)
				{
					MessageBox.Show("请选择截止日期");
				}
				else if (Convert.ToDateTime(this.Form.startDate.Value) > Convert.ToDateTime(this.Form.endDate.Value))
				{
					MessageBox.Show("开始日期不能大于截止日期");
				}
				else
				{
					// The grid is cleared first, then the pager reloads using a clone of the
					// current form data as its query parameters.
					IHashObject pars = this.Form.SaveData().Clone();
					var grid = this.Form.GetControl<XWGrid>("grid");
					grid.Clear();
					this.Form.grid.Pager.Refresh(pars);
				}
		}

		internal void doShowBill(object sender, EventArgs e)
		{
			// Does nothing when no row is selected; vchcode is unboxed with a direct int cast, so
			// the row must hold it as an int.
			IHashObject row = this.Form.grid.SelectedRowData;
			if (row == null)
				return;
			string vchtype = row["vchtype"].ToString();
			int vchcode = (int)row["vchcode"];
			VchUtils_OperateBill.ShowBill(vchtype, vchcode);
		}

		#region 工厂创建

		public RetailListReportAction(RetailListReportForm form) : base(form) { }

		public RetailListReportAction() { }

		protected override RetailListReportForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<RetailListReportForm>("Retail/RetailListReport.gaml");
		}
		#endregion
	}
}
