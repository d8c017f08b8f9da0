/*
 * Drives the fixed asset stock-check bill list, a paged report whose buttons and print and export
 * rights come from Limit flags. On opening it sets the date and branch labels from PageParams. The
 * filter dialog writes its saved values back into PageParams and reloads the form with them. Each
 * bill action reads the selected row's state (ToCheck 1, Checked 2, Done 3 in the private enum)
 * and allows only matching states: modify unless Done, reset unless ToCheck or Done, delete only
 * when ToCheck, and processing only when Checked. Server results come back through callbacks that
 * show a message and refresh the grid on success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
	public class AssetsCheckListAction : ReportBasePager<AssetsCheckListForm, AssetsCheckListServiceProxy>
	{
		public AssetsCheckListAction(AssetsCheckListForm form) : base(form)
		{
		}

		public AssetsCheckListAction()
		{
		}

		protected override AssetsCheckListForm CreateForm()
		{
			return GamlReader.LoadForm<AssetsCheckListForm>("Base/AssetsCheckList.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();

			// A missing start or end date becomes empty text, and an empty sfullname shows the
			// default caption for all subordinate branches.
			Form.startdate.Text = PageParams["startdate"] == null ? "" : PageParams["startdate"].ToString();
			Form.enddate.Text = PageParams["enddate"] == null ? "" : PageParams["enddate"].ToString();
			Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString() ;
			// The branch label and the branch column are shown only when SysData.IfSType is set.
			Form.stype.IsVisible = SysData.IfSType;
			Form.grid.FindColumn("sfullname").IsVisible = SysData.IfSType;

            Form.addBill.IsEnabled = Limit.LIMIT_FIXED_INVENTORYBILL_ADDBILL;
			Form.modifyBill.IsEnabled = Limit.LIMIT_FIXED_INVENTORYBILL_MODIFYBILL;
			Form.reset.IsEnabled = Limit.LIMIT_FIXED_INVENTORYBILL_STATURESET;
			Form.deleteBill.IsEnabled = Limit.LIMIT_FIXED_INVENTORYBILL_DELBILL;
			Form.check.IsEnabled = Limit.LIMIT_FIXED_INVENTORYBILL_PROCESSING;
		}
        //根据权限判断是否可以导出
        public override bool ExportLimit()
        {
            return Limit.LIMIT_FIXED_INVENTORYBILLSEARCH_EXPORT;
        }
        //根据权限判断是否可以打印
        public override bool PrintLimit()
        {
            return Limit.LIMIT_FIXED_INVENTORYBILLSEARCH_PRINT;
        }

        #region 固定资产盘点事件

        internal void doGridPagerRefresh(object sender, EventArgs e)
		{
            IHashObject pageparams = new HashObject();
            pageparams["notre"] = 1;//是否再次验证查看权限，0-验证，1-不验证
			var action = ObjectFactory.Create<PageAction>(typeof(AssetsCheckAction));
			action.PageParams = pageparams;
			action.ExecuteModal();

			// On Ok the dialog's saved values update the date labels and are copied into
			// PageParams, so later actions see the new range. The form then reloads at its Url
			// with those values.
			action.Form.Ok += (sender1, e1) =>
				{
					var params1 = action.Form.SaveData();

					Form.startdate.Text = params1["startdate"] != null ?  params1["startdate"].ToString() : "";
					Form.enddate.Text = params1["enddate"] != null ? params1["enddate"].ToString() : "";
	
					params1.CopyTo(PageParams);
					Form.Refresh(Form.Url, params1);
				};
		}

		#region 添加固定资产盘点单

		internal void AddBill(object sender, EventArgs e)
		{
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FixedassetsDoStockCheckBillAction));

			// The list reloads whenever the new-bill window closes, whether or not a bill was
			// saved.
			action.Form.Closed += new EventHandler(Form_Closed);

           action.ExecuteMDI();
        }

        private void Form_Closed(object sender, EventArgs e)
{
    Form.Refresh(); 
}

		#endregion

		#region 修改

		internal void ModifyBill(object sender, EventArgs e)
		{
			IHashObject Pageparms = Form.grid.SelectedRowData;
			if (null == Pageparms)
			{
				MessageBox.Show("请选择单据！");
				return;
			}

			// A bill in the Done state (3) can't be modified; any other state opens the editor.
			if (Convert.ToInt32(FixedAssetsBillState.Done) == Pageparms.GetValue<int>("state"))
			{
				MessageBox.Show("单据已处理，无法修改！");
				return;
			}
			var action = ObjectFactory.Create<PageAction>(typeof(FixedassetsDoStockCheckBillAction));

            action.PageParams["BillnumberId"] = Pageparms["billnumberid"];
            // Modify passes an empty isedit, while ShowBill passes "1"; both also pass the bill's
            // billnumberid.
            action.PageParams["isedit"] = "";
            action.Form.Closed += (sender1, e1) =>
                {
                    Form.Refresh();
                };           
            action.ExecuteMDI();
		}

		#endregion

		#region 重置

		internal void Reset(object sender, EventArgs e)
		{
			var rowdata = Form.grid.SelectedRowData;
			if (null == rowdata)
			{
				MessageBox.Show("请选择单据！");
				return;
			}
			// Reset runs only for states other than ToCheck (1) and Done (3), e.g. a Checked (2)
			// bill. The server returns a bool, and success refreshes the grid.
			if (Convert.ToInt32(FixedAssetsBillState.ToCheck) == rowdata.GetValue<int>("state"))
			{
				MessageBox.Show("单据已是待盘点，无需重置！");
				return;
			}
			if (Convert.ToInt32(FixedAssetsBillState.Done) == rowdata.GetValue<int>("state"))
            {
				MessageBox.Show("单据已处理，无法重置！");
				return;
			}
			MessageBoxConfirm.ConfirmOk("注意，此操作将会把所选单据状态置为待盘点，同时所有明细盘点状态都将置为待盘点，是否继续？", () =>
				{
					Service.Reset(rowdata, (result) =>
						{
							if (result)
							{
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("重置单据状态成功", Form.grid);
							}
							else
							{
								MessageBox.Show("重置单据状态失败！");
							}
						});
				});

		}

		#endregion

		#region 删除

		internal void DeleteBill(object sender, EventArgs e)
		{
			var rowdata = Form.grid.SelectedRowData;
			if (null == rowdata)
			{
				MessageBox.Show("请选择单据！");
				return;
			}
			// Only bills in the ToCheck state (1) may be deleted.
			if (!(Convert.ToInt32(FixedAssetsBillState.ToCheck) == rowdata.GetValue<int>("state")))
			{
				MessageBox.Show("只有待盘点单据允许删除！");
				return;
			}
			MessageBoxConfirm.ConfirmOk("确定删除此单据？", () =>
				{
					Service.DeleteBill(rowdata, (result) =>
						{
							if (result)
							{
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("删除单据成功", Form.grid);
							}
							else
							{
								MessageBox.Show("删除单据失败！");
							}
						});
				});

		}

		#endregion

		#region 盘点处理

		internal void Check(object sender, EventArgs e)
		{
			var rowdata = Form.grid.SelectedRowData;
			if (null == rowdata)
			{
				MessageBox.Show("请选择单据！");
				return;
			}
			// Processing needs the reduce-bill permission as well as a Checked (2) bill, tested in
			// that order.
			if (!Limit.LIMIT_FIXED_REDUCEBILL)
			{
				MessageBox.Show("无固定资产减少单权限，不能盘点处理！");
				return;
			}
			if (!(Convert.ToInt32(FixedAssetsBillState.Checked) == rowdata.GetValue<int>("state")))
			{
				MessageBox.Show("只有已盘点单据才能处理！");
				return;
			}
			MessageBoxConfirm.ConfirmOk("1.盘点处理后，将根据本张盘点单的盘亏情况自动生成对应的固定资产减少单草稿\n2.盘点单上的盘盈情况，请人工进行处理\n3.一旦处理后，本盘点单则不允许再修改\n确定要继续进行盘点处理吗？", () =>
				{
					DoCheckBill(rowdata);
				});
		}

		private void DoCheckBill(IHashObject rowdata)
		{
			Service.ShowWaiting(Form, "正在处理中……");
			Service.CheckBill(rowdata, result =>
			{
				// iscontinue on the row carries the user's earlier confirmation. It is 1 after a
				// -4 answer was accepted; otherwise it is absent or 0.
				bool isContinue = false;
				if(rowdata.ContainsKey("iscontinue"))
				    isContinue = rowdata.GetValue<int>("iscontinue") == 1;
                
                // Code 0 means success. The message mentions a generated reduction-bill draft only
                // when not continuing, and appends the bill code if the server returned one.
                // iscontinue is then cleared, so the next processing of this row starts without
                // it.
                if (result.GetValue<int>("value") == 0)
				{
					new MessageBoxDelegate().doMessageBoxRefreshGrid(string.Format("盘点单处理{0}成功{1}",
                        !isContinue?"生成固定资产减少单草稿":"",string.IsNullOrEmpty(result.GetValue<string>("billcode"))?"":string.Format("：单据编号【{0}】",result["billcode"])), Form.grid);
					rowdata["iscontinue"] = 0;
				}
				else if (result.GetValue<int>("value") == -1)
				{
					MessageBox.Show("无法生成固定资产减少单，盘点处理失败！");
				}
				else if (result.GetValue<int>("value") == -2)
				{
					MessageBox.Show(string.Format("固定资产盘点单未设置{0}往来科目，盘点处理失败！",SysData.IfSType?"对应分支机构":""));
				}
				else if (result.GetValue<int>("value") == -3)
				{
					MessageBox.Show("请先启用盘亏业务类型！");
				}
				else if (result.GetValue<int>("value") == -4)
				{
				    // -4 means no deficit assets need handling. On confirmation the row is resent
				    // with iscontinue set to 1. For example, the first call returns -4, the user
				    // accepts, and the second call returns 0 with a message that omits the draft
				    // text.
				    string text = "单据中没有盘亏的固定资产需要处理，是否完成对盘点单的处理？";
                    MessageBoxConfirm.ConfirmOk(text, delegate()
                    {
                        rowdata["iscontinue"] = 1;
                        DoCheckBill(rowdata);
                    });
				}
				else
				{
					// Any other code, positive ones included, reports a generic failure.
					MessageBox.Show("发生异常，未正确盘点处理！");
				}
			});
		}
		#endregion

		#region 查看

		internal void ShowBill(object sender, EventArgs e)
		{
			var data = Form.grid.SelectedRowData;
			if (null == data) return;
			var action = ObjectFactory.Create<PageAction>(typeof(FixedassetsDoStockCheckBillAction));
            // View opens the same bill page modally with isedit set to "1" and, unlike modify,
            // doesn't refresh the list afterwards.
            action.Form.PageParams.Add("BillnumberId", data["billnumberid"]);
            action.Form.PageParams.Add("isedit", "1");
			action.ExecuteModal();
		}

		#endregion 
		#endregion

		/// <summary>
		/// These values are compared with the row's 'state' field through Convert.ToInt32.
		/// </summary>
		private enum FixedAssetsBillState
		{
			ToCheck = 1,
			Checked = 2,
			Done = 3
		}
	}
}
