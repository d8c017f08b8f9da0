/*
 * Runs the sales distribution detail query page, where results are filtered by date range and
 * branch and shown through a separate pager. Initialize sets up the branch group, which is locked
 * to the form's ctypeid for a Jm operator. Branch and business-type changes reload the operation
 * list. doStat clears the grid and queries page 1, DoSummaryLoaded sizes the pager from a grid
 * summary value, and DoPageIndexChanged queries again with the new page.
 */
using System;
using System.Collections;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;

using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Controls;

namespace CarpaClient.SaleSystem {
	public class USaleDistributeForDetailAction : PageAction<USaleDistributeForDetailForm, USaleDistributeForDetailServiceProxy> {
		private XWSelectorEdit Branch;
		private BCGroupControl _BCGroup;

		public USaleDistributeForDetailAction(USaleDistributeForDetailForm form) : base(form) {
		}

		public USaleDistributeForDetailAction() {
		}

		protected override USaleDistributeForDetailForm CreateForm() {
			return GamlReader.LoadForm<USaleDistributeForDetailForm>("SaleSystem/USaleDistributeForDetail.gaml");
		}

		public override void Initialize() {
			base.Initialize();
			IHashObject SearchParams = base.Form.SaveData().Clone();
			string CType = SearchParams.GetValue<string>("ctypeid");
			string CName = SearchParams.GetValue<string>("cfullname");

			//查询条件-业务类别-开始
			_BCGroup = new BCGroupControl(base.Form, base.Form.BranchGroup, "BranchType", "Branch");

			_BCGroup.TCControl_SetIsSelectMore(TypeControl.XWSelectorEdit1, true);
			_BCGroup.TCControl_SetIsSelectMore(TypeControl.XWSelectorEdit2, true);

			Branch = base.Form.FindControl<XWSelectorEdit>("Branch");

			if (!AppUtils.IsJmOperator) {
				// For a non-Jm operator whose ctypeid starts with "00004", the radio list moves to
				// index 1. The length check keeps Substring from throwing on ids shorter than five
				// characters, which leave the index unchanged.
				if (CType.Length >= 5 && CType.Substring(0, 5).Equals("00004")) {
					_BCGroup.RdoControl_SetSelectIndex(1);
				}
				_BCGroup.TCControl_SetValueAndText(base.Form.PageParams.GetValue<string>(Branch.DataField), base.Form.PageParams.GetValue<string>(Branch.DisplayField));
			} else {
				// A Jm operator gets the radio list forced to index 1 and disabled, and the second
				// branch selector disabled and filled with the form's own ctypeid and cfullname.
				_BCGroup.RdoControl_SetIsEnabled(false);

				_BCGroup.RdoControl_SetSelectIndex(1);
				_BCGroup.TCControl_SetIsEnabled(TypeControl.XWSelectorEdit2, false);
				_BCGroup.TCControl_SetDefaultValue(TypeControl.XWSelectorEdit2, CType);
				_BCGroup.TCControl_SetDefaultText(TypeControl.XWSelectorEdit2, CName);

			}

			Branch.Selector.As<ReportSelector>().AfterEnterPress = doBranchSelectedPress;
			Branch.Selector.As<ReportSelector>().AfterSelected = doBranchSelectedPress;
		
		}
		/// <summary>
		/// 分支机构控制，处理分支机构查询条件
		/// </summary>
		internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn) {
			// The last returned row's bctypeid picks the operation list, and an empty result sends
			// an empty id; the first returned opid is preselected.
			if (null != objReturn) {
				IList list = objReturn.GetValue<IList>("returndata");
				string ctypeid = "";
				foreach (IHashObject data in list) {
					ctypeid = data.GetValue<string>("bctypeid");
				}

				Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), ctypeid, (list1) => {
					Form.OpID.DataSource = list1;
					if (list1 != null && list1.Count >= 1) {
						Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
					}
				});
			}
		}

		/// <summary>
		/// 业务类型改变
		/// </summary>
		internal void doOpTypeChange(object sender, EventArgs e) {
			IHashObject SearchParams = base.Form.SaveData();
			if (null == SearchParams) return;
			Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), SearchParams.GetValue<string>("ctypeid"), (list1) => {
				Form.OpID.DataSource = list1;
				if (list1 != null && list1.Count >= 1) {
					Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
				}
			});
			
		}


		/// <summary>
		/// 换页
		/// </summary>
		internal void DoPageIndexChanged(object sender, EventArgs e) {
			// The pager index is zero-based while the query's PageIndex is one-based, so pager
			// index 2 requests PageIndex 3. The previous query is cloned so its other filters stay
			// the same.
			int newindex=(sender as DataPager).PageIndex;
			IHashObject newparams = Form.grid.Pager.QueryParams.Clone();
			newparams["PageIndex"] = newindex + 1;
			Form.grid.Pager.Refresh(newparams);
		}


		internal void Showpicture(object sender, EventArgs e) {
			// Opens the picture page modally with the whole selected row under griddata; nothing
			// happens without a selection.
			IHashObject selecteddata = Form.grid.SelectedRowData;
			if (null != selecteddata) {
				foreach (Column col in Form.grid.Columns) {
					var title = col.Caption;

				}
				PageAction action = new USaleDistributepictureAction();
				action.PageParams["griddata"] = selecteddata;
				action.ExecuteModal();
			}
		}

		/// <summary>
		/// 汇总
		/// </summary>
		internal void DoSummaryLoaded(object sender, EventArgs e) {
			// The grid's _expandcolumncount summary value initialises the pager, which stays
			// enabled only when PageCount is above 1.
			int count = (sender as DataGrid).GetSummaryValue<int>("_expandcolumncount");
			DataPager pager = Form.dataPager;
			pager.Init(count);
			pager.IsEnabled = pager.PageCount > 1;
		}

		/// <summary>
		/// Same checks as the status query: the first failure is reported, and equal start and end
		/// dates are accepted.
		/// </summary>
		internal void doStat(object sender, EventArgs e) {
			if (Form.startdate.Value == null) {
				MessageBox.Show("请正确设置开始日期！");
			} else if (Form.enddate.Value == null) {
				MessageBox.Show("请正确设置结束日期！");
			} else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value)) {
				MessageBox.Show("开始日期不能大于结束日期！");
			} else if ((Branch.Text == "" || Convert.ToString(Branch.Value) == "")) {
				MessageBox.Show("请先选择分支机构后再查询！");
				Branch.Focus();
			} else {

				// A new query clears the old rows and resets the pager before sending PageIndex 1,
				// so results start at the first page whatever page was shown before.
				var grid = Form.GetControl<XWGrid>("grid");
				grid.Clear();
				Form.dataPager.ResetPageIndex();

				IHashObject searchParams = Form.SaveData().Clone();
				searchParams["PageIndex"] = 1;
				Form.grid.Pager.Refresh(searchParams);
			}
		}
	}
}
