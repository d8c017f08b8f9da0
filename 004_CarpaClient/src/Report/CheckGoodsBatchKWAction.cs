/*
 * Shows the stock batches of one product in one warehouse and lets the operator add, change or
 * delete opening-balance batches, or pick a batch for a caller. Page parameters set the mode: clib
 * "I" is opening-balance entry, "P" returns a chosen batch through GoodsTemp, cmode "R" turns off
 * selecting and editing, and pdmode "PY" hides price and total. IniForm reads these once into
 * fields that every later handler checks. Add, Modify and Delete run shared checks and then call
 * AddData. AddData opens the GetPtypeJobPriceKWAction dialog or a delete confirmation and hands
 * the result to CheckAndSave or the delete service. Each save or delete refreshes the grid page
 * and restores a fitting selected row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using GraspControls;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Tc;
using CarpaClient.Init;

using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    /// <summary>
    /// Page action paired with CheckGoodsBatchKWForm and its service proxy; Form, Service and
    /// PageParams are inherited from PageAction, not declared here.
    /// </summary>
    public class CheckGoodsBatchKWAction : PageAction<CheckGoodsBatchKWForm, CheckGoodsBatchKWServiceProxy>
    {
        /// <summary>
        /// These three fields and isPdmode are instance fields, so each open instance of this
        /// screen keeps its own mode.
        /// </summary>
        private string cPubLib;
        /// <summary>
        /// Page parameter "cmode": "R" hides the Select button, skips the double-click selection
        /// handler and makes AddData return; "S" also makes AddData return.
        /// </summary>
        private string cMode;
        /// <summary>
        /// Page parameter "fcflag", copied unchanged into the request sent to the batch dialog in
        /// AddData.
        /// </summary>
        private int FCFlag;
        /// <summary>
        /// True only when pdmode is exactly "PY". In that case price and total are hidden, never
        /// read back from dialogs, and sent as 0 on save.
        /// </summary>
        private bool isPdmode;

        //供往来单位输入模块调用：返回商品信息结构体
        public IHashObject GoodsTemp { get; set; }

        /// <summary>
        /// Constructor for a form that already exists; the form and the action refer to each other
        /// through the base classes.
        /// </summary>
        public CheckGoodsBatchKWAction(CheckGoodsBatchKWForm form)
            : base(form)
        {
        }

        public CheckGoodsBatchKWAction()
        {
        }

        /// <summary>
        /// Supplies the form by loading the gaml layout whose path matches the GamlForm attribute
        /// on CheckGoodsBatchKWForm.
        /// </summary>
        protected override CheckGoodsBatchKWForm CreateForm()
        {
            return GamlReader.LoadForm<CheckGoodsBatchKWForm>("Report/CheckGoodsBatchKW.gaml");
        }

        #region"生成的方法"

        /// <summary>
        /// When the operator lacks the GoodsCostPriceAndAmount right, the price and total cells are
        /// masked through ReportCommon.ReplaceToMack rather than removed, so the columns keep their
        /// layout.
        /// </summary>
        internal void DoCostLimit()
        {
            if (!LimitUtils.Limit(403, OperatorLimit.GoodsCostPriceAndAmount, 0))
            {
                ReportCommon.ReplaceToMack(Form.MainGrid, new string[] { "price", "total" });
            }
        }

        /// <summary>
        /// Runs base initialization before touching Form, then stores the two OperatorLimit values
        /// on the form before IniForm sets up the rest.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.limit.Value = OperatorLimit.GoodsStockQueryShowLevel;
            Form.limittype.Value = OperatorLimit.GoodsSaleCostStaticsCalculateAllByBill;

            IniForm();
        }

        /// <summary>
        /// 对Form初始化
        /// </summary>
        internal void IniForm()
        {
            cPubLib = PageParams.GetValue<string>("clib");
            cMode = PageParams.GetValue<string>("cmode");
            FCFlag = PageParams.GetValue<int>("fcflag");
            // A missing pdmode reads as an empty string, so isPdmode is false unless the caller
            // passes "PY".
            isPdmode = PageParams.GetValue<string>("pdmode", string.Empty) == "PY";

            // The chained assignment gives the print report name, window title and page header the
            // same text, which the opening-balance branch below then prefixes.
            Form.PrintReport.ReportName = Form.Title = Form.PageTitle.Text = (isPdmode ? "实物库存批次表" : "库存批次表");
            Form.Selected.IsVisible = cMode != "R";
            Form.MainGrid.AfterReset += new EventHandler(MainGrid_AfterReset);

            // In "R" mode no selection handler is attached, so a double-click there reaches only
            // DoMainGridRowDoubleClick, registered further down.
            if (cMode != "R")
            {
                Form.MainGrid.RowDoubleClick += new EventHandler(DoRowDoubleClick);  //双击选择
            }

            // Opening-balance mode: the title gets a prefix and Select is hidden. The Add, Modify
            // and Delete buttons show only while iniover is "0", since those handlers refuse to
            // work once it is "1".
            if (cPubLib == "I")  //期初
            {
                Form.Title = Form.PageTitle.Text = "期初" + Form.Title;
                Form.Selected.IsVisible = false;

                SetModifyButton(SysData.GetSysData("iniover").ToString() == "0");
            }
            else
            {
                SetModifyButton(false);

                // Picker mode prepares GoodsTemp with defaults, so a caller gets a filled object
                // even if no row is chosen.
                if (cPubLib == "P") // 链接商品选择需特殊处理.
                {
                    InitGoodsTemp();
                }
            }
            // Product and warehouse names come from the base-info cache; ptypeid and ktypeid must
            // be in PageParams, because they are read with the indexer and converted with
            // ToString.
            Form.Ptype.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams["ptypeid"].ToString(), "pfullname").ToString();
            Form.Ktype.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", PageParams["ktypeid"].ToString(), "kfullname").ToString();
            //// 处理商品货位需特殊处理.
            if (SysCon.UseStockLocation)
            {
                // The location selector and its change button appear only when the location
                // feature is on and either the warehouse uses locations or the caller passes
                // IsSLtypeVisible "1". An empty sltypeid shows as "全部货位".
                if (ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid")) || PageParams.GetValue<string>("IsSLtypeVisible", "0") == "1")
                {
                    Form.SLtype.IsVisible = true;
                    Form.ChangeSL.IsVisible = true;
                    Form.SLtype.Text = PageParams.GetValue<string>("sltypeid", "") == "" ? "全部货位" : AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", PageParams.GetValue<string>("sltypeid", "00000"), "slfullname").ToString();
                }
            }
            // Attached in every mode. Outside "R" a double-click therefore runs both
            // DoRowDoubleClick and this handler, in the order they were added.
            Form.MainGrid.RowDoubleClick += new EventHandler(DoMainGridRowDoubleClick);
            Form.MainGrid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoGridPopopMenuLoaded);
            //limit通过"OperatorLimit"返回值进行判断，现在不要再按配置di处理
            DoCostLimit();

            //实物库存模式下隐藏价格和金额列
            Column price, total;
            // Runs after DoCostLimit, so in PY mode the price and total columns end up hidden
            // whether or not they were masked. FindColumn may return null, hence the checks.
            XWGrid xgrid = Form.MainGrid;
            if (isPdmode)
            {
                price = xgrid.FindColumn("price");
                if (price != null)
                {
                    price.IsVisible = false;
                }

                total = xgrid.FindColumn("total");
                if (total != null)
                {
                    total.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Picks one config ID for the grid and form in PY mode and another otherwise, and hides
        /// price and total again for PY.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            Form.MainGrid.ConfigID = PageParams.GetValue<string>("pdmode", string.Empty) == "PY" ? 1108 : 496;
            Form.ConfigID = PageParams.GetValue<string>("pdmode", string.Empty) == "PY" ? 1108 : 496;
            if (PageParams.GetValue<string>("pdmode", string.Empty) == "PY")
            {
                Form.MainGrid.FindColumn("price").IsVisible = false;
                Form.MainGrid.FindColumn("total").IsVisible = false;
            }
        }

        /// <summary>
        /// 设置是否显示编辑按钮.
        /// </summary>
        /// <param name="visibleFlag"> true,显示编辑按钮;
        ///                            false,隐藏编辑按钮</param>
        private void SetModifyButton(bool visibleFlag)
        {
            // One flag drives all three edit buttons. DoMainGridRowDoubleClick checks Modify's
            // visibility to decide whether a double-click edits.
            Form.Add.IsVisible = visibleFlag;
            Form.Modify.IsVisible = visibleFlag;
            Form.Delete.IsVisible = visibleFlag;
        }

        /// <summary>
        /// Puts focus on the Add button once the form has loaded.
        /// </summary>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            //执行界面加载后的动作
            Form.ActiveControl = "Add";
            Form.Add.Focus(true);
        }

        #region"录入编辑删除按钮部分"

        /// <summary>
        /// 添加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAdd(object sender, EventArgs e)
        {
            //显示序列号商品明细
            if (cMode == "R")
            {
                // The serial-number detail request gets type "1" for clib "G", "0" for "I", and an
                // empty string for any other value.
                string bigMode = string.Empty;

                switch (cPubLib)
                {
                    case "G":
                        bigMode = "1";
                        break;
                    case "I":

                        bigMode = "0";
                        break;
                    default:
                        break;
                }
                IHashObject obj = new HashObject();
                obj["type"] = bigMode;
                obj["goodsorderid"] = Form.MainGrid.SelectedRowData.GetValue<int>("goodsorderid");
                obj["ptypeid"] = this.PageParams.GetValue<string>("ptypeid", string.Empty);
                obj["ktypeid"] = this.PageParams.GetValue<string>("ktypeid", string.Empty);
                obj["sndetailstr"] = string.Empty;
                ReportCommon.Sn_GetSnShowGoodsDetail("K", obj, this.Form.MainGrid);
            }
            //增加权限判断
            if (PageParams.GetValue<string>("pdmode", string.Empty) != "PY" && !LimitUtils.Limit(403, OperatorLimit.GoodsCostPriceAndAmount, 1))
            {
                return;
            }

            // Refuses when iniover is "1", meaning the books are already opened.
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能新增！");
            #region"权限检测"
            // Only the first character of szrightmodify matters; "0" means no modify-delete right.
            // The parameter must be present and non-empty for Substring(0, 1).
            string szrightmodify = PageParams.GetValue<string>("szrightmodify");
            szrightmodify = szrightmodify.Substring(0, 1);
            UIUtils.CheckError(szrightmodify == "0", "您没有“" + (isPdmode ? "期初实物库存商品" : "期初库存商品") + "【修改删除】”权限,不能新增！");
            #endregion

            //判断是否是可用货位的仓库
            if (AppUtilsClient.KTypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty)) && SysCon.UseStockLocation == true
                && PageParams.GetValue<string>("sltypeid", string.Empty) == string.Empty)
            {
                UIUtils.CheckError(true, "请选择具体的货位！");
            }
            // In "R" mode AddData returns at its first check, so only the serial-number detail
            // above has any effect.
            AddData('A');
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDelete(object sender, EventArgs e)
        {
            // CheckGridRow guards against acting with no usable selected row.
            if (!AppUtilsClient.CheckGridRow(Form.MainGrid))
            {
                return;
            }

            //增加权限判断
            if (!isPdmode && !LimitUtils.Limit(403, OperatorLimit.GoodsCostPriceAndAmount, 1))
            {
                return;
            }

            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能新增！");
            #region"权限检测"
            string szrightmodify = PageParams.GetValue<string>("szrightmodify");
            szrightmodify = szrightmodify.Substring(0, 1);
            UIUtils.CheckError(szrightmodify == "0", "您没有“" + (isPdmode ? "期初实物库存商品" : "期初库存商品") + "【修改删除】”权限！");
            #endregion

            //判断是否是可用货位的仓库
            if (AppUtilsClient.KTypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty)) && SysCon.UseStockLocation == true
                && PageParams.GetValue<string>("sltypeid", string.Empty) == string.Empty)
            {
                UIUtils.CheckError(true, "请选择具体的货位！");
            }
            // The same checks as DoAdd, except that a row must be selected first.
            AddData('D');
        }

        /// <summary>
        /// 修改按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoModify(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(Form.MainGrid))
            {
                return;
            }

            //增加权限判断
            if (!isPdmode && !LimitUtils.Limit(403, OperatorLimit.GoodsCostPriceAndAmount, 1))
            {
                return;
            }

            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能修改！");
            // Outside opening-balance mode Modify returns silently after the checks above, so only
            // clib "I" edits rows.
            if (cPubLib != "I")
                return;  //修改期初

            #region"权限检测"
            string szrightmodify = PageParams.GetValue<string>("szrightmodify");
            szrightmodify = szrightmodify.Substring(0, 1);
            UIUtils.CheckError(szrightmodify == "0", "您没有“" + (isPdmode ? "期初实物库存商品" : "期初库存商品") + "【修改删除】”权限！");
            #endregion

            //判断是否是可用货位的仓库
            if (AppUtilsClient.KTypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty)) && SysCon.UseStockLocation == true
                && PageParams.GetValue<string>("sltypeid", string.Empty) == string.Empty)
            {
                UIUtils.CheckError(true, "请选择具体的货位！");
            }
            AddData('M');
        }

        /// <summary>
        /// 添加、修改、删除按钮具体动作
        /// </summary>
        /// <param name="bigMode">添加、修改、删除</param>
        private void AddData(char bigMode)
        {
            // Document mode "D" and cmodes "R" and "S" never edit, whatever bigMode is.
            if (cPubLib == "D" || cMode == "R" || cMode == "S")
            {
                return;  //读取单据或者读取商品
            }
            IHashObject data = new HashObject();
            IHashObject obj = new HashObject();
            // One dialog variable is used by whichever branch runs; each branch creates its own
            // GetPtypeJobPriceKWAction.
            GetPtypeJobPriceKWAction action;
            // Add, Modify and product-pick share this base request. Delete builds its own fields
            // later, inside the confirmation callback.
            if (bigMode == 'A' || bigMode == 'M' || bigMode == 'P')
            {
                obj["clib"] = "I"; obj["cMode"] = "R";
                // Pick mode reads the live stock table "GoodsStocks"; add and modify use the
                // opening table "IniGoodsStocks".
                obj["dbname"] = bigMode == 'P' ? "GoodsStocks" : "IniGoodsStocks"; obj["pdmode"] = this.PageParams.GetValue<string>("pdmode", string.Empty);  //数据库名称
                obj["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty); obj["btypeid"] = string.Empty; //商品流水号，供应商流水号
                obj["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty); obj["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);  //仓库编号,货位流水号
                obj["custom1"] = string.Empty;
                obj["operatorid"] = UserInfo.UserID;
                // The costing mode lmode defaults to 0 and later travels to the server as costmode
                // in CheckAndSave.
                obj["lmode"] = PageParams.GetValue<int>("lmode", 0);  //核算模式
                obj["fcflag"] = FCFlag;
                IHashObject goods = AppUtilsClient.GetbaseInfoCach("ptype", PageParams.GetValue<string>("ptypeid", string.Empty));
                // Serial, batch and location management codes come from the product's cached
                // record and tell the dialog which inputs to offer.
                obj["snmancode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "casnmancode").ToString();
                obj["pgmancode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "capgmancode").ToString();
                obj["kwmancode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "cakwmancode").ToString();
            }
            switch (bigMode)
            {
                case 'A'://新增
                    obj["qty"] = 0;
                    obj["price"] = 0;
                    obj["total"] = 0;
                    obj["outfactorydate"] = "";
                    obj["usefulenddate"] = "";
                    obj["jobnumber"] = "";
                    // A new batch takes the location currently picked in the Kwtype combo. An
                    // empty value means no specific location, as SetGridData treats it.
                    obj["kwtypeid"] = FormatData.ObjToString(Form.Kwtype.Items[Form.Kwtype.SelectedIndex].Value);
                    obj["goodsbatchid"] = string.Empty;
                    obj["szkwstr"] = string.Empty;
                    obj["goodsorderid"] = 0;   //订单
                    obj["goodsorder"] = 0;     //订单号
                    obj["szMode"] = "ADD";

                    // The dialog gets obj as its parameters. On OK the handler copies the entered
                    // values back, leaving price and total alone in PY mode, then validates and
                    // saves through CheckAndSave.
                    action = new GetPtypeJobPriceKWAction();
                    action.PageParams = obj;
                    action.ExecuteModal();
                    action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        obj["qty"] = action.PageParams["qty"];
                        if (!isPdmode)
                        {
                            obj["price"] = action.PageParams["price"];
                            obj["total"] = action.PageParams["total"];
                        }
                        obj["outfactorydate"] = action.PageParams["outfactorydate"];
                        obj["usefulenddate"] = action.PageParams["usefulenddate"];
                        obj["jobnumber"] = action.PageParams["jobnumber"];
                        obj["szMode"] = action.PageParams["szMode"];
                        obj["pgmancode"] = action.PageParams["pgmancode"];
                        obj["kwmancode"] = action.PageParams["kwmancode"];
                        obj["szkwstr"] = action.PageParams["szkwstr"];
                        obj["sltypeid"] = action.PageParams["sltypeid"];

                        CheckAndSave(obj);
                    };
                    break;
                case 'M'://修改
                    //无行上数据
                    if (RowIsEmpty())
                        return;
                    // The dialog opens prefilled from the selected row, with szMode "MOD" so
                    // CheckAndSave updates that row in place.
                    data = Form.MainGrid.SelectedRowData;
                    obj["qty"] = data["qty"];
                    if (!isPdmode)
                    {
                        obj["price"] = data["price"];
                        obj["total"] = data["total"];
                    }
                    // A non-empty production date is read as a DateTime and reformatted to
                    // yyyy-MM-dd. The expiry date is copied as a plain string.
                    if (data.GetValue<string>("outfactorydate") != "")
                    {
                        obj["outfactorydate"] = data.GetValue<DateTime>("outfactorydate").ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        obj["outfactorydate"] = "";
                    }

                    obj["usefulenddate"] = data.GetValue<string>("usefulenddate") != "" ? data.GetValue<string>("usefulenddate", string.Empty) : "";
                    obj["jobnumber"] = data["jobnumber"];
                    obj["kwtypeid"] = data.GetValue<string>("kwtypeid", string.Empty);
                    obj["goodsbatchid"] = data.GetValue<string>("goodsbatchid", string.Empty);
                    obj["szkwstr"] = data.GetValue<string>("szkwstr", string.Empty);
                    obj["goodsorderid"] = data["goodsorderid"];//订单
                    obj["goodsorder"] = data["goodsorder"];//订单号
                    obj["szMode"] = "MOD";

                    action = new GetPtypeJobPriceKWAction();
                    // Here obj is copied into the dialog's own parameter set, and the OK handler
                    // copies back only the listed fields.
                    obj.CopyTo(action.PageParams);
                    action.ExecuteModal();
                    action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        obj["qty"] = action.PageParams["qty"];
                        if (!isPdmode)
                        {
                            obj["price"] = action.PageParams["price"];
                            obj["total"] = action.PageParams["total"];
                        }
                        obj["jobnumber"] = action.PageParams["jobnumber"];
                        obj["szMode"] = action.PageParams["szMode"];
                        if (action.PageParams.GetValue<string>("outfactorydate") != "")
                        {
                            obj["outfactorydate"] = action.PageParams.GetValue<DateTime>("outfactorydate").ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            obj["outfactorydate"] = "";
                        }

                        if (action.PageParams.GetValue<string>("usefulenddate") != "")
                        {
                            obj["usefulenddate"] = action.PageParams.GetValue<string>("usefulenddate", string.Empty);
                        }
                        else
                        {
                            obj["usefulenddate"] = "";
                        }

                        // Flags whether another grid row has the same price, dates and batch
                        // number as the edited values; the flag travels in obj but CheckAndSave
                        // does not pass it on.
                        obj["HadDeplicateRecord"] = HadDeplicateRecord(obj);
                        obj["szkwstr"] = action.PageParams["szkwstr"];
                        obj["sltypeid"] = action.PageParams["sltypeid"];

                        CheckAndSave(obj);
                    };
                    break;
                case 'D'://删除

                    //无行上数据
                    if (RowIsEmpty())
                        return;
                    // RowIsEmpty above already read SelectedRowData, so this index check runs
                    // after that read.
                    if (Form.MainGrid.SelectedRowIndex < 0)
                        return;
                    data = Form.MainGrid.SelectedRowData;
                    string temp = "您确定要删除该记录吗?";
                    // Nothing is deleted unless the operator confirms; the callback runs only on
                    // OK.
                    GraspMessageBox.ConfirmOk(temp,
                        delegate
                        {
                            string goodsorderid = data.GetValue<string>("goodsorderid");
                            // A row without a goodsorderid has nothing stored to delete.
                            if (string.IsNullOrEmpty(goodsorderid)) { return; }

                            obj["cmode"] = "W";
                            // PY mode deletes from the opening physical-stock table, otherwise
                            // from the opening stock table. The row's order id is sent as an
                            // integer in custom1.
                            obj["dbname"] = PageParams.GetValue<string>("pdmode", string.Empty) == "PY" ? "IniPhysicalStocks" : "IniGoodsStocks";
                            obj["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                            obj["btypeid"] = string.Empty;
                            obj["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                            obj["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                            obj["kwtypeid"] = data.GetValue<string>("kwtypeid", string.Empty);
                            obj["custom1"] = Convert.ToInt32(goodsorderid);
                            obj["operatorid"] = UserInfo.UserID;
                            obj["pdmode"] = this.PageParams.GetValue<string>("pdmode", string.Empty);
                            // A negative result is reported as a database error. Otherwise the
                            // page is reloaded and the selection restored.
                            Service.DeleteInitGoodsStocks(obj, result =>
                            {
                                UIUtils.CheckError(result < 0, "数据库操作错误");
                                int rowIndex = Form.MainGrid.SelectedRowIndex;
                                int rowCount = Form.MainGrid.RowCount;
                                // If the deleted row was the last and not the only one, selection
                                // moves to the new last row. For example, rowIndex 4 of 5 rows
                                // gives index 3 of 4; otherwise the same index stays selected,
                                // such as 2.
                                Form.MainGrid.Pager.RefreshPage(delegate()
                                {
                                    if (Form.MainGrid.DataSource.Count > 0)
                                    {
                                        Form.MainGrid.SelectedRowIndex = (rowIndex == rowCount - 1 && rowIndex != 0)
                                            ? Form.MainGrid.RowCount - 1
                                            : rowIndex;
                                    }
                                });
                            });

                        });
                    break;
                // Product-pick mode starts from zero quantities with szMode "ADD1", so
                // CheckAndSave returns the batch to the caller instead of writing opening stock.
                case 'P'://链接商品选择按钮
                    obj["stockqty"] = 0;
                    obj["qty"] = 0;
                    obj["price"] = 0;
                    obj["total"] = 0;
                    obj["outfactorydate"] = "";
                    obj["jobnumber"] = "";

                    obj["goodsorderid"] = 0;   //订单
                    obj["goodsorder"] = 0;     //订单号
                    obj["goodsid"] = 0;
                    obj["goodsbatchid"] = string.Empty;
                    obj["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", string.Empty);
                    obj["szMode"] = "ADD1"; // 特殊处理，不属于新增或修改模式.
                    obj["dholqty"] = 0;
                    obj["dholInqty"] = 0;
                    obj["pdmode"] = PageParams.GetValue<string>("pdmode", string.Empty);

                    action = new GetPtypeJobPriceKWAction();
                    action.PageParams = obj;
                    action.ExecuteModal();
                    action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        obj["qty"] = action.PageParams["qty"];
                        if (!isPdmode)
                        {
                            obj["price"] = action.PageParams["price"];
                            obj["total"] = action.PageParams["total"];
                        }
                        obj["outfactorydate"] = action.PageParams["outfactorydate"];
                        obj["usefulenddate"] = action.PageParams["usefulenddate"];
                        obj["jobnumber"] = action.PageParams["jobnumber"];
                        obj["szMode"] = action.PageParams["szMode"];
                        obj["sndetails"] = action.PageParams.GetValue<IList>("sndetails", null);
                        // Serial details are also kept in this page's own PageParams so they stay
                        // available after the dialog closes.
                        PageParams["sndetails"] = action.PageParams.GetValue<IList>("sndetails", null);
                        obj["mxm"] = action.PageParams.GetValue<string>("mxm", string.Empty);
                        obj["dholqty"] = action.PageParams["dholqty"];
                        obj["dholinqty"] = action.PageParams["dholinqty"];
                        obj["goodsbatchid"] = action.PageParams.GetValue<string>("goodsbatchid", string.Empty);
                        obj["sltypeid"] = action.PageParams["sltypeid"];

                        CheckAndSave(obj);
                    };
                    break;
            }
        }

        /// <summary>
        /// 验证、保存
        /// </summary>
        /// <param name="obj"></param>
        private void CheckAndSave(IHashObject obj)
        {
            // The server first validates the batch number. A false result ends the save with no
            // further action.
            Service.CheckPtypeJobNumber(obj, result =>
            {
                if (!result) { return; }

                // In pick mode nothing is saved: the entered batch is written into GoodsTemp and
                // the form closes with OK.
                if (obj.GetValue<string>("szMode", string.Empty) == "ADD1")
                {
                    this.SetGoodsTemp(obj);
                    Form.DoOk();
                    return;
                }

                IHashObject objParam = new HashObject();
                objParam["ptypeid"] = obj["ptypeid"];
                objParam["ktypeid"] = obj["ktypeid"];
                objParam["btypeid"] = string.Empty;
                objParam["etypeid"] = string.Empty;
                objParam["kwtypeid"] = obj["kwtypeid"];
                objParam["sltypeid"] = obj["sltypeid"];
                objParam["qty"] = obj["qty"];
                // PY mode always sends price and total as 0, whatever the dialog held.
                objParam["price"] = isPdmode ? 0 : obj["price"];
                objParam["total"] = isPdmode ? 0 : obj["total"];
                objParam["blockno"] = obj["jobnumber"];
                objParam["prodate"] = obj["outfactorydate"];
                objParam["usefulenddate"] = obj["usefulenddate"];
                objParam["vchtype"] = 0;
                objParam["vchcode"] = 0;
                objParam["olddlyorder"] = 0;
                objParam["billdate"] = string.Empty;
                // costmode takes the lmode value set in AddData, so obj must come from the add,
                // modify or pick path.
                objParam["costmode"] = obj["lmode"];
                objParam["atypeid"] = "0000100001";
                objParam["period"] = "00";
                objParam["goodsno"] = 0;
                // dcosttotal is filled with the total.
                objParam["dcosttotal"] = isPdmode ? 0 : obj["total"];
                objParam["orderid"] = 0;
                objParam["ucode"] = 0;
                objParam["urate"] = 1;
                objParam["vchcode"] = 0;
                objParam["billdate"] = string.Empty;
                objParam["inputzero"] = 0;
                objParam["goodsorderid"] = obj["goodsorderid"];
                objParam["goodsorder"] = obj["goodsorder"];
                objParam["szMode"] = obj["szMode"];
                objParam["pgmancode"] = obj["pgmancode"];
                objParam["kwmancode"] = obj["kwmancode"];
                objParam["goodsbatchid"] = obj["goodsbatchid"];
                objParam["szkwstr"] = obj["szkwstr"];
                objParam["pdmode"] = this.PageParams.GetValue<string>("pdmode", string.Empty);

                // The callback rebuilds the row from the values sent, plus the order id and order
                // number the server returns.
                Service.ModInitGoodsStocks(objParam, objResult =>
                {
                    Carpa.Collections.IHashObject newinidata;
                    int rowIndex = Form.MainGrid.SelectedRowIndex;
                    newinidata = new Carpa.Collections.HashObject();
                    newinidata["ptypeid"] = objParam.GetValue<string>("ptypeid");
                    newinidata["qty"] = objParam.GetValue<string>("qty");
                    newinidata["price"] = objParam.GetValue<string>("price");
                    newinidata["total"] = objParam.GetValue<string>("total");
                    newinidata["outfactorydate"] = objParam.GetValue<string>("prodate");
                    newinidata["usefulenddate"] = objParam.GetValue<string>("usefulenddate");
                    newinidata["kwtypeid"] = objParam.GetValue<string>("kwtypeid");
                    newinidata["jobnumber"] = objParam.GetValue<string>("blockno");
                    newinidata["goodsorderid"] = objResult.GetValue<string>("GoodsOrderID");
                    newinidata["goodsorder"] = objResult.GetValue<string>("GoodsOrder");
                    newinidata["pgholinqty"] = objParam.GetValue<decimal>("dholinqty");
                    newinidata["szkwstr"] = objParam.GetValue<string>("szkwstr");

                    string szMode = objParam.GetValue<string>("szMode");
                    // After an add the page is reloaded. A previous selection of -1 (no row)
                    // becomes row 0; otherwise the same index is selected again.
                    if (szMode == "ADD")
                    {
                        Form.MainGrid.Pager.RefreshPage(delegate()
                        {
                            if (szMode == "ADD")
                            {
                                Form.MainGrid.SelectedRowIndex = (rowIndex == -1) ? 0 : rowIndex;
                            }
                        });
                    }
                    else if (szMode == "MOD")
                    {
                        // After a modify only the edited row is replaced with newinidata; the page
                        // is not reloaded.
                        Form.MainGrid.ModifyRowData(rowIndex, newinidata, true);
                    }
                });
            });
        }

        /// <summary>
        /// 设置商品的引用信息.
        /// </summary>
        /// <param name="data"></param>
        private void SetGoodsTemp(IHashObject data)
        {
            // Fills the result returned to the caller. GoodsTemp must already exist, which
            // InitGoodsTemp ensures in picker mode.
            string ptypeId = PageParams.GetValue<string>("ptypeid", string.Empty);
            IHashObject cachedData = AppUtilsClient.GetbaseInfoCach("ptype", ptypeId);
            GoodsTemp["ptypeid"] = ptypeId;
            GoodsTemp["pusercode"] = cachedData.GetValue<string>("pusercode", string.Empty);
            GoodsTemp["pfullname"] = cachedData.GetValue<string>("pfullname", string.Empty);
            GoodsTemp["pgmancode"] = cachedData.GetValue<string>("capgmancode", string.Empty);
            GoodsTemp["snmancode"] = cachedData.GetValue<string>("casnmancode", string.Empty);
            GoodsTemp["kwmancode"] = cachedData.GetValue<string>("cakwmancode", string.Empty);
            GoodsTemp["sltypeid"] = data["sltypeid"];
            GoodsTemp["kwtypeid"] = data["kwtypeid"];
            GoodsTemp["outfactorydate"] = data["outfactorydate"];
            GoodsTemp["usefulenddate"] = data["usefulenddate"];
            GoodsTemp["jobnumber"] = data["jobnumber"];
            GoodsTemp["goodsid"] = data["goodsid"];
            GoodsTemp["goodsorder"] = data["goodsorder"];
            GoodsTemp["goodsorderid"] = data["goodsorderid"];
            GoodsTemp["goodsbatchid"] = data["goodsbatchid"];
            GoodsTemp["stockqty"] = data.GetValue<decimal>("stockqty", 0);
            GoodsTemp["qty"] = data.GetValue<decimal>("qty", 0);
            GoodsTemp["price"] = 0;
            GoodsTemp["total"] = 0;
            // Unit cost is total divided by quantity, formatted as a price. For example, total 50
            // and qty 4 give 12.5 before formatting; qty 0 gives 0, which avoids a division by
            // zero.
            GoodsTemp["costprice"] = (data.GetValue<decimal>("qty", 0) != 0 ? FormatData.FormatPrice(data.GetValue<decimal>("total", 0) / data.GetValue<decimal>("qty", 0)) : 0);
            GoodsTemp["costmode"] = 3;
            GoodsTemp["sndetails"] = data.GetValue<IList>("sndetails", null);
            GoodsTemp["pgdetailstr"] = data.GetValue<string>("mxm", string.Empty);
            GoodsTemp["pgholqty"] = data.GetValue<decimal>("dholqty", 0);
            GoodsTemp["pgholinqty"] = data.GetValue<decimal>("dholinqty", 0);
            GoodsTemp["szmode"] = "NEW";
        }

        //是否有重复的记录
        private bool HadDeplicateRecord(IHashObject obj)
        {
            // Checks every grid row except the selected one and stops at the first row whose
            // price, production date, expiry date and batch number all match obj.
            bool re = false;

            int rowIndex = Form.MainGrid.SelectedRowIndex;

            //循环查找是不是有重复范围的项
            for (int i = 0; i < Form.MainGrid.RowCount; ++i)
            {
                if (i == rowIndex)
                    continue;
                IHashObject data = Form.MainGrid.GetRowData(i);

                //价格、生产日期、到期日期、批次号都相同即视为重复
                if (data.GetValue<decimal>("price") == obj.GetValue<decimal>("price") //价格
                    && data.GetValue<string>("outfactorydate") == obj.GetValue<string>("outfactorydate")//生产日期
                    && data.GetValue<string>("usefulenddate") == obj.GetValue<string>("usefulenddate")//到期日期
                    && data.GetValue<string>("jobnumber") == obj.GetValue<string>("jobnumber"))//批次号
                {
                    re = true;
                    break;
                }
            }

            return re;
        }

        /// <summary>
        /// 当前数据是否为空行？
        /// </summary>
        /// <returns></returns>
        private bool RowIsEmpty()
        {
            // A row counts as empty only when all six fields are missing or empty. A row with any
            // one of them set, such as qty 0, is not empty.
            IHashObject data = Form.MainGrid.SelectedRowData;

            string qty = data.GetValue<string>("qty", string.Empty),
                   price = data.GetValue<string>("price", string.Empty),
                   total = data.GetValue<string>("total", string.Empty),
                   outfactorydate = data.GetValue<string>("outfactorydate", string.Empty),
                   jobnumber = data.GetValue<string>("jobnumber", string.Empty),
                   goodsorderid = data.GetValue<string>("goodsorderid", string.Empty);

            bool re = string.IsNullOrEmpty(qty) && string.IsNullOrEmpty(price) && string.IsNullOrEmpty(total)
                   && string.IsNullOrEmpty(outfactorydate) && string.IsNullOrEmpty(jobnumber) && string.IsNullOrEmpty(goodsorderid);

            return re;
        }

        #endregion

        #region"选择生成期初或供生成商品数据操作.
        /// <summary>
        /// In opening-balance mode a double-click is left to DoMainGridRowDoubleClick; in other
        /// modes it selects the row and closes with OK.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (cPubLib != "I")
            {
                ChooseData(true);
            }
        }

        //选择
        internal void DoSelect(object sender, EventArgs e)
        {
            ChooseData(true);
        }

        //-------------------------------------------------------------------------
        //   处理“确定”按钮
        //-------------------------------------------------------------------------
        private void ChooseData(bool okFlag)
        {
            // Both callers pass true. False would close the form without returning a result.
            if (okFlag)
            {
                if (cPubLib == "P")
                {
                    var rowData = Form.MainGrid.SelectedRowData;
                    // An empty or null selection skips the copy but still closes with OK, so the
                    // caller gets the defaults from InitGoodsTemp.
                    if (rowData != null && rowData.Count != 0) // 未选中数据时进行处理
                    {
                        // The row's qty is copied into stockqty before the whole row is merged
                        // into GoodsTemp.
                        rowData["stockqty"] = rowData.GetValue<decimal>("qty", 0);
                        rowData.CopyTo(GoodsTemp);
                    }
                }
                Form.DoOk();
            }
            else
            {
                Form.Close();
            }
        }
        #endregion

        /// <summary>
        /// 双击动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoMainGridRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject obj;
            obj = Form.MainGrid.SelectedRowData;
            if (obj == null)
            {
                return;
            }
            // A double-click edits only when the Modify button is visible, which IniForm allows
            // only in opening-balance mode before the books are opened.
            if (Form.Modify.IsVisible)
            {
                DoModify(sender, e);
            }
        }

        /// <summary>
        /// 弹出菜单显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGridPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Removes the first "定位" item and then the first "过滤" item. Each loop stops right
            // after its removal, so it never continues over a collection it has just changed.
            PopupMenu popu = e.PopupMenu;
            foreach (MenuItem item in popu.Items)
            {
                if (item.Text.Trim() == "定位")
                {
                    popu.Items.Remove(item);
                    break;
                }
            }
            foreach (MenuItem item in popu.Items)
            {
                if (item.Text.Trim() == "过滤")
                {
                    popu.Items.Remove(item);
                    break;
                }
            }
        }

        #endregion

        /// <summary>
        /// After the grid resets, the data for the location picked in the combo is loaded again.
        /// </summary>
        internal void MainGrid_AfterReset(object sender, EventArgs e)
        {
            SetGridData(Form.Kwtype.SelectedIndex);
        }

        /// <summary>
        /// 完成录入工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            //期初库存录入 进入“总期初余额录入”界面.
            if (cPubLib == "I")
            {
                // All page parameters are sent to the server to fetch every batch of this product
                // and warehouse, not just the rows on the current page.
                IHashObject obj = new HashObject();
                PageParams.CopyTo(obj);

                IList batchList = Service.GetAllGoodsBatchKuCunData(obj);
                decimal allQty = 0, allTotal = 0;
                foreach (IHashObject item in batchList)
                {
                    // Each batch's quantity and total are rounded before they are added. For
                    // example, totals 1.005 and 2 sum the already-rounded values.
                    allQty += FormatData.FormatQty(item.GetValue<decimal>("qty", 0));
                    allTotal += FormatData.FormatTotal(item.GetValue<decimal>("total", 0));
                }
                // The sums go back to the caller through PageParams, and DoOk closes the form.
                PageParams["allQty"] = allQty;
                PageParams["allTotal"] = allTotal;
                Form.DoOk();
            }
            else
            {
                //非期初,直接关闭窗口.
                Form.Close();
            }
        }

        /// <summary>
        /// 初始化统一返回的值.
        /// </summary>
        private void InitGoodsTemp()
        {
            // Creates GoodsTemp only when the caller has not supplied one, then resets the batch
            // fields to empty values and zeros.
            if (GoodsTemp == null)
                GoodsTemp = new HashObject();
            GoodsTemp["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
            GoodsTemp["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", string.Empty);
            GoodsTemp["outfactorydate"] = "";
            GoodsTemp["usefulenddate"] = "";
            GoodsTemp["jobnumber"] = "";
            GoodsTemp["goodsid"] = 0;
            GoodsTemp["goodsorder"] = 0;
            GoodsTemp["goodsorderid"] = 0;
            GoodsTemp["costprice"] = 0;
            GoodsTemp["qty"] = 0;
        }

        internal void DoKwtypeChange(object sender, EventArgs e)
        {
            // Reloads the grid for the newly chosen location.
            SetGridData(Form.Kwtype.SelectedIndex);
        }

        /// <summary>
        /// 设置gird数据及其外观
        /// </summary>
        /// <param name="rowIndex"></param>
        private void SetGridData(int rowIndex)
        {
            // The argument is an index into the Kwtype combo, not a grid row. Its value becomes
            // kwtypeid in PageParams, and the pager reloads with those parameters.
            string kwtypeid = FormatData.ObjToString(Form.Kwtype.Items[rowIndex].Value);
            PageParams["kwtypeid"] = kwtypeid;
            // After the reload the combo items are refreshed and the same index is selected again,
            // which keeps the user's choice.
            Form.MainGrid.Pager.Refresh(PageParams, delegate()
            {
                Form.Kwtype.RefreshItems();
                Form.Kwtype.SelectedIndex = rowIndex;

                Form.Kwtype.Focus(true);
            });

            // With a specific location chosen, the location sub-fields are disabled and their
            // columns hidden because every row shares them. With "all" (empty) they are enabled
            // and shown.
            XWBaseInfoColumn xwColumn = (XWBaseInfoColumn)Form.MainGrid.FindColumn("kwtypeid");
            if (!CustomString.Empty(kwtypeid))
            {
                xwColumn.DisableFields = "kwusercode,kwfullname,kwname,kwcomment,kwnamepy";
            }
            else
            {
                xwColumn.DisableFields = "";
            }

            Column kwusercode = Form.MainGrid.FindColumn("kwtypeid_kwusercode");
            if (kwusercode != null)
            {
                kwusercode.IsVisible = CustomString.Empty(kwtypeid);
            }

            Column kwfullname = Form.MainGrid.FindColumn("kwtypeid_kwfullname");
            if (kwfullname != null)
            {
                kwfullname.IsVisible = CustomString.Empty(kwtypeid);
            }

            Column kwname = Form.MainGrid.FindColumn("kwtypeid_kwname");
            if (kwname != null)
            {
                kwname.IsVisible = CustomString.Empty(kwtypeid);
            }

            Column kwcomment = Form.MainGrid.FindColumn("kwtypeid_kwcomment");
            if (kwcomment != null)
            {
                kwcomment.IsVisible = CustomString.Empty(kwtypeid);
            }

            Column kwnamepy = Form.MainGrid.FindColumn("kwtypeid_kwnamepy");
            if (kwnamepy != null)
            {
                kwnamepy.IsVisible = CustomString.Empty(kwtypeid);
            }
        }

        /// <summary>
        /// 修改货位选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChangeSL(object sender, EventArgs e)
        {
            // Opens the base-info selector for locations of the current warehouse and product; on
            // OK the chosen location filters the grid.
            TcBasePageAction actionTC = new TcBasePageAction();

            //消息接收
            GraspXWSelectorEdit editor = new GraspXWSelectorEdit();
            editor.TypeName = "sltype";
            // The registered warehouse selector mode is cloned before the location unit and
            // filters are added.
            GraspControls.Tc.SelectorMode mode = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
            mode.Units.Add(GraspControls.Tc.SelectorUnit.库位);
            mode.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
            mode.Param["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
            editor.Mode = mode;
            actionTC.Form.Tag = editor;

            actionTC.PageParams["basetype"] = "sl";
            actionTC.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
            {
                IHashObjectList dataList = ((TcBasePageAction)actionTC.Form.Action).ReturnRowDataList;
                // Only the first returned row is used, and at least one row is expected on OK.
                PageParams["sltypeid"] = dataList[0].GetValue<string>("sltypeid").ToString();//货位id
                Form.SLtype.Text = PageParams.GetValue<string>("sltypeid", "") == "" ? "全部货位" : AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", PageParams.GetValue<string>("sltypeid", "00000"), "slfullname").ToString();   //显示选择的

                int rowIndex = Form.MainGrid.SelectedRowIndex;
                int rowCount = Form.MainGrid.RowCount;
                // The page reloads with the new location filter, and the first row is selected
                // when any rows exist.
                Form.MainGrid.Pager.RefreshPage(PageParams, delegate()
                {
                    if (Form.MainGrid.DataSource.Count > 0)
                    {
                        Form.MainGrid.SelectedRowIndex = 0;
                    }
                });
            });
            // The OK handler is attached before the selector opens modally.
            actionTC.ExecuteModal();
        }
    }
}
