/*
 * Shows a paged grid of sales orders, with a second grid that follows the selected order. It
 * offers commands to download orders, to audit or modify an order in status "1", to create a
 * sales-out bill from an order, and to change the date range through a query input dialog.
 * Commands that change data reload the main grid after the service reports success. Export and
 * print rights come from two Limit flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Belvovel.Proxy;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Belvovel
{
	public class Belvovel_OrderBillQueryAction : ReportBasePager<Belvovel_OrderBillQueryForm, Belvovel_OrderBillQueryServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// Initialize expects the page to be opened with startdate and enddate parameters.
			base.Form.startdate.Text = base.PageParams["startdate"].ToString();
			base.Form.enddate.Text = base.PageParams["enddate"].ToString();
		}
        
		public override bool ExportLimit()
		{
			return Limit.LIMIT_BELVOVEL_SALEORDERBILL_MANAGE_EXPORT;
		}
        
		public override bool PrintLimit()
		{
			return Limit.LIMIT_BELVOVEL_SALEORDERBILL_MANAGE_PRINT;
		}
        
        internal void doDownLoadBill(object sender, EventArgs e)
		{
            base.Service.AddDownLoadOrderBill(() =>
	        {
                MessageBox.Show("下载成功");
                base.Form.grid.Pager.Refresh();
	        });
		}
	
		internal void doDownLoadBillWithCondition(object sender, EventArgs e)
		{
			var action = ObjFty.New<Belvovel_BillDownInputAction>();
			action.ExecuteModal();
		    // When the input dialog is confirmed, its form data is passed to DownLoadOrderBill,
		    // and the grid reloads once the download succeeds.
		    action.Form.Ok += (seder1, e1) =>
		    {
		        var data = action.Form.SaveData();
		        base.Service.DownLoadOrderBill(data, () =>
		        {
		            MessageBox.Show("下载成功");
		            base.Form.grid.Pager.Refresh();
		        });
		    };
		}

        internal void doCreateSaleBill(object sender, EventArgs e)
		{
			var result = base.Form.grid.SelectedRowData;
			UIUtils.CheckError(result == null, "请选择需要生成销售出库单的销售订单！");
			// An order with status "1" cannot become a sales-out bill; audit and modify accept
			// only that status.
			UIUtils.CheckError(result["status"].ToString() == "1", "审核中的销售订单不能生成销售出库单！");
			var url = CarpaClient.Common.CommonUtils.doReturnVchUrl(11);
            var frmParams = new HashObject();
            // The order's btype fills both the btype and deal-btype parameters, so the opened bill
            // starts with the same party in both.
            frmParams["btypeid"] = frmParams["dealbtypeid"] = result["btypeid"];
            frmParams["bfullname"] = frmParams["dealbname"] = result["btypeid_fullname"];
            frmParams["orderid"] = result["orderid"];
            frmParams["type"] = "BELVOVEL";
			var frm = PageManager.ShowPage(url["url"].ToString(), frmParams);
			frm.FormParams["ifClose"] = true;
			// When the opened bill page closes, the current grid page is reloaded.
			frm.Closed += (sender1, e1) =>
	        {
				base.Form.grid.Pager.RefreshPage();
	        };
		}
        
		internal void doAuditBill(object sender, EventArgs e)
		{
			var data = base.Form.grid.SelectedRowData;
			UIUtils.CheckError(data == null, "请选择需要审核的订单");
			UIUtils.CheckError(data["status"].ToString() != "1", "已经审核通过，不需要再次审核");
			MessageBox.Ask("请选择审核结果", new[]
			{
				"通过",
				"不通过",
				"取消"
			}, true, reslut =>
			{
				// Only results 0 and 1 reach the service, stored on the row as "type"; any other
				// result ends here.
				if (reslut != 1 && reslut != 0) return;
				data["type"] = reslut;
			    base.Service.AuditBill(data, result =>
			    {
			        if (result)
			        {
			            MessageBox.Show("审核成功！");
			            base.Form.grid.Pager.RefreshPage();
			        }
			        else
			            MessageBox.Show("审核失败！");
			    });
			});
		}

		internal void doModifyBill(object sender, EventArgs e)
		{
			var result = base.Form.grid.SelectedRowData;
            UIUtils.CheckError(result == null, "请选择需要修改的订单");
            UIUtils.CheckError(result["status"].ToString() != "1", "审核通过的订单不能修改");
		    var action = ObjFty.NewT<Belvovel_ModifyBillAction>();
		    action.PageParams["orderid"] = result["orderid"];
		    action.ExecuteModal();
		    action.Form.Ok += (sender1, ce) =>
		    {
		        // ModifyBill receives the edited rows of the dialog's grid, and the order list
		        // reloads only on a true result.
		        var data = action.Form.grid.SaveData();
		        base.Service.ModifyBill(data, result1 =>
		        {
		            if (result1)
		            {
		                MessageBox.Show("修改成功！");
		                base.Form.grid.Pager.RefreshPage();
		            }
		            else
		                MessageBox.Show("修改失败！");
		        });
		    };
		}
        
		internal void doQuery(object sender, EventArgs e)
		{
			var action = ObjFty.New<Belvovel_OrderBillQueryInputAction>();
			// Gives the query dialog notre = 1 along with a copy of this page's parameters.
			action.PageParams["notre"] = 1;
			PageParams.CopyTo(action.PageParams);
			action.ExecuteModal();
			action.Form.Ok += (sender1, e1) =>
		    {
		        var data = action.Form.SaveData();
				// The confirmed query data reloads the grid, and the displayed date range is
				// updated from the same data.
				GridPagerRefresh.doGridPagerRefresh(data, null, null, base.Form.grid);
		        base.Form.startdate.Text = data["startdate"].ToString();
		        base.Form.enddate.Text = data["enddate"].ToString();
		    };
		}

		internal void DoSelectChange(object sender, EventArgs e)
		{
			var selectRowData = base.Form.grid.SelectedRowData;
			var requestData = new HashObject();
			// With no selection, the detail grid is queried with orderid "0".
			requestData["orderid"] = selectRowData == null ? "0" : selectRowData["orderid"].ToString();
			base.Form.grid2.Pager.RefreshPage(requestData);
		}
		
		internal void test(object sender, EventArgs e)
		{
			// BeginInvoke queues the focus call on the grid's dispatcher instead of running it
			// inside the current handler.
			base.Form.grid.Dispatcher.BeginInvoke(new Action(() =>
            {
				 base.Form.grid.Focus();
            }));
		}
		
		public Belvovel_OrderBillQueryAction(Belvovel_OrderBillQueryForm form)
			: base(form)
		{
		}

		public Belvovel_OrderBillQueryAction()
		{
		}

		protected override Belvovel_OrderBillQueryForm CreateForm()
		{
			return GamlReader.LoadForm<Belvovel_OrderBillQueryForm>("Belvovel/Belvovel_OrderBillQuery.gaml");
		}
	}
}
