/*
 * Drives a page that lists the stock batches of one goods item (ptypeid) in one warehouse
 * (ktypeid), and changes its behaviour by the static flags cPubLib, cMode and FCFlag that IniForm
 * reads from the page parameters. In library mode "I" the user adds, modifies and deletes
 * opening-stock batch rows: AddData fills a request, opens the modal GetPtypeJobPriceAction
 * dialog, and that dialog's Ok handler passes the edited values to CheckAndSave, which validates
 * the job number on the server, saves through ModInitGoodsStocks and then refreshes or patches the
 * grid. In library mode "P" the chosen or newly entered batch is written into GoodsTemp for the
 * caller to read after the form closes with Ok. TraDevVersion 2, 3 and 4 select detail-code,
 * serial-number or location variants of the SnGoods button and of the data sent with each batch.
 * Because the three flags are static, IniForm must run before any handler reads them, and a newer
 * page overwrites them for older ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Init;
using CarpaClient.Other;
using CarpaClient.Tc;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using GraspControls;
using GraspControls.Tc;
using System.Windows;
using CarpaClient.Vch;

namespace CarpaClient.Report {
	public class CheckGoodsBatchAction : PageAction<CheckGoodsBatchForm, CheckGoodsBatchServiceProxy> {
		/// <summary>
		/// Static, so every instance of this action in the process shares one value; IniForm
		/// overwrites it from "clib" each time a page initializes.
		/// </summary>
		static String cPubLib;//clib
		/// <summary>
		/// Static mode flag from "cmode"; "R" hides Selected and makes AddData do nothing, and "S"
		/// also blocks AddData.
		/// </summary>
		static String cMode;//cmode
		/// <summary>
		/// Static copy of the "fcflag" page parameter; a value of 1 keeps the SnGoods button hidden
		/// in versions 2 and 3.
		/// </summary>
		static int FCFlag;
		/// <summary>
		/// Batch handed back in "P" mode; it stays null until InitGoodsTemp creates it, and
		/// SetGoodsTemp and ChooseData write into it without creating it.
		/// </summary>
		public IHashObject GoodsTemp { get; set; }
		/// <summary>
		/// Masks the price and total columns when the operator lacks the use right of limit 403, so
		/// cost values are not shown.
		/// </summary>
		internal void DoCostLimit() {
			if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.CanUse)) {
				ReportCommon.ReplaceToMack(Form.MainGrid, new string[] { "price", "total" });
			}
		}
		#region 初始化
		/// <summary>
		/// Sets the form's default limit values first, then builds the page through IniForm.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			Form.limit.Value = OperatorLimit.All;
			Form.limittype.Value = OperatorLimit.Edit;
			IniForm();
			
		}
		/// <summary>
		/// Reads the static flags, then picks the title, the visible buttons and the location
		/// widgets, and finally hooks the grid events; later handlers depend on the flags set here.
		/// </summary>
		internal void IniForm() {
			cPubLib = this.PageParams.GetValue<String>("clib");
			cMode = this.PageParams.GetValue<String>("cmode");
			FCFlag = this.PageParams.GetValue<int>("fcflag");
			// A pdmode of "PY" selects the physical-stock title; any other value, including a
			// missing one, selects the plain stock-batch title.
			Form.Title = Form.PageTitle.Text = this.PageParams.GetValue<String>("pdmode", String.Empty) == "PY" ? "实物库存批次表" : "库存批次表";
			Form.PrintReport.ReportName = Form.Title;
			Form.Selected.IsVisible = (cMode == "R" ? false : true);

			// Outside read mode a double-click selects the row; the unconditional subscription
			// further down also adds DoMainGridRowDoubleClick, so in these modes both handlers run
			// on one double-click.
			if (cMode != "R") {
				Form.MainGrid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
			}
			// Opening-stock mode shows the edit buttons only while the "iniover" system value is
			// "0"; every other library hides them, and "P" also prepares GoodsTemp.
			if (cPubLib == "I") {
				Form.Selected.IsVisible = false;
				SetModifyButton(SysData.GetSysData("iniover").ToString() == "0" ? true : false);
			} else {
				SetModifyButton(false);
				if (cPubLib == "P") {
					InitGoodsTemp();
				}
			}
			Form.Ptype.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams["ptypeid"].ToString(), "pfullname").ToString();
			Form.Ktype.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", this.PageParams["ktypeid"].ToString(), "kfullname").ToString();
			// In version 4, for goods managed by location code, the location label is shown; an
			// empty kwtypeid shows the "all" caption, and the goods and warehouse boxes shrink to
			// make room.
			if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(this.PageParams.GetValue<String>("ptypeid", String.Empty))) {
				Form.Kwtype.IsVisible = true;
				Form.Kwtype.Label = SysData.KwTypeName + "：";
				if (CustomString.Empty(this.PageParams.GetValue<string>("kwtypeid", string.Empty))) {
				 Form.Kwtype.Text = "全部"+ SysData.KwTypeName;
				} else {
				Form.Kwtype.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype", this.PageParams.GetValue<string>("kwtypeid", string.Empty), "kwfullname").ToString();
				}
				Form.Ptype.Width = 130;
				Form.Ktype.Width = 100;

			}

			// sonnum is the warehouse's child count from the cache, taken as 0 when there is no
			// cached record; the stock-location widgets appear only for a warehouse with no
			// children.
			String ktypeid = this.PageParams.GetValue<String>("ktypeid");
			IHashObject sonnumData = XWClientBaseInfoCache.GetRecord("ktype", "sonnum", new String[] { ktypeid });
			int sonnum = sonnumData == null ? 0 : FormatData.GetHashObject(sonnumData, ktypeid, 0);
			// The location box appears when locations are in use and the warehouse uses them or
			// the caller passed IsSLtypeVisible "1"; in every other case the sltypeid grid column
			// is hidden instead.
			if (SysCon.UseStockLocation && (ClientBillUtils.IsSLKtype(ktypeid) || this.PageParams.GetValue<String>("IsSLtypeVisible", "0") == "1") && sonnum == 0)
			{
				Form.Ptype.Width = 100;
				Form.Ktype.Width = Form.SLtype.Width = 80;
				Form.SLtype.IsVisible = true;
				Form.ChangeSL.IsVisible = true;
				Form.SLtype.Text = this.PageParams.GetValue<string>("sltypeid", "") == "" ? "全部货位" : AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", this.PageParams.GetValue<string>("sltypeid", "00000"), "slfullname").ToString();
				// AddBatch needs both a specific location and "P" mode, e.g. an empty sltypeid
				// hides it even in "P".
				Form.AddBatch.IsVisible = this.PageParams.GetValue<string>("sltypeid", "") != "" && cPubLib == "P";
			}
			else {
				Form.MainGrid.FindColumn("sltypeid").IsVisible = false;
			}
			
			
			Form.MainGrid.RowDoubleClick += new EventHandler(DoMainGridRowDoubleClick);
			Form.MainGrid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoGridPopopMenuLoaded);
			Form.MainGrid.BeforeDataBind += new EventHandler(DoBeforeBind);
			DoCostLimit();

		}
		#endregion
		/// <summary>
		/// Re-evaluates AddBatch before each bind, because DoChangeSL can change sltypeid after
		/// IniForm and SetModifyButton set it; when locations are not used for this warehouse it
		/// leaves the button as it was.
		/// </summary>
		internal void DoBeforeBind(object sender, EventArgs e) {
			if (!SysCon.UseStockLocation || !ClientBillUtils.IsSLKtype(this.PageParams.GetValue<String>("ktypeid")))
			{
				return;
			}
			Form.AddBatch.IsVisible = this.PageParams.GetValue<string>("sltypeid", "") != "" && cPubLib == "P";
		}
		/// <summary>
		/// Points the grid and form at layout configuration 496, hides the money columns for
		/// physical counts ("PY"), and shows the detail-code column only in version 2.
		/// </summary>
		internal void DoLoading(object sender, EventArgs e) {
			this.Form.MainGrid.ConfigID = 496;
			this.Form.ConfigID = 496;
			if (this.PageParams.GetValue<String>("pdmode", String.Empty) == "PY") {
				Form.MainGrid.FindColumn("price").IsVisible = false;
				Form.MainGrid.FindColumn("total").IsVisible = false;
			}
			if (SysData.TraDevVersion == 2) {
				Form.MainGrid.FindColumn("pgholinqty").IsVisible = true;
			}
		}
		/// <summary>
		/// Sets the edit buttons together, hides SnGoods by default and then lets each
		/// TraDevVersion decide whether SnGoods may appear and what caption it carries.
		/// </summary>
		private void SetModifyButton(bool visibleFlag) {
			Form.Add.IsVisible = visibleFlag;
			Form.Modify.IsVisible = visibleFlag;
			Form.Delete.IsVisible = visibleFlag;
			Form.SnGoods.IsVisible = false;
			Form.AddBatch.IsVisible = cPubLib == "P";
			if (SysData.TraDevVersion == 3) {
				Form.SnGoods.Text = "序列号";
				//  选择的商品是序列号管理时，添加按钮与查看序列号按钮互斥--=序列号
				if (Convert.ToInt32(AppUtilsClient.GetCostModel(this.PageParams.GetValue<String>("ptypeid"))) == 3) {
					// && binds tighter than ||, so SnGoods hides when Add is visible with the
					// serial caption or when FCFlag is 1, and shows otherwise.
					Form.SnGoods.IsVisible = Form.Add.IsVisible && Form.Add.Text == "序列号" || FCFlag == 1? false : true;
				}
			}
			if (SysData.TraDevVersion == 2) {
				Form.SnGoods.Text = "明细码";
				//  选择的商品是明细码管理时，添加按钮与查看明细码按钮互斥
				if (Convert.ToInt32(AppUtilsClient.GetCostModel(this.PageParams.GetValue<String>("ptypeid"))) == 3) {
					// Version 2 also needs the goods' capgmancode to be "1"; any other code keeps
					// the detail-code button hidden.
					String pgCode = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<String>("ptypeid",String.Empty), "capgmancode").ToString();
					Form.SnGoods.IsVisible = (Form.Add.IsVisible && Form.Add.Text == "明细码" || FCFlag == 1 || pgCode != "1") ? false : true;
				}


			}
			if (SysData.TraDevVersion == 4) {
				Form.SnGoods.Text = SysData.KwTypeName;
				String kwManCode = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<String>("ptypeid", String.Empty), "cakwmancode").ToString();
				// For location-managed goods the button hides when Add already carries the
				// location caption; otherwise it shows in every library except "P".
				if (kwManCode == "1") {
					if (Form.Add.IsVisible && Form.Add.Text == SysData.KwTypeName) {
						Form.SnGoods.IsVisible = false;
					} else {
						Form.SnGoods.IsVisible = cPubLib != "P";
					}

				}
			}
		}

		#region 增删改查
		/// <summary>
		/// In read mode it first opens the serial detail of the selected row, with type "1" for
		/// library "G", "0" for "I" and empty for any other library; it then runs the same guards
		/// as the other edit actions before AddData.
		/// </summary>
		internal void DoAdd(object sender, EventArgs e) {
			if (cMode == "R") {//r模式下增加商品查看序列号
				string snOrPgMode = string.Empty;
				switch (cPubLib) {
					case "G":
						snOrPgMode = "1";//引用
						break;
					case "I":
						snOrPgMode = "0";//初始化
						break;

				}
				IHashObject objData = new HashObject();
				objData["type"] = snOrPgMode;
				objData["goodsorderid"] = this.Form.MainGrid.SelectedRowData.GetValue<int>("goodsorderid");
				objData["ptypeid"] = this.PageParams.GetValue<string>("ptypeid", string.Empty);
				objData["ktypeid"] = this.PageParams.GetValue<string>("ktypeid", string.Empty);
                objData["sltypeid"] = this.PageParams.GetValue<string>("sltypeid", string.Empty);
				objData["sndetailstr"] = string.Empty;
                ReportCommon.Sn_GetSnShowGoodsDetail("K", objData, this.Form.MainGrid);
				
			}			
			
			// Add, delete and modify all check the Add right of limit 403 and stop quietly when it
			// is missing.
			if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.CanUse, (int)OperatorLimit.Add)) {
				return;
			}
			UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能新增！");
			String szRightModifyStr = this.PageParams.GetValue<String>("szrightmodify");
			// Only the first character of szrightmodify is used, and "0" means no modify/delete
			// right; Substring(0, 1) throws on an empty string and a null value fails here too, so
			// the caller must pass at least one character.
			szRightModifyStr = szRightModifyStr.Substring(0, 1);
			UIUtils.CheckError(szRightModifyStr == "0", "您没有“期初库存商品【修改删除】”权限,不能新增！");
			// When the warehouse uses stock locations, an edit needs a specific location, so an
			// empty sltypeid raises the error.
			if (AppUtilsClient.KTypeUseSL(this.PageParams.GetValue<String>("ktypeid", String.Empty)) == true && SysCon.UseStockLocation && this.PageParams.GetValue<String>("sltypeid", String.Empty) == String.Empty) {
				UIUtils.CheckError(true, "请选择具体的货位！");
			}
			AddData('A');
		}
		/// <summary>
		/// Needs a selected grid row, then applies the same right, opening and location checks as
		/// add before AddData('D').
		/// </summary>
		internal void DoDelete(object sender, EventArgs e) {
			if (!AppUtilsClient.CheckGridRow(Form.MainGrid, -1, 0)) {
				return;
			}
			if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.CanUse, (int)OperatorLimit.Add)) {
				return;
			}
			UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能删除！");
			String szRightModifyStr = this.PageParams.GetValue<String>("szrightmodify");
			szRightModifyStr = szRightModifyStr.Substring(0, 1);
			UIUtils.CheckError(szRightModifyStr == "0", "您没有“期初库存商品【修改删除】”权限！");
			if (AppUtilsClient.KTypeUseSL(this.PageParams.GetValue<String>("ktypeid", String.Empty)) == true && SysCon.UseStockLocation && this.PageParams.GetValue<String>("sltypeid", String.Empty) == String.Empty) {
				UIUtils.CheckError(true, "请选择具体的货位！");
			}
			AddData('D');
		}
		/// <summary>
		/// After the opening check only library "I" continues, so modify does nothing in the other
		/// libraries.
		/// </summary>
		internal void DoModify(object sender, EventArgs e) {
			if (!AppUtilsClient.CheckGridRow(Form.MainGrid, -1, 0)) {
				return;
			}
			if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.CanUse, (int)OperatorLimit.Add)) {
				return;
			}
			UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能修改！");
			if (cPubLib != "I") {
				return;
			}
			String szRightModifyStr = this.PageParams.GetValue<String>("szrightmodify");
			szRightModifyStr = szRightModifyStr.Substring(0, 1);
			UIUtils.CheckError(szRightModifyStr == "0", "您没有“期初库存商品【修改删除】”权限！");
			if (AppUtilsClient.KTypeUseSL(this.PageParams.GetValue<String>("ktypeid", String.Empty)) == true && SysCon.UseStockLocation && this.PageParams.GetValue<String>("sltypeid", String.Empty) == String.Empty) {
				UIUtils.CheckError(true, "请选择具体的货位！");
			}
			AddData('M');
		}
		/// <summary>
		/// Goes straight to AddData with no right or location checks; AddData still refuses library
		/// "D" and modes "R" and "S".
		/// </summary>
		internal void DoAddBatch(object sender, EventArgs e) {
			AddData('P');
		}

		/// <summary>
		/// The first switch fills the request fields shared by add, modify and physical add, and
		/// the second switch does the mode-specific work; library "D" and modes "R" and "S" make
		/// the whole method do nothing.
		/// </summary>
		private void AddData(char bigMode) {//M 修改 D 删除 A 新增 P 实物库存
			if (cPubLib == "D" || cMode == "R" || cMode == "S") {
				return;
			}
			IHashObject data = new HashObject();
			IHashObject obj = new HashObject();
			switch (bigMode) {
				case 'A':
				case 'M':
				case 'P':
					obj["clib"] = "I";
					obj["cMode"] = "R";
					// Physical add ('P') targets the live stock table, while add and modify target
					// the opening-stock table.
					obj["dbname"] = bigMode=='P' ? "GoodsStocks" : "IniGoodsStocks";
					obj["ptypeid"] = this.PageParams.GetValue<String>("ptypeid", String.Empty);
					obj["btypeid"] = String.Empty;
					obj["ktypeid"] = this.PageParams.GetValue<String>("ktypeid", String.Empty);
					obj["kwtypeid"] = this.PageParams.GetValue<String>("kwtypeid", String.Empty);
					obj["goodsbatchid"] = this.PageParams.GetValue<String>("goodsbatchid", String.Empty);
					obj["szkwstr"] = this.PageParams.GetValue<String>("szkwstr", String.Empty);
					obj["custom1"] = String.Empty;
					obj["operatorid"] = UserInfo.UserID;
					obj["lmode"] = this.PageParams.GetValue<int>("lmode", 0);
					obj["fcflag"] = FCFlag;
					AppUtilsClient.GetbaseInfoCach("ptype", this.PageParams.GetValue<String>("ptypeid", String.Empty));
					obj["snmancode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<String>("ptypeid", String.Empty), "casnmancode").ToString();
					obj["pgmancode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<String>("ptypeid", String.Empty), "capgmancode").ToString();
					obj["kwmancode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<String>("ptypeid", String.Empty), "cakwmancode").ToString();
					obj["sltypeid"] = this.PageParams.GetValue<string>("sltypeid", String.Empty);
					break;
			}
			switch (bigMode) {
				case 'A':
					// New batches start at zero, and the detail-code fields from
					// LoadListPGDate("A") are copied over them; that hash also brings goodsorderid
					// 0, ptypeid and ktypeid.
					obj["qty"] = 0;
					obj["price"] = 0;
					obj["total"] = 0;
					obj["outfactorydate"] = "";
					obj["jobnumber"] = "";
					obj["goodsorderid"] = 0;
					obj["goodsorder"] = 0;
					LoadListPGDate("A").CopyTo(obj);
					obj["szMode"] = "ADD";
                    
					// The dialog receives obj itself as its PageParams, so its edits land in the
					// same hash; the Ok handler still copies the listed keys back before saving.
					GetPtypeJobPriceAction action = new GetPtypeJobPriceAction();
					action.PageParams = obj;
					action.ExecuteModal();
					action.Form.Ok += delegate(Object sender1, CancelEventArgs e1) {
						obj["qty"] = action.PageParams["qty"];
						obj["price"] = action.PageParams["price"];
						obj["total"] = action.PageParams["total"];
						obj["outfactorydate"] = action.PageParams["outfactorydate"];
						obj["usefulenddate"] = action.PageParams["usefulenddate"];
						obj["jobnumber"] = action.PageParams["jobnumber"];
						obj["szMode"] = action.PageParams["szMode"];
						// The serial list is also kept on this page's parameters, where the modify
						// path later reads it for the duplicate check.
						this.PageParams["sndetails"] = action.PageParams.GetValue<IList>("sndetails", null);
						obj["sndetails"] = action.PageParams.GetValue<IList>("sndetails", null);
						
						//明细处理
						obj["mxm"] = action.PageParams["mxm"];
						obj["dholqty"] = action.PageParams["dholqty"];
						obj["dholinqty"] = action.PageParams["dholinqty"];
						obj["pgmancode"] = action.PageParams["pgmancode"];
						obj["kwmancode"] = action.PageParams["kwmancode"];
						obj["szkwstr"] = action.PageParams["szkwstr"];
						obj["sltypeid"] = action.PageParams["sltypeid"];
						obj["isbacthchange"] = false;
						
						CheckAndSave(obj);

					};
					break;

				case 'M':
					// A selected row with every key field empty counts as no row, so modify stops
					// there.
					if (RowIsEmpty() == true) {
						return;
					}
					data = this.Form.MainGrid.SelectedRowData;
					obj["qty"] = data["qty"];
					obj["price"] = data["price"];
					obj["total"] = data["total"];
					// Dates are sent to the dialog as yyyy-MM-dd strings, and an empty value stays
					// an empty string, e.g. a stored production date becomes "2020-05-01" in that
					// form.
					if (data.GetValue<String>("outfactorydate") != "") {
						obj["outfactorydate"] = data.GetValue<DateTime>("outfactorydate").ToString("yyyy-MM-dd");

					} else {
						obj["outfactorydate"] = "";
					}
					if (data.GetValue<String>("usefulenddate") != "") {
						obj["usefulenddate"] = data.GetValue<DateTime>("usefulenddate").ToString("yyyy-MM-dd");

					} else {
						obj["usefulenddate"] = "";
					}
					obj["jobnumber"] = data["jobnumber"];
					obj["goodsorderid"] = data["goodsorderid"];
					obj["goodsbatchid"] = data.GetValue<String>("goodsbatchid", String.Empty);
					obj["goodsorder"] = data["goodsorder"];
					obj["szkwstr"] = data["szkwstr"];
					obj["szMode"] = "MOD";
					// Builds the query for the serials already stored on this batch; the "view"
					// value "M" marks the call as coming from the modify button.
					IHashObject objSn = new HashObject();
					objSn["goodsorderid"] = obj["goodsorderid"];
					objSn["ptypeid"] = obj["ptypeid"];
					objSn["ktypeid"] = obj["ktypeid"];
					objSn["kwtypeid"] = obj["kwtypeid"];
					objSn["szkwstr"] = obj["szkwstr"];
					objSn["type"] = "0";
					objSn["snno"] = string.Empty;
					objSn["flag"] = string.Empty;
					objSn["view"] = "M";//表示从存盘窗口点修改按钮调用Sn_GetSnStock方法
					IList snValueList = ReportCommon.GetSnStock(objSn);
					obj["sndetails"] = snValueList;
					//引入明细码
					LoadListPGDate("M").CopyTo(obj);//pgmancode管理方式 dholqty数量
					GetPtypeJobPriceAction action1 = new GetPtypeJobPriceAction();
					// Unlike add, modify copies obj into the dialog's own parameters, so the Ok
					// handler must read every changed value back from action1.PageParams.
					obj.CopyTo(action1.PageParams);

					action1.ExecuteModal();
					action1.Form.Ok += delegate(Object sender1, CancelEventArgs e1) {
						obj["qty"] = action1.PageParams["qty"];
						obj["price"] = action1.PageParams["price"];
						obj["total"] = action1.PageParams["total"];
						obj["jobnumber"] = action1.PageParams["jobnumber"];
						obj["szMode"] = action1.PageParams["szMode"];
						if (action1.PageParams.GetValue<String>("outfactorydate") != "") {
                            obj["outfactorydate"] = action1.PageParams.GetValue<DateTime>("outfactorydate").ToString("yyyy-MM-dd");

						} else {
							obj["outfactorydate"] = "";
						}
						if (action1.PageParams.GetValue<String>("usefulenddate") != "") {
                            obj["usefulenddate"] = action1.PageParams.GetValue<DateTime>("usefulenddate").ToString("yyyy-MM-dd");

						} else {
							obj["usefulenddate"] = "";
						}
						// Records whether another grid row already has the same price, dates and
						// job number, and sends that flag on to the server with the batch.
						obj["HadDeplicateRecord"] = HadDeplicateRecord(obj);
						
						//序列号 判断序列号是否重复 
						this.PageParams["sndetails"] = action1.PageParams.GetValue<IList>("sndetails", null);
						obj["sndetails"] = action1.PageParams.GetValue<IList>("sndetails", null);
						// Checks the edited serial list against the stored serials of this goods
						// and warehouse, excluding nothing on the client side, and raises the
						// duplicate error when the server finds any.
						UIUtils.CheckError(ValiDataSn(PageParams.GetValue<IList>("sndetails", null), obj.GetValue<String>("ptypeid"), obj.GetValue<String>("ktypeid"), obj.GetValue<Int32>("goodsorderid")), "存在重复的序列号，修改失败！");
						obj["mxm"] = action1.PageParams["mxm"];
						obj["dholqty"] = action1.PageParams["dholqty"];
						obj["dholinqty"] = action1.PageParams["dholinqty"];
						obj["pgmancode"] = action1.PageParams["pgmancode"];
						
						obj["szkwstr"] = action1.PageParams["szkwstr"];
						obj["sltypeid"] = action1.PageParams["sltypeid"];
						obj["isbacthchange"] = action1.PageParams["isbacthchange"];
						CheckAndSave(obj);
					};
					break;
				case 'D':
					if (RowIsEmpty() == true) {
						return;
					}
					// Guards against a grid with no selection, where SelectedRowIndex is negative.
					if (this.Form.MainGrid.SelectedRowIndex < 0) {//选择数据源为空时的按钮错误问题
						return;
					}
					data = this.Form.MainGrid.SelectedRowData;
					String h = "您确定要删除该记录吗?";
					// Nothing is sent until the user confirms; a row without goodsorderid is
					// skipped, and the id travels as an integer in custom1 with cmode "W".
					GraspMessageBox.ConfirmOk(h, () => {
						String a = data.GetValue<String>("goodsorderid");
						if (String.IsNullOrEmpty(a)) {
							return;
						}
						obj["cmode"] = "W";
						obj["dbname"] = "IniGoodsStocks";
						obj["ptypeid"] = this.PageParams.GetValue<String>("ptypeid", String.Empty);
						obj["btypeid"] = String.Empty;
						obj["ktypeid"] = this.PageParams.GetValue<String>("ktypeid", String.Empty);
						obj["sltypeid"] = this.PageParams.GetValue<String>("ktypeid", String.Empty);
						obj["kwtypeid"] = this.PageParams.GetValue<String>("kwtypeid", String.Empty);
						obj["custom1"] = Convert.ToInt32(a);
						obj["operatorid"] = UserInfo.UserID;
						obj["sltypeid"] = this.PageParams.GetValue<string>("sltypeid", String.Empty);
						Service.DeleteInitGoodsStocks(obj, delegate(int result) {
							// A negative result from the server is reported as a database error.
							UIUtils.CheckError(result < 0, "数据库操作错误");
							//记录当前选中行下标
							int rowIndex = Form.MainGrid.SelectedRowIndex;
							int rowCount = Form.MainGrid.RowCount; ;
							IList col=Form.MainGrid.DataSource;
							if (col.Count > 0) {
								col.RemoveAt(rowIndex);						
							}
							Form.MainGrid.DataSource = col;
							//选择当前行下标为删除行下标
							Form.MainGrid.Pager.RefreshPage(() => {
								if (Form.MainGrid.DataSource.Count > 0) {
									// Example with 5 rows: deleting index 4 (the last) selects the
									// new last row, index 3; deleting index 2 selects index 2, the
									// row that moved up; when the last remaining row is deleted
									// nothing is selected.
									Form.MainGrid.SelectedRowIndex = rowIndex == rowCount - 1 && rowIndex != 0 ? Form.MainGrid.RowCount - 1 : rowIndex;
								}
							});
						});

					});
					break;
				case 'P':
					obj["stockqty"] = 0;
					obj["qty"] = 0;
					obj["price"] = 0;
					obj["total"] = 0;
					obj["outfactorydate"] = "";
					obj["jobnumber"] = "";
					obj["goodsorderid"] = 0;
					obj["goodsorder"] = 0;
					obj["goodsid"] = 0;
					obj["goodsbatchid"] = string.Empty;
					obj["kwtypeid"] = this.PageParams.GetValue<String>("kwtypeid", String.Empty);
					// "ADD1" tells CheckAndSave to skip the server save and only fill GoodsTemp
					// and close the form.
					obj["szMode"] = "ADD1";
					obj["dholqty"] = 0;
					obj["dholInqty"] = 0;
					obj["pdmode"] = this.PageParams.GetValue<String>("pdmode", String.Empty);
					GetPtypeJobPriceAction action2 = new GetPtypeJobPriceAction();
					action2.PageParams = obj;
					action2.ExecuteModal();
                    action2.Form.Ok += delegate(Object sender1, CancelEventArgs e1) {
					    obj["qty"] = action2.PageParams["qty"];
					    obj["price"] = action2.PageParams["price"];
					    obj["total"] = action2.PageParams["total"];
					    obj["outfactorydate"] = action2.PageParams["outfactorydate"];
					    obj["usefulenddate"] = action2.PageParams["usefulenddate"];
					    obj["jobnumber"] = action2.PageParams["jobnumber"];
					    obj["szMode"] = action2.PageParams["szMode"];
						this.PageParams["sndetails"] = action2.PageParams.GetValue<IList>("sndetails", null);
						obj["sndetails"] = action2.PageParams.GetValue<IList>("sndetails", null);
                        obj["mxm"] = action2.PageParams.GetValue<String>("mxm",String.Empty);
                        obj["dholqty"] = action2.PageParams["dholqty"];//数量
                        obj["dholinqty"] = action2.PageParams["dholinqty"];
					    obj["goodsbatchid"] = action2.PageParams.GetValue<String>("goodsbatchid", String.Empty);
                        obj["sltypeid"] = action2.PageParams["sltypeid"];
					    CheckAndSave(obj);
                    };
					break;
			}
		}
		/// <summary>
		/// The server first validates the job number, and a false result ends the call with no
		/// save; physical adds stop after filling GoodsTemp, and every other mode builds a separate
		/// request for ModInitGoodsStocks.
		/// </summary>
		private void CheckAndSave(IHashObject obj) {
			Service.CheckPtypeJobNumber(obj, delegate(bool result) {
				if (!result) {
					return;
				}
				if (obj.GetValue<String>("szMode", string.Empty) == "ADD1") {//点击确定 关闭窗口 以及复制到批次中
					SetGoodsTemp(obj);
					Form.DoOk();
					return;
				}
				// The dialog's field names are mapped to the server's: jobnumber becomes blockno,
				// outfactorydate becomes prodate and lmode becomes costmode, while document fields
				// such as vchtype, vchcode and orderid are sent as zero.
				IHashObject objParam = new HashObject();//为了保证原obj可以覆盖数据
				objParam["ptypeid"] = obj["ptypeid"];
				objParam["ktypeid"] = obj["ktypeid"];
				objParam["btypeid"] = String.Empty;
				objParam["etypeid"] = String.Empty;
				objParam["kwtypeid"] = obj["kwtypeid"];
				objParam["qty"] = obj["qty"];
				objParam["price"] = obj["price"];
				objParam["total"] = obj["total"];//不转换保证录入是多少就是多少
				objParam["blockno"] = obj["jobnumber"];
				objParam["prodate"] = obj["outfactorydate"];
				objParam["usefulenddate"] = obj["usefulenddate"];
				objParam["vchtype"] = 0;
				objParam["vchcode"] = 0;
				objParam["olddlyorder"] = 0;
				objParam["billdate"] = String.Empty;
				objParam["costmode"] = obj["lmode"];
				objParam["atypeid"] = "0000100001";
				objParam["period"] = "00";
				objParam["goodsno"] = 0;
				// dcosttotal is filled from the total.
				objParam["dcosttotal"] = obj["total"];
				objParam["orderid"] = 0;
				objParam["ucode"] = 0;
				objParam["urate"] = 1;
				objParam["vchcode"] = 0;
				objParam["billdate"] = string.Empty;
				objParam["inputzero"] = 0;
				objParam["goodsorderid"] = obj["goodsorderid"];
				objParam["goodsorder"] = obj["goodsorder"];
				objParam["szMode"] = obj["szMode"];
				objParam["sndetails"] = obj["sndetails"];
                //进行明细码的合并
                decimal m_dholqty = obj.GetValue<Decimal>("dholqty",0);
                decimal m_dholinqty = obj.GetValue<Decimal>("dholinqty",0);
                objParam["mxm"] = ReportCommon.MergePgCode(obj.GetValue<String>("mxm"),ref m_dholqty,ref m_dholinqty, obj.GetValue<String>("ptypeid"));
                objParam["dholqty"] = m_dholqty;
                objParam["dholinqty"] = m_dholinqty;
				objParam["pgmancode"] = obj["pgmancode"];
				objParam["kwmancode"] = obj["kwmancode"];
                objParam["goodsbatchid"] = obj["goodsbatchid"];
				objParam["szkwstr"] = obj["szkwstr"];
				objParam["sltypeid"] = obj["sltypeid"];
				objParam["isbacthchange"] = obj["isbacthchange"];
				Service.ModInitGoodsStocks(objParam, delegate(IHashObject objResult) {
					// A snerror below -100 opens the serial error list for that code and skips the
					// grid update.
					if (objResult.GetValue<int>("snerror") < -100) {
						ShowErrorAction action = new ShowErrorAction();
						action.PageParams["tmpId"] = objResult.GetValue<int>("snerror");
						action.PageParams["errorNum"] = 100;
						action.ExecuteModal();
						return;
					}
					//记录并设置当前选中行下标
					int rowIndex = Form.MainGrid.SelectedRowIndex;

					IHashObject data = new HashObject();
					data["ptypeid"] = objParam.GetValue<String>("ptypeid");
					data["qty"] = objParam.GetValue<String>("qty");
					data["price"] = objParam.GetValue<String>("price");
					data["total"] = objParam.GetValue<String>("total");
					data["outfactorydate"] = objParam.GetValue<String>("prodate");
					data["usefulenddate"] = objParam.GetValue<String>("usefulenddate");
					data["jobnumber"] = objParam.GetValue<String>("blockno");
					// The new or updated batch ids come from the server result, not from the
					// request.
					data["goodsorderid"] = objResult.GetValue<String>("GoodsOrderID");
					data["goodsorder"] = objResult.GetValue<String>("GoodsOrder");
					data["pgholinqty"] = objParam.GetValue<decimal>("dholinqty");
					data["szkwstr"] = objParam.GetValue<String>("szkwstr");
					String szMode = objParam.GetValue<String>("szMode");
					// A new batch reloads the page and reselects the previous index, or row 0 when
					// nothing was selected; a modified batch is patched in place in its row.
					if (szMode == "ADD") {
						Form.MainGrid.Pager.RefreshPage(() => {
							if (szMode == "ADD") {
								ReportCommon.SelectOldIndex(Form.MainGrid, rowIndex == -1 ? 0 : rowIndex);
							}
						});
					} else if (szMode == "MOD") {
						Form.MainGrid.ModifyRowData(rowIndex, data, true);
					}
				});
			});
		}
		/// <summary>
		/// Fills the handed-back batch from the dialog data plus the goods' cached names and
		/// management codes; GoodsTemp must already exist, which InitGoodsTemp ensures for library
		/// "P".
		/// </summary>
		private void SetGoodsTemp(IHashObject data) {
			String ptypeid = this.PageParams.GetValue<String>("ptypeid", String.Empty);
			IHashObject objBaseInfoCache = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
			GoodsTemp["ptypeid"] = ptypeid;
			GoodsTemp["pusercode"] = objBaseInfoCache.GetValue("pusercode", String.Empty);
			GoodsTemp["pfullname"] = objBaseInfoCache.GetValue("pfullname", String.Empty);
			GoodsTemp["pgmancode"] = objBaseInfoCache.GetValue("capgmancode", String.Empty);
			GoodsTemp["snmancode"] = objBaseInfoCache.GetValue("casnmancode", String.Empty);
			GoodsTemp["kwmancode"] = objBaseInfoCache.GetValue("cakwmancode", String.Empty);
			// An empty location in the dialog data falls back to the page's sltypeid.
			string sltypeid = CustomString.Empty(data.GetValue<String>("sltypeid", String.Empty)) ? this.PageParams.GetValue<String>("sltypeid", String.Empty) : data.GetValue<String>("sltypeid", String.Empty);
			GoodsTemp["sltypeid"] = sltypeid;
			GoodsTemp["kwtypeid"] = data["kwtypeid"];
			GoodsTemp["outfactorydate"] = data["outfactorydate"];
			GoodsTemp["usefulenddate"] = data["usefulenddate"];
			GoodsTemp["jobnumber"] = data["jobnumber"];
			GoodsTemp["goodsid"] = data["goodsid"];
			GoodsTemp["goodsorder"] = data["goodsorder"];
			GoodsTemp["goodsorderid"] = data["goodsorderid"];
			GoodsTemp["goodsbatchid"] = data["goodsbatchid"];
			GoodsTemp["stockqty"] = data.GetValue<Decimal>("stockqty", 0);
			GoodsTemp["qty"] = data.GetValue<Decimal>("qty", 0);
			GoodsTemp["price"] = 0;
			GoodsTemp["total"] = 0;
			// Cost price is total divided by quantity before FormatPrice, e.g. total 30 over qty 4
			// gives 7.5; a zero quantity gives 0 and avoids division by zero, and price and total
			// themselves are reset to 0.
			GoodsTemp["costprice"] = data.GetValue<Decimal>("qty", 0) == 0 ? 0 : FormatData.FormatPrice(data.GetValue<Decimal>("total", 0) / data.GetValue<Decimal>("qty", 0));
			GoodsTemp["costmode"] = this.PageParams.GetValue<int>("lmode", 0); ;
			GoodsTemp["sndetails"] = data.GetValue<IList>("sndetails", null);
			GoodsTemp["pgdetailstr"] = data.GetValue<String>("mxm", String.Empty);
			GoodsTemp["pgholqty"] = data.GetValue<Decimal>("dholqty", 0);
			GoodsTemp["pgholinqty"] = data.GetValue<Decimal>("dholinqty", 0);
			GoodsTemp["szmode"] = "NEW";
		}
		/// <summary>
		/// Compares every grid row except the selected one and returns true at the first row whose
		/// price, production date, job number and expiry date all equal obj's values; the dates are
		/// compared as strings.
		/// </summary>
		private bool HadDeplicateRecord(IHashObject obj) {
			bool result = false;
			int index = Form.MainGrid.SelectedRowIndex;
			for (int i = 0; i < Form.MainGrid.RowCount; i++) {
				if (i != index) {
					IHashObject tempData = Form.MainGrid.GetRowData(i);
					if (tempData.GetValue<Decimal>("price") == obj.GetValue<Decimal>("price") &&
						tempData.GetValue<String>("outfactorydate") == obj.GetValue<String>("outfactorydate") &&
						tempData.GetValue<String>("jobnumber") == obj.GetValue<String>("jobnumber") &&
						tempData.GetValue<String>("usefulenddate") == obj.GetValue<String>("usefulenddate")
						) {
						result = true;
						break;
					}
				}
			}
			return result;

		}
		/// <summary>
		/// 检查是否存在重复的序列号
		/// </summary>
		/// <param name="list"></param>
		/// <param name="ptypeid"></param>
		/// <param name="ktypeid"></param>
		/// <param name="goodsorderid"></param>
		/// <returns></returns>
		private bool ValiDataSn(IList list, String ptypeid, String ktypeid, int goodsorderid) {
			// Once the books are opened (IniOver 1) the live serial table is checked, otherwise
			// the opening-serial table.
			string szTableName = SysData.IniOver == 1 ? "Sn_GoodsSerial" : "Sn_IniSerial";
			string szSnStr = string.Empty;
			//序列号str
			for (int i = 0; i < list.Count; i++) {
				string snno = ((IHashObject)list[i]).GetValue<String>("snno");
				szSnStr += "'" + (snno == null ? snno : snno.Replace("'", "''")) + "'" + ",";
			}
			// An empty list returns false without a server call.
			if (szSnStr == string.Empty) {
				return false;
			}
			if (szSnStr.Substring(szSnStr.Length - 1) == ",") {
				// This drops the first character and the trailing comma: 'A','B', becomes A','B'
				// (the form that CheckGoodsBatchPhysical and GoodsStockCheck send too).
				szSnStr = szSnStr.Substring(1, szSnStr.Length - 2);
			}
			// Any positive count from the server counts as a duplicate.
			return Service.CheckSnExist(szTableName, ptypeid, ktypeid, szSnStr, goodsorderid) > 0;
		}
		/// <summary>
		/// True only when all six key fields of the selected row are empty, which marks a
		/// placeholder row rather than a stored batch.
		/// </summary>
		private bool RowIsEmpty() {
			IHashObject data = this.Form.MainGrid.SelectedRowData;
			String qty = data.GetValue<String>("qty", String.Empty);
			String price = data.GetValue<String>("price", String.Empty);
			String total = data.GetValue<String>("total", String.Empty);
			String outfactorydate = data.GetValue<String>("outfactorydate", String.Empty);
			String jobnumber = data.GetValue<String>("jobnumber", String.Empty);
			String goodsorderid = data.GetValue<String>("goodsorderid", String.Empty);
			bool result = String.IsNullOrEmpty(qty) && String.IsNullOrEmpty(price) && String.IsNullOrEmpty(total) && String.IsNullOrEmpty(outfactorydate) && String.IsNullOrEmpty(jobnumber) && String.IsNullOrEmpty(goodsorderid);
			return result;
		}

		
		#endregion
		#region 页面功能按钮

		/// <summary>
		/// Needs a selected row and rejects category goods whose cached sonnum is above 0, then
		/// opens the viewer for the current version: detail codes in 2, serials in 3 and locations
		/// in 4.
		/// </summary>
		internal void DoSnGoods(object sender, EventArgs e) {
			
			
			if (!AppUtilsClient.CheckGridRow(Form.MainGrid, -1, 0)) {
				return;
			}                         
            UIUtils.CheckError((Int32)AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<String>("ptypeid", String.Empty), "sonnum") > 0, "类商品不能查看序列号！");
			if (SysData.TraDevVersion == 2) {
				LoadPgDetail();
			}
			if (SysData.TraDevVersion == 3) {
				IHashObject objData = new HashObject();
                // The live serial type "1" applies only after opening and outside library "I";
                // physical counts ("PY") use viewer mode "D2", every other case uses "K".
                objData["type"] = SysData.IniOver == 1 && cPubLib != "I" ? "1" : "0";
				objData["goodsorderid"] = this.Form.MainGrid.SelectedRowData.GetValue<int>("goodsorderid");
				objData["ptypeid"] = this.PageParams.GetValue<string>("ptypeid", string.Empty);
				objData["ktypeid"] = this.PageParams.GetValue<string>("ktypeid", string.Empty);
                objData["sltypeid"] = this.PageParams.GetValue<string>("sltypeid", string.Empty);
				objData["sndetailstr"] = string.Empty;
                objData["entermode"] = "InitSL";
                String defineCmode = this.PageParams.GetValue<String>("pdmode", String.Empty) == "PY" ? "D2" : "K";
				ReportCommon.Sn_GetSnShowGoodsDetail(defineCmode, objData, this.Form.MainGrid);
			}
			if (SysData.TraDevVersion == 4) {
				String cmode = string.Empty;
                // The location viewer mode is "S" once the books are opened and "IS" before.
                if (SysData.IniOver == 1) {
                    cmode = "S";
                } else {
                    cmode = "IS";
                }
                IHashObject objData = new HashObject();
                objData["type"] = "0";
                objData["goodsorderid"] = this.Form.MainGrid.SelectedRowData.GetValue<int>("goodsorderid");
                objData["ptypeid"] = this.PageParams.GetValue<string>("ptypeid", string.Empty);
                objData["ktypeid"] = this.PageParams.GetValue<string>("ktypeid", string.Empty);
                objData["cmode"] = cmode;//未开帐，已开账
                objData["kwstr"] = string.Empty;
                objData["writeState"] = "R";
                ReportCommon.Sn_GetKwShowGoodsDetail(cmode, objData, this.Form.MainGrid);
			}
		}
        /// <summary>
        /// Shows the selected batch's detail codes read-only ("V"); when the stored data has no
        /// code string and a zero whole-unit count, it first generates codes from the row's price,
        /// job number and dates through MxmGenerate.
        /// </summary>
        private void LoadPgDetail() {
            IHashObject objData = new HashObject();
            IHashObject ds= LoadListPGDate("R");
            String ptypeid=this.PageParams.GetValue<String>("ptypeid", String.Empty);
            String ktypeid=this.PageParams.GetValue<String>("ktypeid", String.Empty);
            decimal price =this.Form.MainGrid.SelectedRowData.GetValue<decimal>("price", 0);
            String jobnumber = this.Form.MainGrid.SelectedRowData.GetValue<String>("jobnumber", String.Empty);
            String prodate=this.Form.MainGrid.SelectedRowData.GetValue<String>("prodate", String.Empty);
            String usefulenddate = this.Form.MainGrid.SelectedRowData.GetValue<String>("usefulenddate", String.Empty);
            Decimal holqty = 0;
            Decimal holinqty = 0;
            Decimal unitRate = 0;

            objData["ptypeid"] = this.PageParams.GetValue<String>("ptypeid", String.Empty);
            String mxm = ds.GetValue<String>("mxm", string.Empty);
            if (mxm == string.Empty && ds.GetValue<Decimal>("dholqty") == 0) {
                ReportCommon.MxmGenerate(ref mxm, ptypeid, ktypeid, price, jobnumber, prodate,usefulenddate, 0, ref holqty, ref holinqty, ref unitRate);
                objData["holqty"] = holqty;
                ds["dholqty"] = holqty;
                ds["mxm"] = mxm;
            } else {//table中已经存在明细
                objData["holqty"] = ds.GetValue<Decimal>("dholqty");
            }
            objData["view"] = "V";
            objData["pgdetailstr"] = ds.GetValue<String>("mxm");
            objData["pgmancode"] = ds.GetValue<int>("pgmancode");
            objData["dholqty"] = this.Form.MainGrid.SelectedRowData.GetValue<Decimal>("qty", 0);
            objData["holinqty"] = ds.GetValue<Decimal>("dholinqty");
            MxmInputAction action = new MxmInputAction();
            objData.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

		/// <summary>
		/// Sums the detail rows of the selected batch into a code string (mxm), a whole-unit count
		/// (dholqty) and a total count (dholinqty); cMode "A" forces goodsorderid 0 so a new batch
		/// reads no existing details.
		/// </summary>
		protected IHashObject LoadListPGDate(String cMode) {
			String pgDetailArrMXM = "";
			IHashObject pgDetailMxm = new HashObject();//明细数据
			int pgmancode = 0; //明细类型
			int mode = 0;
			decimal uPgDetailQty = 0;
			decimal pgDetailQty = 0;
			decimal totalPgDetailQty = 0;//已经组过明细的片数或者瓶数
			decimal mDholinqty = 0;
			decimal holUnitrate = 0;//半箱数字
            IHashObject index = this.Form.MainGrid.SelectedRowData;
            if (index != null && index.Count > 0)
            {
                mode = index.GetValue<Int32>("goodsorderid", 0);
            }
			if (cMode == "A") {
				mode = 0;
			}
            pgmancode = (int)AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<String>("ptypeid", String.Empty), "capgmancode");
            holUnitrate = Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<String>("ptypeid", String.Empty), "pgholunitrate"));
			String tableName = "";
			
            // Libraries "G" and "P" read live tables once the books are opened; every other case
            // reads opening tables, and pgmancode 1 picks the detail-code variant of each.
            if ((cPubLib == "G" || cPubLib == "P") && SysData.GetSysData("iniover").ToString() == "1") {
				if (pgmancode == 1) {
					tableName = "pggoodsstocks";
				} else {
                    tableName = "goodsstocks";
                }
            } else {
				if (pgmancode == 1) {
					tableName = "inipggoodsstocks";

				} else {
					tableName = "inigoodsstocks";
				}
			}
            
			IList list = Service.GetPgDetailData(PageParams.GetValue<String>("ptypeid"), PageParams.GetValue<String>("ktypeid"), mode, pgmancode, tableName);
			if (list != null && list.Count > 0) {
				// Management code 2 keeps no code string and takes the total only from the first
				// row's pgholinqty.
				if (pgmancode == 2) {
					totalPgDetailQty = 0;
					pgDetailArrMXM = "";
					mDholinqty = FormatData.FormatQty(((IHashObject)list[0]).GetValue<Decimal>("pgholinqty", 0));
				} else {
					foreach (IHashObject item in list) {
						if (cMode != "A") {
                            pgDetailQty = item.GetValue<Decimal>("pgdetail", 0);
							uPgDetailQty = FormatData.FormatQty(item.GetValue<Decimal>("pgqty", 0));
                            // A row whose pgdetail equals pgholunitrate adds to the whole-unit
                            // count, and other rows are appended to the code string; e.g. unit
                            // rate 6 with rows (6, 2) and (4, 3) gives dholqty 2 and dholinqty 5,
                            // and the second row is passed as 4 and 12 outside "A".
                            if (holUnitrate == pgDetailQty) {
								totalPgDetailQty += uPgDetailQty;
							} else {
								ClientBillUtils.detailDisplay(ref pgDetailArrMXM, pgDetailQty, pgDetailQty * uPgDetailQty, 0);
							}
							mDholinqty += uPgDetailQty;
						} else {
							pgDetailQty = item.GetValue<Decimal>("pgdetail", 0);
                            uPgDetailQty = FormatData.FormatQty(item.GetValue<Decimal>("pgqty", 0));
                            if (holUnitrate == pgDetailQty) {
								totalPgDetailQty += uPgDetailQty;
							} else {
								// In add mode the row's pgqty is passed to detailDisplay as it is,
								// rather than multiplied by pgdetail.
								ClientBillUtils.detailDisplay(ref pgDetailArrMXM, pgDetailQty, uPgDetailQty, 0);
							}
							mDholinqty += uPgDetailQty;
						}

					}
				}
			}
            pgDetailMxm.Add("ptypeid", this.PageParams.GetValue<String>("ptypeid"));
			pgDetailMxm.Add("mxm", pgDetailArrMXM);
			pgDetailMxm.Add("pgmancode", pgmancode);
			pgDetailMxm.Add("dholqty", totalPgDetailQty);
            pgDetailMxm.Add("dholinqty", mDholinqty);
			pgDetailMxm.Add("ktypeid", this.PageParams.GetValue<String>("ktypeid"));
            pgDetailMxm.Add("goodsorderid", mode);
			return pgDetailMxm;
		}
         
		/// <summary>
		/// Double-click picks the row in every library except opening stock, where it is left to
		/// the modify handler.
		/// </summary>
		internal void DoRowDoubleClick(object sender, EventArgs e) {
			if (cPubLib != "I") {
				ChooseData(true);
			}
		}
		internal void DoSelect(object sender, EventArgs e) {
			ChooseData(true);
		}
		/// <summary>
		/// false closes the form without Ok; true in "P" copies the selected row into GoodsTemp,
		/// with stockqty set from qty, before Ok, and an empty selection returns without closing.
		/// </summary>
		private void ChooseData(bool okFlag) {
			if (okFlag) {
				if (cPubLib == "P") {
					IHashObject data = this.Form.MainGrid.SelectedRowData;
					if (data == null || data.Count == 0) {
						return;
					}
					data["stockqty"] = data.GetValue<Decimal>("qty", 0);
					data.CopyTo(GoodsTemp);
				}
				Form.DoOk();
			} else {
				Form.Close();
			}

		}
		#endregion
		#region 页面其他函数
		
		/// <summary>
		/// Opens modify on double-click only while the Modify button is visible, which
		/// SetModifyButton allows only in library "I" before opening.
		/// </summary>
		internal void DoMainGridRowDoubleClick(object sender, EventArgs e) {
			IHashObject data = this.Form.MainGrid.SelectedRowData;
			if (data == null) {
				return;
			}
			if (Form.Modify.IsVisible) {
				DoModify(sender, e);
			}

		}




		/// <summary>
		/// Removes the first menu item whose trimmed caption matches each of two captions; the
		/// break after each removal is needed because changing popup.Items while a foreach walks it
		/// would break the enumeration, so a second loop handles the second caption.
		/// </summary>
		internal void DoGridPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e) {
			PopupMenu popup = e.PopupMenu;
			MenuItem localItem;
			foreach (Object obj in popup.Items) {
				localItem = (MenuItem)obj;
				if (localItem.Text.Trim() == "定位") {
					popup.Items.Remove(localItem);
					break;
				}
			}
			foreach (Object obj in popup.Items) {
				localItem = (MenuItem)obj;
				if (localItem.Text.Trim() == "过滤") {
					popup.Items.Remove(localItem);
					break;
				}
			}
		}

		//确定 关闭添加页面
		internal void DoConfirmClick(object sender, EventArgs e) {
			// In opening-stock mode the totals of all batches are fetched and returned through
			// allQty and allTotal, e.g. batches of 2 at 10 and 3 at 15 give 5 and 25; every other
			// library closes without Ok.
			if (cPubLib == "I") {
				IHashObject objParam = new HashObject();
				this.PageParams.CopyTo(objParam);
				IList dsIniGoodsStocks = Service.GetAllGoodsBatchKuCunData(objParam);
				Decimal allQty = 0;//总数量
				Decimal allTotal = 0;//总金额
				foreach (IHashObject tempData in dsIniGoodsStocks) {
					allQty += FormatData.FormatQty(tempData.GetValue<Decimal>("qty", 0));
					allTotal += FormatData.FormatTotal(tempData.GetValue<Decimal>("total", 0));
				}
				this.PageParams["allQty"] = allQty;
				this.PageParams["allTotal"] = allTotal;
				Form.DoOk();
			} else {
				Form.Close();
			}
			
		}
		/// <summary>
		/// Returns -1 when the shortcut does not apply, 0 when there is no batch or the single
		/// record is empty, 1 when exactly one batch was copied into GoodsTemp, and -1 again for
		/// two or more batches; it reads clib from PageParams, not from the static flag, so it does
		/// not depend on IniForm.
		/// </summary>
		public int GetShowBatchFlag() {
			int result = -1;
			//只有选择是批号且管理存货货位时才直接进入
			if (SysData.TraDevVersion != 4 || PageParams.GetValue<String>("clib") != "P" || PageParams.GetValue<int>("kwmancode", 0) != 1 || PageParams.GetValue<Boolean>("doubleclick", false)) {
				return result;
			}
			//根据ptypeid和ktypeid读取goodsstocks数组
			InitGoodsTemp();
			IList obj = Service.GetCheckGoodsBatch(PageParams);
			if (obj.Count == 0) {
				result = 0;
			} else if (obj.Count == 1) {
				IHashObject objData = obj[0] as HashObject;
				if (objData == null || objData.Count == 0)
				{
					return 0;
				}
				objData["stockqty"] = objData.GetValue<Decimal>("qty", 0);
				objData.CopyTo(GoodsTemp);
				result = 1;
			}
			return result;
		}
		/// <summary>
		/// Creates GoodsTemp once and then resets only the listed keys, so keys written by an
		/// earlier SetGoodsTemp or ChooseData survive the reset.
		/// </summary>
		private void InitGoodsTemp() {
			if (GoodsTemp == null) {
				GoodsTemp = new HashObject();
			}
			GoodsTemp["ptypeid"] = this.PageParams.GetValue<String>("ptypeid", String.Empty);
			GoodsTemp["kwtypeid"] = this.PageParams.GetValue<String>("kwtypeid", String.Empty);
			GoodsTemp["outfactorydate"] = "";
			GoodsTemp["usefulenddate"] = "";
			GoodsTemp["jobnumber"] = "";
			GoodsTemp["goodsid"] = 0;
			GoodsTemp["goodsorder"] = 0;
			GoodsTemp["goodsorderid"] = 0;
			GoodsTemp["costprice"] = 0;
			GoodsTemp["qty"] = 0;
			GoodsTemp["costmode"] = this.PageParams.GetValue<int>("lmode", 0);

		}
		#endregion

		private bool DeleteData(IHashObject obj) {
			return true;
		}
		
		/// <summary>
		/// Opens a location picker limited to the current warehouse and goods; cloning the
		/// registered ktype selector mode keeps the unit changes from affecting other users of that
		/// selector.
		/// </summary>
		internal void DoChangeSL(object sender, EventArgs e) {
			CheckGoodsBatchForm form = this.Form;
			TcBasePageAction actionTC;
			actionTC = new TcBasePageAction();
			GraspXWSelectorEdit localSelector = new GraspXWSelectorEdit();
			localSelector.TypeName = "sltype";
			SelectorMode localMode = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
			localMode.Units.Add(SelectorUnit.KtypeItem);
			if (PageParams.GetValue<bool>("fromtc", false))
			{
				// Pages opened from "tc" drop the location unit from the picker.
				localMode.Units.Remove(SelectorUnit.SLtype);
			}
			localMode.KtypeId = PageParams.GetValue<String>("ktypeid", String.Empty);
			localMode.Param["ptypeid"] = PageParams.GetValue<String>("ptypeid", String.Empty);
			localSelector.Mode = localMode;
			actionTC.Form.Tag = localSelector;
			actionTC.PageParams["basetype"] = "sl";
			actionTC.Form.Ok += delegate(Object sender1, CancelEventArgs e1) {
				// Only the first returned row is used, so the picker must return at least one row
				// when Ok fires.
				IHashObjectList fReturns = ((TcBasePageAction)actionTC.Form.Action).ReturnRowDataList;
				IHashObject fReturn = fReturns[0];
				PageParams["sltypeid"] = fReturn.GetValue<String>("sltypeid").ToString();
				form.SLtype.Text = PageParams.GetValue<string>("sltypeid", "") == "" ? "全部货位" : AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", PageParams.GetValue<string>("sltypeid", "00000"), "slfullname").ToString();
				// The grid reloads with the changed parameters and selects its first row when it
				// has data.
				Form.MainGrid.Pager.RefreshPage(PageParams, delegate() {
					if (Form.MainGrid.DataSource.Count > 0) {
						Form.MainGrid.SelectedRowIndex = 0;
					}
				});
				return;
			};
			actionTC.ExecuteModal();
		}

		public CheckGoodsBatchAction(CheckGoodsBatchForm form) : base(form) {
		}

		public CheckGoodsBatchAction() {
		}

		/// <summary>
		/// Builds the form from its GAML layout file.
		/// </summary>
		protected override CheckGoodsBatchForm CreateForm() {
			return GamlReader.LoadForm<CheckGoodsBatchForm>("Report/CheckGoodsBatch.gaml");
		}
	}
}
