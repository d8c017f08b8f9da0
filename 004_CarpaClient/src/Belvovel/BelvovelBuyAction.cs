/*
 * Shows the purchase order execution report: a summary grid with a detail grid2 under it, plus
 * date labels taken from the page parameters. doQuery and doDownLoadBuyCondition open input pages
 * as modals and act in their Ok handlers, either reloading the grid with the new conditions or
 * calling the service. The download commands refresh the grid only after the user dismisses the
 * success message. doCreateBuy opens a voucher page filled from the selected order, and
 * DoSelectChange reloads the detail grid from the selected order's orderid.
 */
using SelneFen.Belvovel;
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaServer;
using Carpa.Net;
using CarpaServer.Belvovel;
using CarpaServer.Belvovel.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Belvovel
{
	/// <summary>
	/// 采购订单执行情况页面动作
	/// </summary>
	[XiWaPlugin]
	public class BelvovelBuyAction : ReportBasePager<BelvovelBuyForm,BelvovelBuyServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// The page must be opened with startdate and enddate in PageParams, because both are
			// read here without a check.
			Form.startdate.Text=PageParams["startdate"].ToString();
			Form.enddate.Text=PageParams["enddate"].ToString();						
		}
		
		public override bool ExportLimit()
		{
			return Limit.LIMIT_BELVOVEL_BUYORDERBILL_MANAGE_EXPORT;
		}
		
		public override bool PrintLimit()
		{
			return Limit.LIMIT_BELVOVEL_BUYORDERBILL_MANAGE_PRINT;
		}
		
		internal void doQuery(object sender,EventArgs e)
		{
			PageAction action = ObjFty.New<BelvovelSaleBackApplyInputAction>();
			// notre is set to 1 before the current page parameters are copied across to the input
			// page.
			action.PageParams["notre"]=1;
			PageParams.CopyTo(action.PageParams);
			action.ExecuteModal();
			// The Ok handler reads the dialog's saved conditions, updates both date labels and
			// reruns the grid with those conditions.
			action.Form.Ok += (s1,e1)=>{
				IHashObject obj = action.Form.SaveData ();
				Form.startdate.Text = obj["startdate"].ToString();
				Form.enddate.Text = obj["enddate"].ToString();
				GridPagerRefresh.doGridPagerRefresh(obj,null,null,Form.grid);
			};
		}
		
		/// <summary>
		/// 进货单下载
		/// </summary>
		internal void doDownLoadBuy(object sender,EventArgs e)
		{
			Service.DownLoadBuy(()=>{
				MessageBox.Show("下载成功！",()=>{
					Form.grid.Pager.Refresh();
				});
			});
		}
		
		/// <summary>
		/// 进货单下载条件录入
		/// </summary>
		internal void doDownLoadBuyCondition(object sender,EventArgs e)
		{
			PageAction action = ObjFty.New<BelvovelSaleBackLoadConditionAction>();
			action.PageParams["billtype"]=PageParams["billtype"];
			action.ExecuteModal();
			action.Form.Ok += (seder1,e1)=>{
				IHashObject obj = action.Form.SaveData();
				Service.DownLoadBuyCondition(obj,()=>{
					MessageBox.Show("下载成功",()=>{
						Form.grid.Pager.Refresh();
					});}
				);
			};	
		}
		
		/// <summary>
		/// 生成采购入库单
		/// </summary>
		internal void doCreateBuy   (object sender, EventArgs e)
		{
			IHashObject obj = Form.grid.SelectedRowData;
			UIUtils.CheckError(obj == null, "请选择需要生成采购入库单的进货单！");
			// The target page's url comes from the object this lookup returns.
			IHashObject funcObj = CommonUtils.doReturnVchUrl(34);
			
			IHashObject param1 = new HashObject();
			// Chained assignments give btypeid and dealbtypeid the same value, and likewise
			// bfullname and dealbname.
			param1["btypeid"]=param1["dealbtypeid"]=obj["btypeid"];
			param1["bfullname"]=param1["dealbname"]=obj["btypeid_fullname"];
			param1["orderid"] = obj["orderid"];
			param1["type"]="BELVOVEL";
			Form popup =PageManager.ShowPage(funcObj["url"].ToString(),  param1);
			popup.FormParams["ifClose"] = true;
			// Closing the voucher page reloads the current grid page, so the order's new state
			// shows up.
			popup.Closed +=(sender1, e1) =>
			{
				Form.grid.Pager.RefreshPage();				
			};
		}
		
		/// <summary>
		/// 切换行查询明细
		/// </summary>
		internal void DoSelectChange(object sender, EventArgs e)
		{
			IHashObject summaryData = Form.grid.SelectedRowData;
			IHashObject obj = new HashObject();
			// With no row selected, orderid "0" is sent, so grid2 still reloads instead of reading
			// a null row.
			obj["orderid"]=summaryData==null?(object)"0":summaryData["orderid"].ToString();
			Form.grid2.Pager.RefreshPage(obj);
			
		}
		
		/// <summary>
		/// 汇总查询加载完成
		/// </summary>
		internal void doSummaryLoaded(object sender, EventArgs e)
		{
			// Focus is queued on the dispatcher so it runs after the current load handling
			// finishes.
			Form.grid.Dispatcher.BeginInvoke(()=>{
				Form.grid.Focus();
			});
		}
		
		#region BasePager Members

		public BelvovelBuyAction(BelvovelBuyForm form)
			: base(form)
		{
		}
		
		public BelvovelBuyAction()
		{
		}

		protected override BelvovelBuyForm CreateForm()
		{
			return GamlReader.LoadForm<BelvovelBuyForm>("Belvovel/BelvovelBuy.gaml");
		}

		#endregion
	}
}
