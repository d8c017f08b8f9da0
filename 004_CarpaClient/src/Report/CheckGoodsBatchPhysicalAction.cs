/*
 * Drives a page that lists the stock batches (quantity, production date, expiry date, job number)
 * of one goods item in one warehouse, and lets the user add, modify or delete opening-stock
 * batches or pick one batch to hand back to the caller. Initialize reads the page parameters clib,
 * cmode and fcflag into fields, and those fields decide which buttons appear and whether any edit
 * may run. Add, modify and batch pick all go through AddData, which builds a parameter hash, opens
 * the GetPtypeJobPricePhysicalAction dialog, and on its Ok hands the result to CheckAndSave.
 * CheckAndSave checks the job number on the service, then either fills GoodsTemp and closes the
 * page (batch pick) or saves through ModInitGoodsStocks and patches the grid row. Deletes use a
 * confirm box and DeleteInitPhysicalStocks, then drop the row from the grid's list.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Collections;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
	/// <summary>
	/// CarpaClient.Report.CheckGoodsBatchPhysicalAction Action的实现
	/// </summary>
	public class CheckGoodsBatchPhysicalAction : Galbenia.Windows.Controls.PageAction<CheckGoodsBatchPhysicalForm, CarpaServer.Report.Proxy.CheckGoodsBatchPhysicalServiceProxy>
    {

        #region 私有成员

        /// <summary>
        /// Value of page parameter "clib". "I" makes the add, modify and delete buttons depend on
        /// iniover, "P" enables batch pick and the GoodsTemp hand-back, and "D" turns AddData into
        /// a no-op.
        /// </summary>
        private string cPubLib;
        /// <summary>
        /// Value of page parameter "cmode". "R" hides the Selected button and skips the
        /// select-on-double-click handler; "R" or "S" makes AddData return at once.
        /// </summary>
        private string cMode ;
        /// <summary>
        /// Value of page parameter "fcflag". It is passed on to the dialog in AddData, and on
        /// tracking version 3 a value of 1 keeps the serial button hidden.
        /// </summary>
        private int FCFlag ;

        #endregion 私有成员

        #region 页面变量

        /// <summary>
        /// Batch row handed back to the caller in "P" mode. IniForm creates or resets it, and
        /// SetGoodsTemp, DoRowDoubleClick or DoSelect fill it before the form closes with Ok.
        /// </summary>
        public IHashObject GoodsTemp { get; set; }

        #endregion 页面变量

        #region Event Handlers

        /// <summary>
        /// When LimitUtils.Limit denies the cost-price view right, the price and total columns of
        /// the grid are passed to ReplaceToMack so their values are masked.
        /// </summary>
        internal void DoCostLimit()
        {
            if (!CarpaClient.Common.LimitUtils.Limit(403,
               OperatorLimit.CostPriceView, 0))
            {
                CarpaClient.Common.ReportCommon.ReplaceToMack(Form.MainGrid, new string[] { "price", "total" });
            }
        }

        /// <summary>
        /// The base call runs before anything else because Form is used right after; the limit
        /// values are set before IniForm builds the rest of the page.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.limit.Value = OperatorLimit.Report_CheckGoodsBatchPhysical;
            Form.limittype.Value = OperatorLimit.CostPriceView;

            IniForm();
        }

        #region IniForm
        /// <summary>
        /// The three fields must be read first, since SetModifyButton and the later checks read
        /// cPubLib and FCFlag.
        /// </summary>
        internal void IniForm()
        {
            cPubLib = PageParams.GetValue<string>("clib");
            cMode = PageParams.GetValue<string>("cmode");
            FCFlag = PageParams.GetValue<int>("fcflag");
            Form.PrintReport.ReportName = Form.Title;

            // Read mode "R" hides Selected; in "I" mode it is hidden again below whatever cMode
            // is.
            Form.Selected.IsVisible = (cMode == "R" ? false : true);
            // This select handler is added only outside read mode. DoMainGridRowDoubleClick is
            // added near the end of this method in every mode, so one double click can run both.
            if (cMode != "R")
                Form.MainGrid.RowDoubleClick += this.DoRowDoubleClick;

            if (cPubLib == "I")
            {
                Form.Selected.IsVisible = false;
                // Edit buttons are shown only while the system value iniover is the string "0";
                // any other value hides them.
                SetModifyButton(CarpaClient.SysData.GetSysData("iniover").ToString() == "0");
            }
            else
            {
                SetModifyButton(false);

                if (cPubLib == "P")
                {
                    // A GoodsTemp set by the caller is kept and only its batch fields are reset,
                    // so a caller reading it before any choice sees a blank batch for the current
                    // goods item.
                    if (GoodsTemp == null)
                        GoodsTemp = new HashObject();

                    GoodsTemp["ptypeid"] = PageParams.GetValue<string>("ptypeid",string.Empty);
                    GoodsTemp["outfactorydate"] = "";
                    GoodsTemp["usefulenddate"] = "";
                    GoodsTemp["jobnumber"] = "";
                    GoodsTemp["goodsid"] = 0;
                    GoodsTemp["goodsorder"] = 0;
                    GoodsTemp["goodsorderid"] = 0;
                    GoodsTemp["costprice"] = 0;
                    GoodsTemp["qty"] = 0;
                }
            }

            // PageParams is indexed directly and ToString is called, so ptypeid and ktypeid must
            // be present for the two names to load.
            Form.Ptype.Text = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ((IHashObject)PageParams)["ptypeid"].ToString(), "pfullname").ToString();
            Form.Ktype.Text = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ((IHashObject)PageParams)["ktypeid"].ToString(), "kfullname").ToString();
            string TraMode = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ((IHashObject)PageParams)["ptypeid"].ToString(), "cakwmancode").ToString();
            // The shelf label appears only on tracking version 4 and only when the goods item's
            // cakwmancode is "1"; the goods and warehouse labels are then narrowed to make room.
            if (CarpaClient.SysData.TraDevVersion == 4 && TraMode == "1")
            {
                Form.Kwtype.IsVisible = true;
                Form.Kwtype.Label = CarpaClient.SysData.KwTypeName + "：";

                // An empty kwtypeid shows "全部" followed by the shelf type name, meaning every
                // shelf; otherwise the shelf's full name comes from the base info cache.
                if (CustomString.Empty(PageParams.GetValue<string>("kwtypeid", string.Empty)))
                    Form.Kwtype.Text = "全部" + CarpaClient.SysData.KwTypeName;
                else
                    Form.Kwtype.Text = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype", PageParams.GetValue<string>("kwtypeid", string.Empty), "kwfullname").ToString();

                Form.Ptype.Width = 130;
                Form.Ktype.Width = 100;
            }
            // Stock location controls need the feature switched on and either a warehouse that
            // uses locations or the caller forcing them with IsSLtypeVisible "1".
            if (CarpaClient.SysCon.UseStockLocation)
            {
                if (CarpaClient.Vch.ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid")) || (PageParams.GetValue<string>("IsSLtypeVisible", "0") == "1"))
                {
                    Form.SLtype.IsVisible = true;
                    Form.ChangeSL.IsVisible = true;
                    // An empty sltypeid shows the all-locations text; otherwise the location's
                    // full name comes from the cache.
                    Form.SLtype.Text = PageParams.GetValue<string>("sltypeid", "") == "" ? "全部货位" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", PageParams.GetValue<string>("sltypeid", "00000"), "slfullname").ToString();
                }
            }
            Form.MainGrid.RowDoubleClick += new EventHandler(DoMainGridRowDoubleClick);
            Form.MainGrid.PopopMenuLoaded += new EventHandler<Galbenia.Windows.Controls.XWGridPopopMenuEventArgs>(DoGridPopopMenuLoaded);
            // DoCostLimit runs after the grid events are attached so the price masking applies to
            // the configured grid.
            DoCostLimit();
        }
        #endregion

        #region DoLoading
        /// <summary>
        /// The grid and the form are given the same config id when the page loads.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            Form.MainGrid.ConfigID = 1108;
            Form.ConfigID = 1108;
        }
        #endregion


        /// <summary>
        /// Add, Modify and Delete follow visibleFlag, while AddBatch depends only on "P" mode.
        /// SnGoods starts hidden and is shown again only by the version checks. Example: version 4,
        /// cakwmancode "1", visibleFlag false gives Add hidden, so the early return is skipped and
        /// SnGoods ends up visible.
        /// </summary>
        private void SetModifyButton(bool visibleFlag)
        {
            Form.Add.IsVisible = visibleFlag;
            Form.Modify.IsVisible = visibleFlag;
            Form.Delete.IsVisible = visibleFlag;
            Form.SnGoods.IsVisible = false;
            Form.AddBatch.IsVisible = (cPubLib == "P");
            if (CarpaClient.SysData.TraDevVersion == 3 && Convert.ToInt32(CarpaClient.AppUtilsClient.GetCostModel(PageParams.GetValue<string>("ptypeid"))) == 3)
            {
                // The && binds tighter than ||, so the button hides when Add is visible with text
                // "序列号", or when FCFlag is 1. With visibleFlag false and FCFlag 0 it is shown.
                Form.SnGoods.IsVisible = !(Form.Add.IsVisible && Form.Add.Text == "序列号" || FCFlag == 1);
            }
            if (CarpaClient.SysData.TraDevVersion == 4)
            {
                // On version 4 the serial button is relabelled with the shelf type name and opens
                // the shelf view in DoSnGoods.
                Form.SnGoods.Text = CarpaClient.SysData.KwTypeName;
                string TraMode = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "cakwmancode").ToString();
                if (TraMode == "1")
                {
                    // If Add already carries the shelf name as its text, SnGoods stays hidden and
                    // the method returns before the line that would show it.
                    if (Form.Add.IsVisible && Form.Add.Text == CarpaClient.SysData.KwTypeName)
                    {
                        Form.SnGoods.IsVisible = false;
                        return;
                    }
                    Form.SnGoods.IsVisible = true;
                }
            }
        }

        #region 增删改按钮触发
        /// <summary>
        /// Three guards run before AddData: opening must not be finished (iniover "1"), the first
        /// character of szrightmodify must not be "0", and a location must be chosen when the
        /// warehouse and the system both use stock locations.
        /// </summary>
        internal void DoAdd(object sender, EventArgs e)
        {
            UIUtils.CheckError(CarpaClient.SysData.GetSysData("iniover").ToString() == "1", "已开账不能新增！");
            string modifidRight = PageParams.GetValue<string>("szrightmodify");
            // Only the first character of the rights string is tested; an empty string makes
            // Substring throw ArgumentOutOfRangeException here.
            modifidRight = modifidRight.Substring(0, 1);
            UIUtils.CheckError(modifidRight == "0", "您没有“期初实物库存商品【修改删除】”权限,不能新增！");

            if (CarpaClient.AppUtilsClient.KTypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty)) && CarpaClient.SysCon.UseStockLocation && (PageParams.GetValue<string>("sltypeid", string.Empty) == string.Empty))
            {
                // CheckError is called with a true condition, so the "choose a location" message
                // is always raised on this path.
                UIUtils.CheckError(true, "请选择具体的货位！");
            }

            AddData('A');
        }

        /// <summary>
        /// A row must be selected and LimitUtils.Limit must pass before the same opening, rights
        /// and location guards as add; then AddData runs in delete mode.
        /// </summary>
        internal void DoDelete(object sender, EventArgs e)
        {
            if (!CarpaClient.AppUtilsClient.CheckGridRow(Form.MainGrid, -1, 0))
                return;

            if (!CarpaClient.Common.LimitUtils.Limit(736, OperatorLimit.Add, 1))
                return;


            UIUtils.CheckError(CarpaClient.SysData.GetSysData("iniover").ToString() == "1", "已开账不能新增！");
            string modifidRight = PageParams.GetValue<string>("szrightmodify");
            modifidRight = modifidRight.Substring(0, 1);
            UIUtils.CheckError(modifidRight == "0", "您没有“期初实物库存商品【修改删除】”权限！");

            if (CarpaClient.AppUtilsClient.KTypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty)) && CarpaClient.SysCon.UseStockLocation && (PageParams.GetValue<string>("sltypeid", string.Empty) == string.Empty))
            {
                UIUtils.CheckError(true, "请选择具体的货位！");
            }

            AddData('D');
        }

        /// <summary>
        /// Same row and limit checks as delete. The iniover check runs before the cPubLib test, and
        /// outside "I" mode the method then returns without a message.
        /// </summary>
        internal void DoModify(object sender, EventArgs e)
        {
            if (!CarpaClient.AppUtilsClient.CheckGridRow(Form.MainGrid, -1, 0))
                return;

            if (!CarpaClient.Common.LimitUtils.Limit(736, OperatorLimit.Add, 1))
                return;


            UIUtils.CheckError(CarpaClient.SysData.GetSysData("iniover").ToString() == "1", "已开账不能修改！");
            if (cPubLib != "I")
                return;

            string modifidRight = PageParams.GetValue<string>("szrightmodify");
            modifidRight = modifidRight.Substring(0, 1);
            UIUtils.CheckError(modifidRight == "0", "您没有“期初实物库存商品【修改删除】”权限！");

            if (CarpaClient.AppUtilsClient.KTypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty)) && CarpaClient.SysCon.UseStockLocation && (PageParams.GetValue<string>("sltypeid", string.Empty) == string.Empty))
            {
                UIUtils.CheckError(true, "请选择具体的货位！");
            }
            AddData('M');
        }

        /// <summary>
        /// Batch pick checks only the limit; the button itself is shown only in "P" mode.
        /// </summary>
        internal void DoAddBatch(object sender, EventArgs e)
        {
            if (!CarpaClient.Common.LimitUtils.Limit(736, OperatorLimit.Add, 1))
                return;

            AddData('P');
        }

		/// <summary>
		/// Central path for add ('A'), modify ('M'), delete ('D') and batch pick ('P'). The first
		/// switch fills the fields shared by the dialog modes; 'D' skips it and builds its own
		/// request inside the confirm callback. The second switch sets the mode fields, opens the
		/// dialog and wires its Ok to CheckAndSave.
		/// </summary>
		private void AddData(char bigMode)
		{
            if (cPubLib == "D" || cMode == "R" || cMode == "S") return;

			IHashObject data = new HashObject();
			IHashObject obj = new HashObject();

			switch (bigMode)
			{
				case 'A':
				case 'M':
				case 'P':
					// Batch pick targets "GoodsStocks" with clib "P"; add and modify target
					// "IniGoodsStocks" with clib "I". The dialog itself always gets cMode "R".
					obj["clib"] = bigMode == 'P' ? "P" : "I";
					obj["cMode"] = "R";
					obj["dbname"] = bigMode == 'P' ? "GoodsStocks" : "IniGoodsStocks";
					obj["ptypeid"] = PageParams.GetValue<string>("ptypeid",string.Empty);
					obj["btypeid"] = string.Empty;
					obj["ktypeid"] = PageParams.GetValue<string>("ktypeid",string.Empty);
					obj["kwtypeid"] = PageParams.GetValue<string>("kwtypeid",string.Empty);
					obj["goodsbatchid"] =PageParams.GetValue<string>("goodsbatchid",string.Empty);
					obj["szkwstr"] = PageParams.GetValue<string>("szkwstr", string.Empty);
					obj["custom1"] = string.Empty;
					obj["operatorid"] = CarpaClient.UserInfo.UserID;
                    obj["lmode"] = PageParams.GetValue<int>("lmode", 0);

                    obj["fcflag"] = FCFlag;

					CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", PageParams.GetValue<string>("ptypeid", string.Empty));
					// The serial, batch and shelf flags of the goods item are read from the base
					// info cache so the dialog knows which detail entries to offer.
					obj["snmancode"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "casnmancode").ToString();
					obj["pgmancode"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "capgmancode").ToString();
                    obj["kwmancode"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "cakwmancode").ToString();
                    obj["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);                  

					break;
			}

			switch (bigMode)
			{
				case 'A':
					// Add starts from zero quantity and amounts and blank dates, and clears
					// goodsbatchid, which the first switch had taken from the page parameters.
					obj["qty"] = 0;
					obj["price"] = 0;
					obj["total"] = 0;
					obj["outfactorydate"] = "";
					obj["usefulenddate"] = "";
					obj["jobnumber"] = "";
					obj["goodsorderid"] = 0;
					obj["goodsorder"] = 0;
                    obj["goodsbatchid"] = string.Empty;
                    
                    // LoadListPGDate("A") forces goodsorderid to 0, and its ptypeid, ktypeid, mxm,
                    // pgmancode, dholqty, dholinqty and goodsorderid keys are copied into obj.
                    LoadListPGDate("A").CopyTo(obj);
					
					obj["szMode"] = "ADD";
                    obj["ismodify"] = "0";
                    // The Ok handler copies every value the dialog returns back into obj, marks
                    // isbacthchange false, and hands obj to CheckAndSave.
                    var action = new CarpaClient.Init.GetPtypeJobPricePhysicalAction();
                    action.PageParams = obj;
                    action.ExecuteModal();

                    action.Form.Ok += (sender1, e1) =>
                    {
                        obj["qty"] = action.PageParams["qty"];
                        obj["price"] = action.PageParams["price"];
                        obj["total"] = action.PageParams["total"];
                        obj["outfactorydate"] = action.PageParams["outfactorydate"];
                        obj["usefulenddate"] = action.PageParams["usefulenddate"];
                        obj["jobnumber"] = action.PageParams["jobnumber"];
                        obj["szMode"] = action.PageParams["szMode"];
                        // The serial list is stored on the page parameters as well as in obj; the
                        // modify path later passes the page copy to ValiDataSn.
                        PageParams["sndetails"] = action.PageParams.GetValue<IList>("sndetails");
                        obj["sndetails"] = action.PageParams.GetValue<IList>("sndetails");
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
					// RowIsEmpty stops modify on a blank row. Price and total start at 0 and the
					// dialog supplies them; a non-empty production date is re-read as a DateTime
					// and written as yyyy-MM-dd.
					if (RowIsEmpty())
						return;
					data = Form.MainGrid.SelectedRowData;
					obj["qty"] = data["qty"];
					obj["price"] = 0;
					obj["total"] = 0;
					if (data.GetValue<string>("outfactorydate")!="")
						obj["outfactorydate"] = data.GetValue<DateTime>("outfactorydate").ToString("yyyy-MM-dd");
					else
						obj["outfactorydate"] ="";
					if (data.GetValue<string>("usefulenddate")!="")
						obj["usefulenddate"] = data.GetValue<string>("usefulenddate", string.Empty);
					else
						obj["usefulenddate"] ="";
					obj["jobnumber"] = data["jobnumber"];
					obj["goodsorderid"] = data["goodsorderid"];
					obj["goodsorder"] = data["goodsorder"];
					obj["goodsbatchid"] = string.Empty;
					obj["szkwstr"] = data["szkwstr"];
					obj["szMode"] = "MOD";
                    obj["ismodify"] = "1";
					// Builds the query for the selected row's current serial numbers (view "M",
					// type "0"); the result is put in sndetails so the dialog opens with them.
					var swcBm = new HashObject();
					 
					swcBm["goodsorderid"] = obj["goodsorderid"];
					swcBm["ptypeid"] = obj["ptypeid"];
					swcBm["ktypeid"] = obj["ktypeid"];
					swcBm["kwtypeid"] = obj["kwtypeid"];
					swcBm["szkwstr"] = obj["szkwstr"];
					swcBm["type"] = "0";
					swcBm["snno"] =string.Empty;
					swcBm["flag"] =string.Empty;
					swcBm["view"] ="M";
					swcBm["snmancode"] = obj["snmancode"];
                    var snbsList = CarpaClient.Common.ReportCommon.GetPySnStock(swcBm);
                    obj["sndetails"] = snbsList;
                    // Unlike add, modify keeps the selected row's goodsorderid when loading the
                    // batch and shelf detail.
                    LoadListPGDate("M").CopyTo(obj);

                    var actionM = new CarpaClient.Init.GetPtypeJobPricePhysicalAction();
                    actionM.PageParams = obj;
                    actionM.ExecuteModal();

                    actionM.Form.Ok += (sender1, e1) =>
                    {
                        obj["qty"] = actionM.PageParams["qty"];
                        obj["price"] = actionM.PageParams["price"];
                        obj["total"] = actionM.PageParams["total"];
                        obj["jobnumber"] = actionM.PageParams["jobnumber"];
                        obj["szMode"] = actionM.PageParams["szMode"];
                        // Both dates are normalised the same way as before the dialog: production
                        // date to yyyy-MM-dd, expiry date kept as its string, empty stays empty.
                        if (actionM.PageParams.GetValue<string>("outfactorydate") != "")
                            obj["outfactorydate"] = actionM.PageParams.GetValue<DateTime>("outfactorydate").ToString("yyyy-MM-dd");
                        else
                            obj["outfactorydate"] = "";
                        if (actionM.PageParams.GetValue<string>("usefulenddate") != "")
                            obj["usefulenddate"] = actionM.PageParams.GetValue<string>("usefulenddate", string.Empty);
                        else
                            obj["usefulenddate"] = "";
                        // Flags whether another grid row already has the same production date,
                        // expiry date and job number.
                        obj["HadDeplicateRecord"] = HadDeplicateRecord(obj);
                        PageParams["sndetails"] = actionM.PageParams.GetValue<IList>("sndetails");
                        obj["sndetails"] = actionM.PageParams.GetValue<IList>("sndetails");
                        // ValiDataSn returns true when any of the returned serial numbers already
                        // exists for this goods item and warehouse; CheckError then raises the
                        // duplicate-serial message before the values below are copied and before
                        // CheckAndSave runs.
                        UIUtils.CheckError(ValiDataSn((IList)PageParams["sndetails"], obj.GetValue<string>("ptypeid"), obj.GetValue<string>("ktypeid"), obj.GetValue<int>("goodsorderid")), "存在重复的序列号，修改失败！");
                        obj["mxm"] = actionM.PageParams["mxm"];
                        obj["dholqty"] = actionM.PageParams["dholqty"];
                        obj["dholinqty"] = actionM.PageParams["dholinqty"];
                        obj["pgmancode"] = actionM.PageParams["pgmancode"];

                        obj["szkwstr"] = actionM.PageParams["szkwstr"];
                        obj["sltypeid"] = actionM.PageParams["sltypeid"];
                        obj["isbacthchange"] = actionM.PageParams["isbacthchange"];
                        CheckAndSave(obj);
                    };
					break;
				// Delete needs a non-blank, selected row; the service call happens only after the
				// user confirms.
				case 'D':
					if (RowIsEmpty())
						return;

					if (Form.MainGrid.SelectedRowIndex < 0)
						return;
                    data = Form.MainGrid.SelectedRowData;
                    string confirmMessage = "您确定要删除该记录吗?";
                    CarpaClient.GraspMessageBox.ConfirmOk(confirmMessage, () => {
                        // A row without goodsorderid cannot be matched on the server, so the
                        // confirm callback does nothing for it.
                        string goodsorderid = data.GetValue<string>("goodsorderid");
                        if (string.IsNullOrEmpty(goodsorderid))
                        {
                            return;
                        }

                        // The delete request is built here from scratch: cmode "W", table
                        // "IniPhysicalStocks", and the row's goodsorderid passed as custom1.
                        obj["cmode"] = "W";
                        obj["dbname"] = "IniPhysicalStocks";
                        obj["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                        obj["btypeid"] = string.Empty;
                        obj["ktypeid"] =PageParams.GetValue<string>("ktypeid",string.Empty);
                        obj["kwtypeid"] =PageParams.GetValue<string>("kwtypeid",string.Empty);
                        // Convert.ToInt32 throws FormatException when goodsorderid is not numeric.
                        obj["custom1"] =Convert.ToInt32(goodsorderid);
                        obj["operatorid"] = CarpaClient.UserInfo.UserID;
                        obj["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                        Service.DeleteInitPhysicalStocks(obj, result =>
                        {
                            // A negative result raises the database-error message before the grid
                            // is touched.
                            UIUtils.CheckError(result < 0, "数据库操作错误");
                            int rowIndex = Form.MainGrid.SelectedRowIndex;
                            int rowCount = Form.MainGrid.RowCount;
                            var list = Form.MainGrid.DataSource as IList;
                            // The deleted row is removed from the grid's own list by its selected
                            // index, and the list is assigned back before the page refresh.
                            if (list.Count > 0) { list.RemoveAt(rowIndex); }
                            Form.MainGrid.DataSource = list;
                            Form.MainGrid.Pager.RefreshPage(() =>
                            {
                                if (Form.MainGrid.DataSource.Count > 0)
                                {
                                    // Keeps the cursor on the same index, except when the last of
                                    // several rows was deleted. Example: 5 rows, delete index 4
                                    // gives 4 == 5 - 1 and 4 != 0, so RowCount - 1 = 3 is
                                    // selected; deleting index 2 keeps index 2, which now holds
                                    // the next row.
                                    Form.MainGrid.SelectedRowIndex = rowIndex == rowCount - 1 && rowIndex != 0 ? Form.MainGrid.RowCount - 1 : rowIndex;
                                }
                            });
                        });
                    });

					break;
                // Batch pick sets szMode "ADD1", which makes CheckAndSave fill GoodsTemp and close
                // the form instead of saving to the server.
                case 'P':
                    obj["stockqty"] = 0;
					obj["qty"] = 0;
					obj["outfactorydate"] = "";
					obj["usefulenddate"] = "";
					obj["jobnumber"] = "";
					obj["goodsorderid"] = 0;
					obj["goodsorder"] = 0;
					obj["goodsid"] = 0;
					obj["goodsbatchid"] = string.Empty;
					obj["szMode"] = "ADD1";
					
					obj["dholqty"] = 0;
					obj["dholInqty"] = 0;
					var actions = new CarpaClient.Init.GetPtypeJobPricePhysicalAction();
					actions.PageParams = obj;
					actions.ExecuteModal();
                    actions.Form.Ok += (sender1, e1) =>
					{
                        obj["qty"] = actions.PageParams["qty"];
                        obj["total"] = actions.PageParams["total"];
                        obj["outfactorydate"] = actions.PageParams["outfactorydate"];
                        obj["usefulenddate"] = actions.PageParams["usefulenddate"];
                        obj["jobnumber"] = actions.PageParams["jobnumber"];
						obj["szMode"] = actions.PageParams["szMode"];
                        PageParams["sndetails"] = actions.PageParams.GetValue<IList>("sndetails");
                        obj["sndetails"] = actions.PageParams.GetValue<IList>("sndetails");
                        // mxm is read with an empty default, so a dialog that returns no detail
                        // string still gives GoodsTemp an empty pgdetailstr.
                        obj["mxm"] = actions.PageParams.GetValue<string>("mxm", string.Empty);
                        obj["dholqty"] = actions.PageParams["dholqty"];
                        obj["dholinqty"] = actions.PageParams["dholinqty"];
                        obj["sltypeid"] = actions.PageParams["sltypeid"];

                        CheckAndSave(obj);
                    };
					break;
			}
		}

        /// <summary>
        /// CheckPtypeJobNumber is asynchronous; on false nothing is saved and the grid is left
        /// unchanged.
        /// </summary>
        private void CheckAndSave(IHashObject obj)
        {
            Service.CheckPtypeJobNumber(obj, result =>
            {
                if (!result)
                {
                    return;
                }

                // Batch pick ends here: the chosen batch goes into GoodsTemp and the form closes
                // with Ok for the caller.
                if (obj.GetValue<string>("szMode", string.Empty) == "ADD1")
                {
                    SetGoodsTemp(obj);
                    Form.DoOk();
                    return;
                }

                // Maps the dialog fields onto the save call's names: jobnumber becomes blockno,
                // outfactorydate becomes prodate, lmode becomes costmode; the voucher fields are
                // fixed at zero or empty because no voucher is involved.
                IHashObject objParam = new HashObject();
                objParam["ptypeid"] = obj["ptypeid"];
                objParam["ktypeid"] = obj["ktypeid"];
                objParam["btypeid"] =  string.Empty;
                objParam["etypeid"] =  string.Empty;
                objParam["kwtypeid"] = obj["kwtypeid"];
                objParam["qty"] = obj["qty"];
                objParam["blockno"] = obj["jobnumber"];
                objParam["prodate"] = obj["outfactorydate"];
                objParam["usefulenddate"] = obj["usefulenddate"];
                objParam["vchtype"] = 0;
                objParam["vchcode"] = 0;
                objParam["olddlyorder"] = 0;
                objParam["billdate"] = string.Empty;
                objParam["costmode"] = obj["lmode"];
                objParam["atypeid"] = "0000100001";
                objParam["period"] = "00";
                objParam["goodsno"] = 0;
                // dcosttotal is filled from total. The modify path sets total to 0 before the
                // dialog, and the dialog's returned value replaces it.
                objParam["dcosttotal"] = obj["total"];
                objParam["orderid"] = 0;
                objParam["ucode"] = 0;
                objParam["urate"] = 1;
                objParam["vchcode"] = 0;
                objParam["billdate"] =  string.Empty;
                objParam["inputzero"] = 0;
                objParam["ismodify"] = 0;
                objParam["goodsorderid"] = obj["goodsorderid"];
                objParam["goodsorder"] = obj["goodsorder"];
                objParam["szMode"] = obj["szMode"];
                objParam["sndetails"] = obj["sndetails"];
                objParam["mxm"] = obj["mxm"];
                objParam["dholqty"] = obj["dholqty"];
                objParam["dholinqty"] = obj["dholinqty"];
                objParam["pgmancode"] = obj["pgmancode"];

                objParam["kwmancode"] = obj["kwmancode"];
                objParam["goodsbatchid"] = obj["goodsbatchid"];
                objParam["szkwstr"] = obj["szkwstr"];
                objParam["sltypeid"] = obj["sltypeid"];
                objParam["isbacthchange"] = obj["isbacthchange"];




                Service.ModInitGoodsStocks(objParam, objResult => {
                    // An snerror of -100 or lower opens ShowErrorAction with that code and leaves
                    // the grid unchanged.
                    if (objResult.GetValue<int>("snerror") <= -100)
                    {
                        var action = new ShowErrorAction();
                        action.PageParams["tmpId"] = objResult.GetValue<int>("snerror");
                        action.PageParams["erroNum"] = 100;
                        action.ExecuteModal();
                        return;
                    }

                    // The grid row is rebuilt from the values sent plus the GoodsOrderID and
                    // GoodsOrder returned by the server, so a new row gets its server-assigned
                    // ids.
                    int rowIndex = Form.MainGrid.SelectedRowIndex;
                    IHashObject data = new HashObject();
                    data["ptypeid"] = objParam.GetValue<string>("ptypeid");
                    data["qty"] = objParam.GetValue<string>("qty");
                    data["outfactorydate"] = objParam.GetValue<string>("prodate");
                    data["usefulenddate"] = objParam.GetValue<string>("usefulenddate");
                    data["jobnumber"] = objParam.GetValue<string>("blockno");
                    data["goodsorderid"] = objResult.GetValue<string>("GoodsOrderID");
                    data["goodsorder"] = objResult.GetValue<string>("GoodsOrder");
                    data["szkwstr"] = objParam.GetValue<string>("szkwstr");

                    string szMode = objParam.GetValue<string>("szMode");
                    // "ADD" appends and "MOD" replaces the row at the index selected before
                    // saving; any other szMode from the dialog changes no row, but the page still
                    // refreshes.
                    if (szMode == "ADD")
                    {
                        Form.MainGrid.AppendRowData(data);
                    }
                    else if (szMode == "MOD")
                    {
                        Form.MainGrid.ModifyRowData(rowIndex, data, true);
                    }

                    Form.MainGrid.Pager.RefreshPage(() =>
                    {
                        if (szMode == "ADD")
                        {
                            // After an add, the old selection is restored, or row 0 when nothing
                            // was selected (-1).
                            Form.MainGrid.SelectedRowIndex = rowIndex == -1 ? 0 : rowIndex;
                        }
                    });
                });


            });

        }



        /// <summary>
        /// Fills GoodsTemp for the caller from the dialog data and the goods item's cached base
        /// info. It relies on GoodsTemp created in IniForm for "P" mode, the only mode where the
        /// AddBatch button is visible.
        /// </summary>
        private void SetGoodsTemp(IHashObject data)
        {
            string ptypeid = PageParams.GetValue<string>("ptypeid",string.Empty);
            IHashObject baseinfo = CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
            GoodsTemp["ptypeid"] = ptypeid;
            GoodsTemp["pusercode"] = baseinfo.GetValue<string>("pusercode", string.Empty);
            GoodsTemp["pfullname"] = baseinfo.GetValue<string>("pfullname", string.Empty);
            GoodsTemp["pgmancode"] = baseinfo.GetValue<string>("capgmancode", string.Empty);
            GoodsTemp["snmancode"] = baseinfo.GetValue<string>("casnmancode", string.Empty);
            GoodsTemp["sltypeid"] = data["sltypeid"];
            GoodsTemp["outfactorydate"] = data["outfactorydate"];
            GoodsTemp["usefulenddate"] = data["usefulenddate"];
            GoodsTemp["jobnumber"] = data["jobnumber"];
            GoodsTemp["goodsid"] = data["goodsid"];
            GoodsTemp["goodsorder"] = data["goodsorder"];
            GoodsTemp["goodsorderid"] = data["goodsorderid"];
            GoodsTemp["goodsbatchid"] = data["goodsbatchid"];
            GoodsTemp["stockqty"] = data.GetValue<decimal>("stockqty");
            GoodsTemp["qty"] = data.GetValue<decimal>("qty");
            // Unit cost is total divided by quantity, formatted as a price; a zero quantity gives
            // 0 instead of a division by zero. Example: total 250 and qty 10 give 25.
            GoodsTemp["costprice"] = data.GetValue<decimal>("qty") != 0 ? CarpaClient.FormatData.FormatPrice(data.GetValue<decimal>("total") / data.GetValue<decimal>("qty")) : 0;
            // Picked batches are tagged with cost mode 3 and szmode "NEW".
            GoodsTemp["costmode"] = 3;

            GoodsTemp["sndetails"] = data.GetValue<IList>("sndetails");
            GoodsTemp["pgdetailstr"] = data.GetValue<string>("mxm");
            GoodsTemp["pgholinqty"] = data.GetValue<decimal>("dholinqty");
            GoodsTemp["szmode"] = "NEW";

        }

        /// <summary>
        /// Scans every grid row except the selected one and compares the three fields as strings;
        /// the first row where all three match returns true. Example: rows (2024-01-01, blank, J1)
        /// and (2024-01-01, blank, J2) with obj at J2 and row 1 selected give false.
        /// </summary>
        private bool HadDeplicateRecord(IHashObject obj)
        {
            bool retVal = false;
            int rowIndex = Form.MainGrid.SelectedRowIndex;
            for (int i = 0; i < Form.MainGrid.RowCount; i++)
            {
                if (i == rowIndex)
                    continue;
                IHashObject temp = Form.MainGrid.GetRowData(i);
                if (temp.GetValue<string>("outfactorydate") == obj.GetValue<string>("outfactorydate") && temp.GetValue<string>("usefulenddate") == obj.GetValue<string>("usefulenddate") && temp.GetValue<string>("jobnumber") == obj.GetValue<string>("jobnumber"))
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// A row counts as blank only when quantity, both dates, job number and goodsorderid are
        /// all missing or empty; a row holding just a quantity is not blank.
        /// </summary>
        private bool RowIsEmpty()
        {
            IHashObject o = Form.MainGrid.SelectedRowData;
            string qty = o.GetValue<string>("qty", string.Empty);
            string outfactorydate = o.GetValue<string>("outfactorydate", string.Empty);
            string usefulenddate = o.GetValue<string>("usefulenddate", string.Empty);
            string jobnumber = o.GetValue<string>("jobnumber", string.Empty);
            string goodsorderid = o.GetValue<string>("goodsorderid", string.Empty);

            bool returnVar = string.IsNullOrEmpty(qty) && string.IsNullOrEmpty(outfactorydate) &&
                            string.IsNullOrEmpty(usefulenddate) && string.IsNullOrEmpty(jobnumber) && string.IsNullOrEmpty(goodsorderid);

            return returnVar;

        }
        #endregion

        #region 序列号

        /// <summary>
        /// Opens the serial view on version 3 or the shelf view on version 4 for the selected row;
        /// on other versions nothing opens. Class goods (sonnum above 0) are refused first.
        /// </summary>
        internal void DoSnGoods(object sender, EventArgs e)
        {
            if (!CarpaClient.AppUtilsClient.CheckGridRow(Form.MainGrid, -1, 0))
                return;

            UIUtils.CheckError((int)CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "sonnum") > 0, "类商品不能查看序列号！");
            if (CarpaClient.SysData.TraDevVersion == 3)
            {
                IHashObject _sndata = new HashObject();
                // Type "1" is used once opening is finished and the page is not in "I" mode;
                // otherwise "0".
                _sndata["type"] = CarpaClient.SysData.IniOver == 1 && cPubLib != "I" ? "1" : "0";
                _sndata["goodsorderid"] = Form.MainGrid.SelectedRowData.GetValue<int>("goodsorderid");
                _sndata["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                _sndata["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                _sndata["sndetailstr"] = string.Empty;                    
                _sndata["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                _sndata["entermode"] = "InitSL";
                CarpaClient.Common.ReportCommon.Sn_GetSnShowGoodsDetail("P", _sndata, this.Form.MainGrid);
            }
            else if (CarpaClient.SysData.TraDevVersion == 4)
            {

                string smode = string.Empty;
                // The shelf view reads "P" data after opening is finished and "IP" before it;
                // writeState "R" opens it read-only.
                if (CarpaClient.SysData.IniOver == 1)
                {
                    smode = "P";
                }
                else
                {
                    smode = "IP";
                }
                IHashObject _kwdata = new HashObject();
                _kwdata["type"] = "0";
                _kwdata["goodsorderid"] = Form.MainGrid.SelectedRowData.GetValue<int>("goodsorderid");
                _kwdata["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                _kwdata["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                _kwdata["cmode"] = smode;
                _kwdata["kwstr"] = string.Empty;
                _kwdata["writeState"] = "R";
                _kwdata["pdmode"] = "PY";
                CarpaClient.Common.ReportCommon.Sn_GetKwShowGoodsDetail(smode, _kwdata, this.Form.MainGrid);
            }
        }

        #endregion

        #region 批次号 货架号
        /// <summary>
        /// Builds the batch and shelf summary for the goods item. Entries whose pgdetail equals the
        /// item's pgholunitrate add to dholqty, the others are appended to mxm by detailDisplay,
        /// and every entry adds to dholinqty. Example: rate 10 with entries (10, 3) and (5, 2)
        /// gives dholqty 3, mxm holding (5, 2) and dholinqty 5. The cMode parameter hides the field
        /// of the same name.
        /// </summary>
        protected IHashObject LoadListPGDate(string cMode)
        {
            string mxm = "";
            IHashObject returnValue = new HashObject();
            int pgmancode = 0;
            int goodsorderid = 0;
            decimal pgqty = 0;
            decimal holqty = 0;
            decimal holInqty = 0;
            decimal inqty = 0;
            decimal pgholunitrate = 0;
            IHashObject o = Form.MainGrid.SelectedRowData;
            if (o != null && o.Count > 0)
            {
                goodsorderid = o.GetValue<int>("goodsorderid", 0);
            }
            // Add mode always queries with goodsorderid 0, whatever row is selected.
            if (cMode == "A")
                goodsorderid = 0;
            // The cached value is unboxed with an (int) cast, so it must be stored as an int or
            // the cast throws InvalidCastException.
            pgmancode = (int)CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "capgmancode");

            pgholunitrate = Convert.ToDecimal(CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "pgholunitrate"));

            // GetPgDetailData returns its list directly, unlike the callback-based service calls
            // elsewhere in this class.
            var list = Service.GetPgDetailData(PageParams.GetValue<string>("ptypeid"), PageParams.GetValue<string>("ktypeid"), goodsorderid, pgmancode);
            if (list != null && list.Count > 0)
            {
                // With pgmancode 2 only the first entry's pgholinqty is used; dholqty stays 0 and
                // mxm stays empty.
                if (pgmancode == 2)
                {
                    holqty = 0;
                    mxm = "";
                    holInqty = CarpaClient.FormatData.FormatQty((list[0] as IHashObject).GetValue<decimal>("pgholinqty"));
                }
                else
                {
                    foreach (IHashObject obj in list)
                    {

                        pgqty = obj.GetValue<decimal>("pgdetail");
                        inqty = CarpaClient.FormatData.FormatQty(obj.GetValue<decimal>("pgqty"));
                        if (pgholunitrate == pgqty)
                        {
                            holqty += inqty;
                        }
                        else
                        {
                            CarpaClient.Vch.ClientBillUtils.detailDisplay(ref mxm, pgqty, inqty, 0);
                        }

                        holInqty += inqty;
                    }
                }
            }
            returnValue.Add("ptypeid", PageParams.GetValue<string>("ptypeid"));
            returnValue.Add("mxm", mxm);

            returnValue.Add("pgmancode", pgmancode);

            returnValue.Add("dholqty", holqty);
            returnValue.Add("dholinqty", holInqty);
            returnValue.Add("ktypeid", PageParams.GetValue<string>("ktypeid"));
            returnValue.Add("goodsorderid", goodsorderid);
            return returnValue;
        }

        /// <summary>
        /// Outside "I" mode a double click returns a choice: in "P" mode the selected row gets
        /// stockqty equal to its qty and is copied into GoodsTemp, then the form closes with Ok.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {

            if (cPubLib != "I")
            {
                if (cPubLib == "P")
                {
                    IHashObject rowData = Form.MainGrid.SelectedRowData;
                    rowData["stockqty"] = rowData.GetValue<decimal>("qty");
                    rowData.CopyTo(GoodsTemp);
                }
                Form.DoOk();
            }
        }

        /// <summary>
        /// Like the double click, but an empty or missing selection is not copied, and the form
        /// closes with Ok in every mode, including "I".
        /// </summary>
        internal void DoSelect(object sender, EventArgs e)
        {
            if (cPubLib == "P")
            {
                IHashObject rowData = Form.MainGrid.SelectedRowData;
                if (rowData != null && rowData.Count != 0)
                {
                    rowData["stockqty"] = rowData.GetValue<decimal>("qty");
                    rowData.CopyTo(GoodsTemp);
                }
            }
            Form.DoOk();
        }



        /// <summary>
        /// Picks the serial table by whether opening is finished and joins the serial numbers into
        /// a quoted, comma-separated list, doubling any single quote. Example: A1 and O'K become
        /// 'A1','O''K',. An empty list returns false without asking the server; otherwise a count
        /// above 0 means duplicates.
        /// </summary>
        private bool ValiDataSn(IList list, string ptypeid, string ktypeid, int goodsorderid)
        {


            string tablename = CarpaClient.SysData.IniOver == 1 ? "Sn_Py_GoodsSerial" : "Sn_IniSerialPhysical";
            string szWhereSql = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                szWhereSql += "'" + (((IHashObject)list[i]).GetValue<string>("snno") ?? string.Empty).Replace("'", "''") + "',";
            }
            if (szWhereSql == string.Empty)
                return false;

            if (szWhereSql.Substring(szWhereSql.Length - 1) == ",")
                szWhereSql = szWhereSql.Substring(1, szWhereSql.Length - 2);

            return Service.CheckSnExist(tablename, ptypeid, ktypeid, szWhereSql, goodsorderid) > 0;


        }
        #endregion

        #region over

        /// <summary>
        /// A double click opens modify only while the Modify button is visible, so it follows the
        /// same edit rights as the button.
        /// </summary>
        internal void DoMainGridRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject obj = Form.MainGrid.SelectedRowData;
            if (obj == null)
                return;
            if (Form.Modify.IsVisible)
            {
                DoModify(sender, e);
            }
            
        }
        #endregion

        /// <summary>
        /// Removes the first menu item whose trimmed text is "定位" and the first whose trimmed text
        /// is "过滤". Each loop breaks right after Remove so it does not keep enumerating a
        /// collection it has just changed.
        /// </summary>
        internal void DoGridPopopMenuLoaded(object sender, Galbenia.Windows.Controls.XWGridPopopMenuEventArgs e)
        {
            Galbenia.Windows.Controls.PopupMenu menu = e.PopupMenu;
            foreach (Galbenia.Windows.Controls.MenuItem item in menu.Items)
            {
                if (item.Text.Trim() == "定位")
                {
                    menu.Items.Remove(item);
                    break;
                }
            }
            foreach (Galbenia.Windows.Controls.MenuItem item in menu.Items)
            {
                if (item.Text.Trim() == "过滤")
                {
                    menu.Items.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// In "I" mode the quantities of every batch from GetAllGoodsBatchKuCunData (page
        /// parameters plus pdmode "PY") are summed into allQty for the caller before closing with
        /// Ok. Example: 2.5 and 3 give 5.5. Other modes close with no result.
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            if (cPubLib == "I")
            {
                IHashObject objParam = new HashObject();
                PageParams.CopyTo(objParam);
                objParam["pdmode"] = "PY";
                IList list = Service.GetAllGoodsBatchKuCunData(objParam);

                decimal allQty = 0;

                foreach (IHashObject obj in list)
                {
                    allQty += CarpaClient.FormatData.FormatQty(obj.GetValue<decimal>("qty"));
                }

                PageParams["allQty"] = allQty;
                Form.DoOk();
                return;
            }

            Form.Close();
        }

        /// <summary>
        /// Returns true without doing anything.
        /// </summary>
        private bool DeleteData(IHashObject obj)
        {
            return true;
        }

        /// <summary>
        /// Opens a stock location selector limited to the current warehouse and goods item, with
        /// the NoLimit unit added to the cloned selector mode. Its Ok handler is attached before
        /// ExecuteModal.
        /// </summary>
        internal void DoChangeSL(object sender, EventArgs e)
        {

            CarpaClient.Tc.TcBasePageAction actionTC = new CarpaClient.Tc.TcBasePageAction();
            GraspControls.GraspXWSelectorEdit edit = new GraspControls.GraspXWSelectorEdit();
            edit.TypeName = "sltype";
            GraspControls.Tc.SelectorMode mode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
            mode.Units.Add(GraspControls.Tc.SelectorUnit.NoLimit);
            mode.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
            mode.Param["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
            edit.Mode = mode;
            actionTC.Form.Tag = edit;
            actionTC.PageParams["basetype"] = "sl";
            actionTC.Form.Ok += (sender1, e1) =>
            {
                IHashObjectList retList = (actionTC.Form.Action as CarpaClient.Tc.TcBasePageAction).ReturnRowDataList;
                // Only the first returned row is used, so the selector must return at least one
                // row.
                PageParams["sltypeid"] = retList[0].GetValue<string>("sltypeid");
                Form.SLtype.Text = PageParams.GetValue<string>("sltypeid", "") == "" ? "全部货位" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", PageParams.GetValue<string>("sltypeid", "00000"), "slfullname").ToString();
                int rowIndex = Form.MainGrid.SelectedRowIndex;
                int rowCount = Form.MainGrid.RowCount;

                // The pager refresh is given PageParams, which now holds the new sltypeid, so the
                // list reloads for that location; the first row is then selected if any exist.
                Form.MainGrid.Pager.RefreshPage(PageParams, () =>
                {
                    if (Form.MainGrid.DataSource.Count > 0)
                    {
                        Form.MainGrid.SelectedRowIndex = 0;
                    }
                });
            };
            actionTC.ExecuteModal();
        }

        #endregion


        public CheckGoodsBatchPhysicalAction(CheckGoodsBatchPhysicalForm form)
            : base(form)
        {
        }

        public CheckGoodsBatchPhysicalAction() : base()
        {
        }

        /// <summary>
        /// The form layout is loaded from the gaml file instead of being built in code.
        /// </summary>
        protected override CheckGoodsBatchPhysicalForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CheckGoodsBatchPhysicalForm>("Report/CheckGoodsBatchPhysical.gaml");
        }
    }
}
