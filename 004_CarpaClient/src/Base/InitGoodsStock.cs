/*
 * Shows the opening (期初) goods stock as a paged report grid and lets the user change it. InitPage
 * builds the filter box and the bottom buttons, and shows or enables them from SysData flags
 * (iniover, TraDevVersion) and the BrMode page parameter. AppendGridColumns defines the columns
 * that the handlers later read back from the selected row. An edit goes from a button or
 * double-click through rights and row checks to a modal dialog, then through CheckAndSave or
 * ModiSideqty to the page service, and ends by refreshing the current page and re-selecting the
 * old row. PageParams is the shared state: ktypeid, parid, filter and BrMode steer both the
 * handlers and every grid reload.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Tc;
using GraspControls;
using GraspControls.Tc;
using System.Collections;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient.Vch;

namespace CarpaClient.Base
{
    /// <summary>
    /// Generic over the page service proxy, so a subclass can supply a derived
    /// InitGoodsStockServiceProxy. Service calls such as CheckDate, ModInitGoodsStocks and
    /// ModSideQty then go through that proxy. NewInputPage, NewStockListPage and BatchDetailsShow
    /// are virtual, so a subclass can swap the dialogs and pages they open.
    /// </summary>
    public class InitGoodsStock<TProxy> : ReportPage<TProxy> where TProxy : InitGoodsStockServiceProxy, new()
    {
        #region 重载

        /// <summary>
        /// 定义查看限额
        /// </summary>
        /// <returns>返回限额项Id</returns>
        public override int Limit() { return (int)OperatorLimitItems.InitQty; }

        /// <summary>
        /// 定义限额类型
        /// </summary>
        /// <returns>返回限额类型</returns>
        public override OperatorLimit LimitType() { return OperatorLimit.LookOver; }

        /// <summary>
        /// Masks the cost figures when the operator lacks the MtypeCost Show right. It runs once at
        /// the end of InitPage and again on every data bind, so rows loaded later are masked too.
        /// </summary>
        internal void DoCostLimit()
        {
            if (!LimitUtils.Limit((int)OperatorLimitItems.MtypeCost, (OperatorLimit)LimitTypeList.Show))
            {
                // P1 is the 成本均价 column (total/qty) and total is 库存金额. Both are replaced in the
                // grid, so neither the average price nor the amount can be read.
                ReportCommon.ReplaceToMack(MainForm.Grid, "P1", "total");
            }
        }

        
        //加载基本内容
        public override void Initialize()
        {
            // The base initialization has to run before the grid's ConfigID is set, so this page's
            // column configuration is applied on top of it.
            base.Initialize();
            MainForm.Grid.ConfigID = (int)ConfigId.InitStockPtype;
        }

        /// <summary>
        /// Builds the toolbar and buttons, then decides from system data and page parameters which
        /// of them are enabled or visible. The grid events are wired here, so the bind and
        /// double-click handlers below only take effect after this runs.
        /// </summary>
        protected override void InitPage()
        {
            // The filter's SelectedIndex is what DoFilterChange stores in PageParams["filter"].
            // Because the three items are added in order with Values 0, 1 and 2, each index equals
            // its item's Value: 0 全部, 1 hides zero-quantity rows, 2 shows only zero-quantity rows.
            DropDownEdit defDownButton = new DropDownEdit { Label = "过滤", Name = "Filter", SelectedIndex = 0, Width = 150, DropDownStyle = DropDownStyle.DropDownList };
            defDownButton.Change += DoFilterChange;
            ListItem listItem = new ListItem(); listItem.Text = "全部"; listItem.Value = 0;
            defDownButton.Items.Add(listItem);
            ListItem listItem1 = new ListItem(); listItem1.Text = "不显示数量为0的行"; listItem1.Value = 1;
            defDownButton.Items.Add(listItem1);
            ListItem listItem2 = new ListItem(); listItem2.Text = "只显示数量为0的行"; listItem2.Value = 2;
            defDownButton.Items.Add(listItem2);
            // Each control is added both to MainForm.Controls and to a toolbar. The handlers later
            // look the controls up by Name through MainForm.FindControl, for example "ChangeInit",
            // "ModifyDeputyUnitQty" and "Filter".
            MainForm.Controls.Add(defDownButton);
            MainForm.ThirdRight.Items.Add(defDownButton);
            //商品期初余额
            Button changeInit = new Button
            {
                Text = "修改期初",
                Name = "ChangeInit",
                Width = 65
            };
            // 修改期初 opens the per-row edit (DoChangeInit). Its IsEnabled state is reused in
            // DoRowDoubleClick to decide whether a double-click edits the row.
            changeInit.Click += DoChangeInit;
            MainForm.Controls.Add(changeInit);
            MainForm.BottomLeft.Items.Add(changeInit);
            //选择仓库
            Button selectKtype = new Button
            {
                Text = "选择仓库",
                Name = "SelectKtype",
                Width = 65
            };
            selectKtype.Click += DoSelectKtype;
            MainForm.Controls.Add(selectKtype);
            MainForm.BottomLeft.Items.Add(selectKtype);
            //商品分布
            Button ptypeDistribution = new Button
            {
                Text = "商品分布",
                Name = "PtypeDistribution",
                Width = 65
            };
            ptypeDistribution.Click += DoPtypeDistribution;
            MainForm.Controls.Add(ptypeDistribution);
            MainForm.BottomLeft.Items.Add(ptypeDistribution);
            //批次详情
            Button batchDetails = new Button
            {
                Text = "批次详情",
                Name = "BatchDetails",
                Width = 65
            };
            // 批次详情 is also reached from DoChangeInit for any product whose costmode is not 0.
            batchDetails.Click += DoBatchDetails;
            MainForm.Controls.Add(batchDetails);
            MainForm.BottomLeft.Items.Add(batchDetails);
            //修改单据方式
            Button billVchMode = new Button
            {
                Text = "单据方式",
                Name = "BillVchMode",
                Width = 65
            };
            billVchMode.Click += DoBillVchMode;
            MainForm.Controls.Add(billVchMode);
            MainForm.BottomLeft.Items.Add(billVchMode);
            //库存列表
            Button stockList = new Button
            {
                Text = "库存列表",
                Name = "StockList",
                Width = 65
            };
            stockList.Click += DoStockList;
            MainForm.Controls.Add(stockList);
            MainForm.BottomLeft.Items.Add(stockList);
            //修改副单位数量
            Button modifyDeputyUnitQty = new Button
            {
                Text = "修改副单位数量",
                Name = "ModifyDeputyUnitQty",
                IsVisible = false,
                Width = 65
            };
            // The button starts hidden. Below, it is shown and relabelled for TraDevVersion 1, 3
            // or 4, and DoModifyDeputyUnitQty branches on the same three values.
            modifyDeputyUnitQty.Click += DoModifyDeputyUnitQty;
            MainForm.Controls.Add(modifyDeputyUnitQty);
            MainForm.BottomLeft.Items.Add(modifyDeputyUnitQty);
            //注入的仓库过滤！
            if ((int)ServerContext["stockNumber"]==-1)
            {
                // When the server context's stockNumber is -1, the warehouse is fixed to
                // OutKTypeID / OutKFullName and the warehouse selector is disabled, so every
                // reload stays on that warehouse.
                selectKtype.IsEnabled = false;
                PageParams["ktypeid"] = ServerContext["OutKTypeID"].ToString();
                PageParams["kfullname3"] = ServerContext["OutKFullName"].ToString();
                MainAction.UpdateLable(PageParams);
            }
            //参数
            if (SysData.GetSysData("iniover").ToString() == "0")
            {
                // An iniover value of "0" enables 修改期初 and 单据方式. Any other value, which the
                // messages treat as opening setup being finished, disables both.
                changeInit.IsEnabled = true;
                billVchMode.IsEnabled = true;
            }
            else
            {
                changeInit.IsEnabled = false;
                billVchMode.IsEnabled = false;
            }
            //商品副单位资料
            if (SysData.TraDevVersion == 1)
            {
                // Version 1 shows the button as the side-unit quantity editor and widens it to 100
                // so the longer label fits.
                modifyDeputyUnitQty.IsVisible = true;
                modifyDeputyUnitQty.Width = 100;
                modifyDeputyUnitQty.Text = "修改副单位数量";
            }
            //商品序列号资料
            if (SysData.TraDevVersion == 3)
            {
                modifyDeputyUnitQty.IsVisible = true;
                modifyDeputyUnitQty.Text = "序列号";
            }
            //商品库位资料
            if (SysData.TraDevVersion == 4)
            {
                modifyDeputyUnitQty.IsVisible = true;
                modifyDeputyUnitQty.Text = SysData.KwTypeName + "明细";
            }
            // The tree is visible only when BrMode is "N" and SysCon.DirBoard is true. The `true
            // &&` does not change the result. DoBeforDataBind applies the same rule to the board
            // on each bind.
            MainForm.BaseInfoTreeView.IsVisible = (PageParams.GetValue<string>("BrMode") == "N") ? true && SysCon.DirBoard : false;

            // BrMode "N" is the main page. The stock-list page opened by DoStockList gets BrMode
            // "L", so it takes the else branch, gets the 列表 title and hides the five buttons that
            // act on a warehouse or batch.
            if (PageParams["BrMode"].ToString() == "N")
            {
                Form.Title = "期初库存商品";
            }
            else
            {
                Form.Title = "期初库存商品列表";
                selectKtype.IsVisible = false;
                ptypeDistribution.IsVisible = false;
                batchDetails.IsVisible = false;
                billVchMode.IsVisible = false;
                stockList.IsVisible = false;
            }
            
            // The printed report name follows the title chosen just above, trimmed, so the main
            // page and the list page print under different names.
            MainForm.PrintReport.ReportName = Form.Title.Trim();
            MainForm.PageTitle.Text = Form.Title;
            // parid and ptypeid tie the grid to the product tree. DoRowDoubleClick and the tree
            // click change parid to move into a product class.
            MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
            MainForm.BaseInfoTreeView.TreeNodeClick += new EventHandler(BaseInfoTreeView_TreeNodeClick);
            MainForm.Grid.ParentIdParam = "parid";
            MainForm.Grid.TypeIdField = "ptypeid";
            
            ReportCommon.ForBack(MainForm, false, "", "");

            (MainForm.Grid as DataGrid).BeforeDataBind += DoBeforDataBind;
            (MainForm.Grid as DataGrid).AfterDataBind += DoAfterDataBind;
            (MainForm.Grid as DataGrid).RowDoubleClick += DoRowDoubleClick;


            // Applies the cost mask once the columns and events are set up. DoBeforDataBind
            // repeats it for each later bind.
            DoCostLimit();
        }

        /// <summary>
        /// Defines the report columns. Several columns are kept in the grid because the handlers
        /// read them from SelectedRowData: goodsorderid, sonnum, the pgmancode/snmancode/kwmancode
        /// fields, szkwstr and ptypetype.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> udColumn = new List<Column>();
            
            udColumn.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            udColumn.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwptypeid", false, true, false, false, false));
            udColumn.Add(HHColumn.PtypeColumn("basebarcode", "", "ptypeid", true, true, "*@#$%8", false));
            udColumn.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
            // Version 2 adds the pg detail columns that DoRowDoubleClick and DoAfterDataBind work
            // with. Version 3 adds the serial-number columns that LoadSnDetailData fills.
            if (SysData.TraDevVersion == 2)
            {
                ReportCommon.AddpgDetailField(udColumn, "", true, false);
            }
            if (SysData.TraDevVersion == 3)
            {
                ReportCommon.AddSNGridField(udColumn);
            }
            udColumn.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            // The text column unitqty is refilled from qty on every bind by NewAddUnitQtyColumn in
            // DoBeforDataBind.
            udColumn.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left, 0));
            // The third argument of the side-unit quantity column is true only for TraDevVersion
            // 1, the same version that shows the side-unit button.
            udColumn.Add(HHColumn.QtyColumn("副单位数量", "sideqty", (SysData.TraDevVersion == 1) ? true : false, true));
            // The average cost is computed per row as total/qty. For example, total 150 and qty 10
            // give a P1 of 15. DoCostLimit masks this column and total when the cost right is
            // missing.
            udColumn.Add(HHColumn.ExpressionNumberColumn("成本均价", "P1", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            udColumn.Add(HHColumn.TotalColumn("库存金额", "total", true, true));
            // goodsorderid is read by ModiInI and CheckAndSave, which sends it as oldgoodsorderid.
            udColumn.Add(HHColumn.IntColumn("自增ID", "goodsorderid", false, true));
            udColumn.Add(HHColumn.IntColumn("Ucode", "Ucode", false, true));
            // sonnum above zero marks a product class row. Editing, batch details and serial views
            // refuse such rows, and a double-click on one drills into it.
            udColumn.Add(HHColumn.TextColumn("", "sonnum", false, true, HorizontalAlignment.Left, 0));
            udColumn.Add(HHColumn.PtypeColumn("pgmancode", "", "ptypeid", false, true, "*@#$%8", false));
            udColumn.Add(HHColumn.PtypeColumn("snmancode", "", "ptypeid", false, true, "*@#$%8", false));
            udColumn.Add(HHColumn.PtypeColumn("kwmancode", "", "ptypeid", false, true, "*@#$%8", false));
            udColumn.Add(HHColumn.TextColumn("szkwstr", "szkwstr", false, true, HorizontalAlignment.Left, 0));
            udColumn.Add(HHColumn.PtypeColumn("ptypetype", "", "ptypeid", false, true, "*@#$%8", false));
            return udColumn;
        }

        #endregion

        /// <summary>
        /// Edits the opening quantity and amount of the selected product in the chosen warehouse.
        /// Each guard either returns quietly (a failed row or right check) or reports its message,
        /// before any service call is made.
        /// </summary>
        internal void DoChangeInit(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            // Two rights are needed, MtypeProfess Modify and InitQty BeginBussiness. If either is
            // missing, the method returns without a message of its own.
            if (!LimitUtils.Limit((int)OperatorLimitItems.MtypeProfess, (OperatorLimit)LimitTypeList.Modify))
            {
                return;
            }
            if (!LimitUtils.Limit((int)OperatorLimitItems.InitQty, (OperatorLimit)LimitTypeList.BeginBussiness))
            {
                return;
            }
            IHashObject data = (MainForm.Grid as DataGrid).SelectedRowData;
            string tempPtypeID = data.GetValue<string>("ptypeid", string.Empty);
            // A ktypeid that is empty or "00000" means the grid shows totals over all warehouses,
            // which cannot be edited. The user must pick one warehouse first.
            UIUtils.CheckError(PageParams.GetValue<string>("ktypeid", string.Empty) == string.Empty || PageParams.GetValue<string>("ktypeid", string.Empty) == "00000", "现在为所有仓库合计值,请先选择某一仓库");
            UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, "不可修改某一类商品!");
            // The product is first checked through the page service. Everything after that,
            // including the log entry, runs in the callback that CheckDate gives a result to.
            Service.CheckDate(tempPtypeID, result =>
            {
                CarpaClient.Common.BusinessComm.WriteLog((MainForm as ReportBasePageForm).Title, "修改", "");
                //获得商品成本算法
                var ptypeService = new PtypeEditServiceProxy();
                // The cost mode is read from the product service each time, not from the grid row.
                int lmode = ptypeService.GetPtypeInfo(tempPtypeID).GetValue<int>("costmode");
                oldRowIndex = (MainForm.Grid as DataGrid).SelectedRowIndex;
                // Cost mode 0 is edited in place through ModiInI, and only while iniover is "0".
                // Any other cost mode goes to the batch details dialog. DoBatchDetails refuses
                // cost mode 0, so the two paths split the products between them.
                switch (lmode)
                {
                    case 0:
                        {
                            if (SysData.GetSysData("iniover").ToString() == "0")
                            {
                                ModiInI(data, tempPtypeID, lmode);
                            }
                            else
                            {
                                UIUtils.CheckError(true, "系统期初建账已经完成，不能修改");
                            }
                        }
                        break;
                    default:
                        {
                            DoBatchDetails(sender, e);
                        }
                        break;
                }
            });
        }

        /// <summary>
        /// Collects the row's current values into obj and opens one of three editors. Each editor's
        /// Ok handler copies the edited values back into obj and calls CheckAndSave. The routes
        /// are: the location (KwTypeName) detail for TraDevVersion 4 products under kw management;
        /// the stock-location editor for a warehouse that uses stock locations, saved with
        /// isSLSave; and the plain opening-quantity editor otherwise.
        /// </summary>
        private void ModiInI(IHashObject data, string tempPtypeID, int lmode)
        {
            var GoodsOrderID = data.GetValue<int>("goodsorderid", 0);
            var szkwstr = data.GetValue<string>("szkwstr", string.Empty);
            IHashObject obj = new HashObject();
            // Despite its name, stmpPtypeid holds the product's cached "prec" value. It is passed
            // on as the rec argument of every CheckAndSave call.
            var stmpPtypeid = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", tempPtypeID, "prec").ToString();
            var ptypeinfo =AppUtilsClient.GetbaseInfoCach("ptype", tempPtypeID);
            obj["CFlag"] = 0;
            // dQtyBak and dTotalBak start as the row's qty and total, so an editor that returns
            // them unchanged saves the same values.
            obj["dQtyBak"] = data["qty"];
            obj["dTotalBak"] = data["total"];
            obj["tempptypeid"] = tempPtypeID;
            obj["lMode"] = lmode;
            obj["pgmancode"] = ptypeinfo.GetValue<int>("capgmancode", 0);
            obj["mxm"] = data.GetValue<string>("pgdetailstr", string.Empty);
            obj["dholqty"] = data.GetValue<decimal>("pgholqty");
            obj["dholinqty"] = data.GetValue<decimal>("pgholinqty");
            obj["sndetails"] = data.GetValue<IList>("sndetails");
            obj["sndetail"] = data.GetValue<string>("snnoidstr", string.Empty);
            obj["sndemo"] = data.GetValue<string>("snnodemostr", string.Empty);
            obj["szkwstr"] = szkwstr;
            // These flags are 1 only when the row's code is 1 and TraDevVersion is 3 (see
            // GetSnManCode and GetPproperty). In any other version they are 0.
            obj["snmancode"] = GetSnManCode(data) ? 1 : 0;
            obj["ptypetype"] = GetPproperty(data) ? 1 : 0;
            obj["ktypeid"] = PageParams["ktypeid"];
            obj["kwmancode"] = ptypeinfo.GetValue<int>("cakwmancode", 0);
            obj["GoodsOrderID"] = GoodsOrderID;
            obj["sltypeid"] = string.Empty;
            // Location detail is used only in version 4 and only when the product is under kw
            // management; other products fall through to the branches below.
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(tempPtypeID))
            {
                int costModel = System.Convert.ToInt32(AppUtilsClient.GetCostModel(tempPtypeID));
                // With cost model 0 the row's goodsorderid is passed to the location detail, and
                // any other cost model sends 0. For example, a row with goodsorderid 12 sends 12
                // under model 0 and 0 under model 2.
                int szGoodsOrderID = costModel == 0 ? GoodsOrderID : 0;
                string cmode = "IS";
                IHashObject objParam = new HashObject();
                objParam["goodsorderid"] = szGoodsOrderID;
                objParam["ptypeid"] = tempPtypeID;
                objParam["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                objParam["cmode"] = cmode;
                objParam["szkwstr"] = szkwstr;
                objParam["writeState"] = "W";
                // sldetails is cleared and sltypeid starts empty. Both are filled only if a stock
                // location is chosen below.
                obj["sldetails"] = null;
                objParam["sltypeid"] = string.Empty;
                // When the warehouse uses stock locations, the user first chooses an sltype
                // restricted to this warehouse, and the location detail opens from that selector's
                // Ok handler.
                if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid")))
                {
                    TcBasePageAction actionTC = new TcBasePageAction();
                    GraspXWSelectorEdit selectctl = new GraspXWSelectorEdit();
                    selectctl.TypeName = "sltype";
                    // The registered selector mode is cloned, so adding the KtypeId unit here does
                    // not change the shared "sltypedatastop" mode.
                    SelectorMode p1 = GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
                    p1.Units.Add(SelectorUnit.KtypeId);
                    p1.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
                    selectctl.Mode = p1;
                    actionTC.Form.Tag = selectctl;
                    actionTC.PageParams["basetype"] = "sl";
                    actionTC.Form.Ok += (sender1, e1) =>
                    {
                        var rows = (actionTC.Form.Action as TcBasePageAction).ReturnRowDataList;
                        // Only the first returned row is used.
                        PageParams["sltypeid"] = (rows[0].GetValue<string>("sltypeid")).ToString();
                        objParam["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                        // If no stock location comes back, the location detail opens read-only
                        // ("R") and is told whether the warehouse uses stock locations.
                        if (PageParams.GetValue<string>("sltypeid", string.Empty) == string.Empty)
                        {
                            objParam["writeState"] = "R";
                            objParam["IsKtypeUseSL"] = AppUtilsClient.IsKtypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty));
                        }
                        ShowKwDetail(data, obj, stmpPtypeid, objParam);
                    };
                    actionTC.ExecuteModal();
                }
                else
                {
                    // Without stock locations, the location detail opens straight away with
                    // writeState "W".
                    ShowKwDetail(data, obj, stmpPtypeid,objParam);
                }
            }
            else if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid", string.Empty)))
            {
                //库位-手工指定成本-车间管理获取锁批次明细

                var action = new Init.ModifyinitQtySLAction();
                // The editor gets obj itself as its page parameters. Its Ok handler then reads the
                // edited values back from the editor's PageParams.
                action.PageParams = obj;
                action.PageParams["ptypeid"] = tempPtypeID;
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    obj["dQtyBak"] = action.PageParams["dQtyBak"];
                    obj["dTotalBak"] = action.PageParams["dTotalBak"];
                    obj["dholqty"] = action.PageParams["dholqty"];
                    // bholInqty is taken from the editor only when pgmancode is 2, otherwise 0.
                    // CheckAndSave sends it as holInqty.
                    obj["bholInqty"] = obj.GetValue<int>("pgmancode") == 2 ? action.PageParams.GetValue<double>("bholInqty", 0) : 0;
                    obj["mxm"] = action.PageParams.GetValue<string>("mxm");
                    obj["sndetails"] = action.PageParams.GetValue<IList>("sndetails");
                    obj["szkwstr"] = action.PageParams.GetValue<string>("szkwstr");
                    obj["sldetails"] = action.PageParams.GetValue<IList>("sldetails");
                    // Only this route saves through ModInitGoodsStocksSL (isSLSave true) and keeps
                    // the editor's sldetails.
                    CheckAndSave(3, obj["ptypetype"].ToString(), stmpPtypeid, obj, data, true);
                };
            }
            else
            {
                var action = new Init.ModifyInitQtyAction();
                action.PageParams = obj;
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    obj["dQtyBak"] = action.PageParams["dQtyBak"];
                    obj["dTotalBak"] = action.PageParams["dTotalBak"];
                    obj["dholqty"] = action.PageParams["dholqty"];
                    obj["bholInqty"] = obj.GetValue<int>("pgmancode") == 2 ? action.PageParams.GetValue<double>("bholInqty", 0) : 0;
                    obj["mxm"] = action.PageParams.GetValue<string>("mxm");
                    obj["sndetails"] = action.PageParams.GetValue<IList>("sndetails");
                    obj["szkwstr"] = action.PageParams.GetValue<string>("szkwstr");
                    obj["sldetails"] = null;
                    // The plain editor saves with sldetails null through ModInitGoodsStocks.
                    CheckAndSave(3, obj["ptypetype"].ToString(), stmpPtypeid, obj, data);
                };
            }
        }

        /// <summary>
        /// Opens the location detail with objParam's values. On Ok it takes the returned quantity,
        /// amount and per-location quantities, then saves through the non-SL path.
        /// </summary>
        private void ShowKwDetail(IHashObject data, IHashObject obj, string stmpPtypeid, IHashObject objParam)
        {
            var actionKw = new Other.KwTypeDetailAction();
            objParam.CopyTo(actionKw.PageParams);
            actionKw.Form.Ok += (sender1, e1) =>
            {
                obj["dQtyBak"] = actionKw.ReturnQty;
                obj["dTotalBak"] = actionKw.ReturnTotal;
                obj["szkwstr"] = actionKw.ReturnKwIDQtys;
                // The location route has no held-in quantity, so holInqty is sent as 0.
                obj["bholInqty"] = 0;
                CheckAndSave(3, obj["ptypetype"].ToString(), stmpPtypeid, obj, data);
            };
            actionKw.ExecuteModal();
        }

        private bool GetPgManCode(IHashObject data)
        {
            var ret = (data.GetValue<int>("pgmancode", 0) == 1) && SysData.TraDevVersion == 2;
            return ret;
        }

        /// <summary>
        /// True only when the row's snmancode is 1 and TraDevVersion is 3. ModiInI stores the
        /// result as 1 or 0.
        /// </summary>
        private bool GetSnManCode(IHashObject data)
        {
            var ret = (data.GetValue<int>("snmancode", 0) == 1) && SysData.TraDevVersion == 3;
            return ret;
        }

        /// <summary>
        /// True only when the row's ptypetype is 1 and TraDevVersion is 3. CheckAndSave's mode-3
        /// check receives this value as manCode.
        /// </summary>
        private bool GetPproperty(IHashObject data)
        {
            var ret = (data.GetValue<int>("ptypetype", 0) == 1) && SysData.TraDevVersion == 3;
            return ret;
        }

        /// <summary>
        /// Validates the edited values, sends them to the page service, and refreshes the grid at
        /// the page and row the user was on. mode 3 with manCode and rec is checked for every
        /// version. Version 2 also checks mode 1 with pgmancode, and version 3 checks mode 2 with
        /// snmancode. Any failed check returns without saving.
        /// </summary>
        protected void CheckAndSave(int mode, string manCode, string rec, IHashObject obj, IHashObject data, bool isSLSave=false)
        {
            if (!ReportCommon.CheckPtypeMode(mode, manCode, rec))
            {
                return;
            }
            int goodsOrderID = data.GetValue<int>("goodsorderid", 0);
            if (SysData.TraDevVersion == 2 && !ReportCommon.CheckPtypeMode(1, obj.GetValue<string>("pgmancode"), rec))
            {
                return;
            }
            if (SysData.TraDevVersion == 3)
            {
                if(!ReportCommon.CheckPtypeMode(2, obj.GetValue<string>("snmancode"), rec))
                {
                    return;
                }
                // In version 3, saving a quantity of 0 together with serial numbers would leave
                // serials without stock. The serial list is dropped, and the user is told before
                // the save.
                if (obj.GetValue<decimal>("dQtyBak") == 0 && obj.GetValue<IList>("sndetails") != null && obj.GetValue<IList>("sndetails").Count > 0)
                {
                    obj["sndetails"] = null;
                    GraspMessageBox.Show("数量为0，序列号不为空，序列号将被清除！");
                }
            }
            IHashObject param = new HashObject();
            param["ptypeid"] = obj["tempptypeid"];
            param["ktypeid"] = obj["ktypeid"];
            param["qty"] = obj["dQtyBak"];
            param["total"] = obj["dTotalBak"];
            param["memo"] = string.Empty;
            param["jobnumber"] = string.Empty;
            param["holInqty"] = obj["bholInqty"];
            param["sndetails"] = obj["sndetails"];
            param["dholqty"] = obj["dholqty"];
            param["pgmancode"] = obj["pgmancode"];
            param["mxm"] = obj["mxm"];
            // The row's current goodsorderid goes as oldgoodsorderid, and goodsorderid is always
            // sent as 0.
            param["oldgoodsorderid"] = goodsOrderID;
            param["goodsorderid"] = 0;
            param["szkwstr"] = obj["szkwstr"];
            param["sltypeid"] = obj["sltypeid"];
            param["sldetails"] = obj["sldetails"];
            // isSLSave is true only from ModiInI's stock-location editor. Both services take the
            // same param and handle their result the same way.
            if (isSLSave)
            {
                Service.ModInitGoodsStocksSL(param, objResult =>
                {
                    // A snerror below -100 opens ShowErrorAction with that value and errorNum 100,
                    // and skips the refresh, so the grid keeps its old values.
                    if (objResult.GetValue<int>("snerror") < -100)
                    {
                        ShowErrorAction showError = new ShowErrorAction();
                        showError.PageParams["tmpId"] = objResult.GetValue<int>("snerror");
                        showError.PageParams["errorNum"] = 100;
                        showError.ExecuteModal();
                        return;
                    }
                    // The row and page index are read when the result arrives, and RefreshPage
                    // then reloads that page and re-selects the row.
                    var rowindex = (MainForm.Grid as DataGrid).SelectedRowIndex;
                    var currentPageIndex = (MainForm.Grid as DataGrid).Pager.PageIndex;
                    (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, currentPageIndex,
                        () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                });
            }else
                Service.ModInitGoodsStocks(param, objResult =>
                {
                    if (objResult.GetValue<int>("snerror") < -100)
                    {
                        ShowErrorAction showError = new ShowErrorAction();
                        showError.PageParams["tmpId"] = objResult.GetValue<int>("snerror");
                        showError.PageParams["errorNum"] = 100;
                        showError.ExecuteModal();
                        return;
                    }
                    var rowindex = (MainForm.Grid as DataGrid).SelectedRowIndex;
                    var currentPageIndex = (MainForm.Grid as DataGrid).Pager.PageIndex;
                    (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, currentPageIndex,
                        () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                });
        }


        /// <summary>
        /// Lets the user pick the warehouse the report shows. The choice goes into PageParams, so
        /// every later reload and edit uses it.
        /// </summary>
        internal void DoSelectKtype(object sender, EventArgs e)
        {
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit control = new GraspXWSelectorEdit();
            control.TypeName = "ktype";
            // The registered "ktypeselectall" mode is cloned before the Sticky unit is added, so
            // the shared mode is left unchanged.
            SelectorMode p1 = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
            p1.Units.Add(SelectorUnit.Sticky);
            control.Mode = p1;
            action.Form.Tag = control;
            action.PageParams["basetype"] = "k";
            action.Form.Ok += (sender1, e1) =>
            {
                var rows = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                PageParams["ktypeid"] = (rows[0].GetValue<string>("ktypeid")).ToString();
                // An empty kfullname is shown as 全部仓库, which matches the all-warehouse total case
                // that the edit handlers refuse.
                PageParams["kfullname3"] = ((rows[0].GetValue<string>("kfullname")).ToString() == string.Empty) ? "全部仓库":(rows[0].GetValue<string>("kfullname")).ToString();
                MainAction.UpdateLable(PageParams);
                // The selected row index is kept so the same row position is selected again after
                // the reload, which has no page index here.
                var rowIndex = (MainForm.Grid as DataGrid).SelectedRowIndex;
                (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams,
                    () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                    }
                    );
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens the selected product's distribution list for the opening period ("I"). The list's
        /// rights come from the operator's InitQty Export and MtypeCost Show rights.
        /// </summary>
        internal void DoPtypeDistribution(object sender, EventArgs e)
        {
            if ((MainForm.Grid as DataGrid).SelectedRowData == null)
                return;
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            IHashObject data = (MainForm.Grid as DataGrid).SelectedRowData;
            var action = new Report.ProdFBListAction();
            // arightprint is 1 when the operator has the InitQty Export right, otherwise 0.
            action.PageParams["arightprint"] = LimitUtils.Limit((int)OperatorLimitItems.InitQty, (OperatorLimit)LimitTypeList.Export) ? 1 : 0;
            action.PageParams["ptypeid"] = data.GetValue<string>("ptypeid");
            action.PageParams["period"] = "I";
            // ktypeid is set to "00000" whatever warehouse this page shows, so the list is not
            // limited to one warehouse.
            action.PageParams["ktypeid"] = "00000";
            action.PageParams["operator"] = UserInfo.UserID;
            // norighy is 1 without the MtypeCost Show right, the same right DoCostLimit uses to
            // mask the cost columns here.
            if (!LimitUtils.Limit((int)OperatorLimitItems.MtypeCost, (OperatorLimit)LimitTypeList.Show))
            {
                action.PageParams["norighy"] = 1;
            }
            else
            {
                action.PageParams["norighy"] = 0;
            }
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens the batch details of the selected product in the chosen warehouse. It is used for
        /// products whose cost mode is not 0, either directly or from DoChangeInit.
        /// </summary>
        internal void DoBatchDetails(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            var data = (MainForm.Grid as DataGrid).SelectedRowData;
            string tmpPtypeID = data.GetValue<string>("ptypeid");
            var pageIndex = (MainForm.Grid as DataGrid).Pager.PageIndex;
            var rowIndex = (MainForm.Grid as DataGrid).SelectedRowIndex;
            var Service = new PtypeEditServiceProxy();
            // The cost mode is fetched through a local PtypeEditServiceProxy, which inside this
            // method hides the page's Service property.
            int lmode = Service.GetPtypeInfo(tmpPtypeID).GetValue<int>("costmode");
            // A specific warehouse, a non-class row and a cost mode other than 0 are all required.
            // The message names cost mode 0 as 加权平均法, which has no batches.
            UIUtils.CheckError(PageParams["ktypeid"].ToString() == string.Empty || PageParams["ktypeid"].ToString() == "00000", "现在为所有仓库合计值,请先选择某一仓库");
            UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, "不能查看某类商品的批次详情！");
            UIUtils.CheckError(lmode == 0, "该商品成本算法是加权平均法，不能查看批次！");
            string Rightstr;
            // Rightstr packs two rights as characters, modify first and export second. For
            // example, modify without export gives "10".
            Rightstr = LimitUtils.Limit((int)OperatorLimitItems.InitQty, OperatorLimit.Modify) ? "1" : "0";
            Rightstr += LimitUtils.Limit((int)OperatorLimitItems.InitQty, OperatorLimit.Export) ? "1" : "0";
            IHashObject objParams = new HashObject();
            objParams["szrightmodify"] = Rightstr;
            objParams["ptypeid"] = tmpPtypeID;
            objParams["ktypeid"] = this.PageParams.GetValue<string>("ktypeid");
            objParams["kwtypeid"] = string.Empty;
            objParams["btypeid"] = string.Empty;
            objParams["lmode"] = lmode;
            // Batches open writable ("W") only while iniover is "0", and read-only ("R") after
            // that.
            objParams["cmode"] = SysData.GetSysData("iniover").ToString() == "0" ? "W" : "R";
            objParams["clib"] = "I";
            // For stock-location warehouses a location is chosen first. The selector is limited to
            // this warehouse and product, and the quantity unit is removed from it.
            if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid")))
            {
                TcBasePageAction actionTC = new TcBasePageAction();
                GraspXWSelectorEdit selectctl = new GraspXWSelectorEdit();
                selectctl.TypeName = "sltype";
                SelectorMode p1 = GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
                p1.Units.Remove(SelectorUnit.Quantity); //去掉库存数量
                p1.Units.Add(SelectorUnit.KtypeId);
                p1.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
                p1.Param["ptypeid"] = tmpPtypeID;
                selectctl.Mode = p1;
                actionTC.Form.Tag = selectctl;
                actionTC.PageParams["basetype"] = "sl";
                actionTC.Form.Ok += (sender1, e1) =>
                {
                    var rows = (actionTC.Form.Action as TcBasePageAction).ReturnRowDataList;
                    PageParams["sltypeid"] = (rows[0].GetValue<string>("sltypeid")).ToString();
                    objParams["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                    BatchDetailsShow(tmpPtypeID, pageIndex, rowIndex, objParams);
                };
                actionTC.ExecuteModal();
            }
            else
            {
                BatchDetailsShow(tmpPtypeID, pageIndex, rowIndex, objParams);
            }
        }

        /// <summary>
        /// Shows the batch dialog: the location variant for TraDevVersion 4 products under kw
        /// management, and the plain one otherwise. Each reloads the original page and row when it
        /// closes.
        /// </summary>
        protected virtual void BatchDetailsShow(string ptypeid, int pageIndex, int rowIndex, IHashObject objParams)
        {

            //打开窗体界面
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(ptypeid))
            {
                var actionKw = new Report.CheckGoodsBatchKWAction();
                objParams.CopyTo(actionKw.PageParams);
                actionKw.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    // With iniover "1" the dialog could only be read, so nothing is reloaded.
                    if (SysData.GetSysData("iniover").ToString() == "1")
                    {
                        return;
                    }

                    (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, pageIndex,
                                                                  () =>
                                                                      {
                                                                          (MainForm.Grid as DataGrid).SelectedRowIndex =
                                                                              rowIndex;
                                                                      }
                    );
                };
                actionKw.ExecuteModal();
            }
            else
            {
                var action = new Report.CheckGoodsBatchAction();
                objParams.CopyTo(action.PageParams);
                action.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    if (SysData.GetSysData("iniover").ToString() == "1")
                    {
                        return;
                    }

                    (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, pageIndex,
                                                                  () =>
                                                                  {
                                                                      (MainForm.Grid as DataGrid).SelectedRowIndex =
                                                                          rowIndex;
                                                                  }
                    );
                };
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// Rights are checked here with an extra argument of 1 in both calls, unlike DoChangeInit.
        /// Failing either returns before the warehouse choice.
        /// </summary>
        internal void DoBillVchMode(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            if (!LimitUtils.Limit((int)OperatorLimitItems.MtypeProfess, (OperatorLimit)LimitTypeList.Modify, 1))
            {
                return;
            }
            if (!LimitUtils.Limit((int)OperatorLimitItems.InitQty, (OperatorLimit)LimitTypeList.BeginBussiness, 1))
            {
                return;
            }
            ChooseKtypeForInput();
        }

        /// <summary>
        /// 单据方式 after its rights: the warehouse chosen, the bill-style entry of the opening stock there (NewInputPage).
        /// </summary>
        protected void ChooseKtypeForInput()
        {
            // The rights are checked by the caller. Here the entry is refused as soon as iniover
            // is not "0".
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统期初建账已经完成，不能再修改期初了！");
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit control = new GraspXWSelectorEdit();
            control.TypeName = "ktype";
            // The selector uses the "konestop" mode starting at parid "00000", so a single
            // warehouse is chosen.
            control.ModeName = "konestop";
            action.Form.Tag = control;
            action.PageParams["basetype"] = "k";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "ktype";
            action.PageParams["displaystop"] = 1;
            action.PageParams["ktypeid"] = string.Empty;
            action.Form.Ok += (sender1, e1) =>
            {
                var rows = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                PageParams["ktypeid"] = (rows[0].GetValue<string>("ktypeid")).ToString();
                PageParams["kfullname3"] = (rows[0].GetValue<string>("kfullname")).ToString() == string.Empty ? "全部仓库":(rows[0].GetValue<string>("kfullname")).ToString();

                // The input page comes from the virtual NewInputPage. It must have a Label named
                // "Ktype", because the chosen warehouse name is appended to that label's text.
                var initialAction = NewInputPage();
                var lab = initialAction.Form.FindControl<Galbenia.Windows.Controls.Label>("Ktype");
                lab.Text += PageParams["kfullname3"];
                initialAction.PageParams["ktypeid"] = PageParams["ktypeid"];
                // The main page reloads only when the input page is cancelled, and at that point
                // the warehouse label is updated from PageParams.
                initialAction.Form.Cancel += (sender2, e2) =>
                {
                    MainAction.UpdateLable(PageParams);
                    (MainForm.Grid as DataGrid).Pager.Refresh(PageParams);
                };
                initialAction.ExecuteModal();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// The bill-style entry of the opening stock that 单据方式 opens.
        /// </summary>
        protected virtual PageAction NewInputPage()
        {
            return new Init.PtypeEditInputAction();
        }

        /// <summary>
        /// Opens a stock list page (BrMode "L") in MDI, either over all products or under the
        /// selected class. It is chosen through a ListStyle dialog.
        /// </summary>
        internal void DoStockList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            var data = (MainForm.Grid as DataGrid).SelectedRowData;
            var action = new Report.GetListStyleAction();
            action.PageParams["fullname"] = ((CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid", string.Empty), "pfullname")).ToString());
            action.Form.Ok += (sender1, e1) =>
            {
                var ktypeid = string.Empty;
                // A ListStyle value of "0" lists from the root ("00000"). Any other value lists
                // the children of the selected row's product.
                if (((action.Form.ListStyle as EditControl).Value).ToString() == "0")
                {

                    ktypeid = "00000";
                }
                else
                {
                    // The chooser is cancelled before the check, so the dialog is closed even when
                    // the check below refuses the row.
                    action.Form.DoCancel();
                    // The cached sonnum must be above 0: only a product class can be listed by its
                    // children.
                    UIUtils.CheckError(((int)(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype",
                                data.GetValue<string>("ptypeid", string.Empty), "sonnum")) <= 0), "只能对一类商品进行列表！");
                    ktypeid = data.GetValue<string>("ptypeid", string.Empty);
                }
                // The list page inherits this page's warehouse. kfullname3 is looked up from the
                // ktype cache only when a warehouse is set.
                var initialAction = NewStockListPage();
                initialAction.PageParams["parid"] = ktypeid;
                initialAction.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                initialAction.PageParams["operator"] = UserInfo.UserID;
                if (!string.IsNullOrEmpty(PageParams.GetValue<string>("ktypeid", string.Empty)))
                {
                    initialAction.PageParams["kfullname3"] = ((CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", PageParams.GetValue<string>("ktypeid", string.Empty), "kfullname")).ToString());
                }
                // BrMode "L" makes InitPage give the new page the list title and hide its
                // warehouse and batch buttons.
                initialAction.PageParams["BrMode"] = "L";
                List<InputUnit> inputUnits = new List<InputUnit>();
                inputUnits.Add(InputUnit.Qty);
                // The key "lable" is spelled as it stands and carries a list holding only
                // InputUnit.Qty.
                initialAction.PageParams["lable"] = inputUnits;
                initialAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// The page the stock list (库存列表) opens: a page of this kind.
        /// </summary>
        protected virtual PageAction NewStockListPage()
        {
            return new InitGoodsStock();
        }

        /// <summary>
        /// One button with three behaviours, chosen by TraDevVersion. Version 1 edits the side-unit
        /// quantity, version 3 shows serial numbers, and version 4 shows the KwTypeName detail
        /// read-only. For other versions nothing happens after the row check.
        /// </summary>
        internal void DoModifyDeputyUnitQty(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            var data = (MainForm.Grid as DataGrid).SelectedRowData;
            var ptypeID = data.GetValue<string>("ptypeid");
            if (SysData.TraDevVersion == 1)
            {
                // Only the side-unit edit needs the InitQty Modify right and a specific warehouse.
                // The serial and location views check neither.
                if (!LimitUtils.Limit((int)OperatorLimitItems.InitQty, OperatorLimit.Modify, 1))
                {
                    return;
                }
                UIUtils.CheckError(PageParams.GetValue<string>("ktypeid", string.Empty) == string.Empty || PageParams.GetValue<string>("ktypeid", string.Empty) == "00000", "现在为所有仓库合计值,请先选择某一仓库");
                UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, "不可修改某一类商品！");

                //日志
                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "修改", "");
                // Here the setup state is read from SysData.IniOver, and 0 allows the edit.
                if (SysData.IniOver == 0)
                {
                    decimal Qty = data.GetValue<decimal>("sideqty");
                    ModiSideqty(ptypeID, Qty);
                }
                else
                {
                    UIUtils.CheckError(true, "系统期初建账已经完成，不能修改");
                }
            }

            if (SysData.TraDevVersion == 3)
            {
                UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, "类商品不能查看序列号！");
                int lMode = System.Convert.ToInt32(AppUtilsClient.GetCostModel(data.GetValue<string>("ptypeid")));
                // Only cost modes 0 and 3 may show serial numbers. Any other mode reports the
                // message.
                switch (lMode)
                {
                    case 0:
                        break;
                    case 3:
                        break;
                    default:
                        UIUtils.CheckError(true, "不是移动加权平均或者手工指定商品，不能进行序列号操作！");
                        break;
                }

                // The serial view is opened with type "0", goodsorderid 0 and an empty detail
                // string, for the product in the current warehouse.
                IHashObject dy = new HashObject();
                dy["type"] = "0";
                dy["goodsorderid"] = 0;
                dy["ptypeid"] = ptypeID;
                dy["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                dy["sndetailstr"] = string.Empty;
                ReportCommon.Sn_GetSnShowGoodsDetail("K", dy, MainForm.Grid);
            }

            if (SysData.TraDevVersion == 4)
            {
                UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, "类商品不能查看" + SysData.KwTypeName + "！");
                int lMode = System.Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeID));
                int cakwmancode = System.Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "cakwmancode").ToString());
                // Only products whose cached cakwmancode is 1 have a location detail. Any other
                // value reports the message.
                if (cakwmancode != 1)
                {
                    UIUtils.CheckError(true, "不是" + SysData.KwTypeName + "商品,不能查看" + SysData.KwTypeName);
                }

                var cmode = "IS";
                IHashObject dy = new HashObject();
                dy["type"] = "0";
                dy["goodsorderid"] = 0;
                dy["ptypeid"] = ptypeID;
                dy["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                dy["cmode"] = cmode;
                dy["kwstr"] = string.Empty;
                dy["writeState"] = "R";
                // The location view always opens read-only ("R") here, and it is told whether the
                // warehouse uses stock locations.
                dy["IsKtypeUseSL"] = AppUtilsClient.IsKtypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty));
                ReportCommon.Sn_GetKwShowGoodsDetail(cmode, dy, MainForm.Grid);
            }
        }

        //修改副计量
        private void ModiSideqty(string szPTypeID, decimal Qty)
        {
            // The page index, row index and row data are captured before the dialog opens, so the
            // reload after saving returns to the same place even if the selection changes
            // meanwhile.
            var nQty = Qty;
            var pageIndex = (MainForm.Grid as DataGrid).Pager.PageIndex;
            var rowIndex = (MainForm.Grid as DataGrid).SelectedRowIndex;
            var rowdata = (MainForm.Grid as DataGrid).SelectedRowData;
            // Stock-location warehouses edit the side quantity per location and save a detail list
            // through ModSideQtySL. Other warehouses edit a single quantity and save it through
            // ModSideQty.
            if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid", string.Empty)))
            {
                var actionSL = new CarpaClient.Init.ModifySideQtySLAction();
                actionSL.PageParams["mode"] = "ini";
                actionSL.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                actionSL.PageParams["ptypeid"] = rowdata.GetValue<string>("ptypeid");
                actionSL.PageParams["sideqty"] = rowdata.GetValue<decimal>("sideqty");
                actionSL.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    // If the dialog returns no detail list, an empty HashObjectList is sent
                    // instead.
                    var sideQtyDetail = actionSL.PageParams.GetValue<IList>("sideqtydetails", new HashObjectList());
                    Service.ModSideQtySL(szPTypeID, PageParams.GetValue<string>("ktypeid", string.Empty), sideQtyDetail,
                                           lresult =>
                                           {
                                               // A negative result from the service skips the
                                               // reload, so the grid keeps its old values.
                                               if (lresult < 0)
                                               {
                                                   return;
                                               }

                                               (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, pageIndex,
                                                                                             () =>
                                                                                             {
                                                                                                 (MainForm.Grid as
                                                                                                 DataGrid).
                                                                                                SelectedRowIndex = rowIndex;
                                                                                             }
                                                );
                                           });
                };
                actionSL.ExecuteModal();
            }
            else
            {
                var action = new CarpaClient.Init.ModifySideQtyAction();
                action.PageParams["szPTypeID"] = szPTypeID;
                action.PageParams["Qty"] = Qty;
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    // The edited quantity is read back from the dialog's Qty page parameter,
                    // replacing the value passed in.
                    nQty = action.PageParams.GetValue<decimal>("Qty");
                    Service.ModSideQty(szPTypeID, PageParams.GetValue<string>("ktypeid", string.Empty), nQty,
                                           lresult =>
                                           {
                                               if (lresult < 0)
                                               {
                                                   return;
                                               }

                                               (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, pageIndex,
                                                                                             () =>
                                                                                             {
                                                                                                 (MainForm.Grid as
                                                                                                 DataGrid).
                                                                                                SelectedRowIndex = rowIndex;
                                                                                             }
                                                );
                                           });
                };
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// Runs before each bind. It reapplies the board rule from InitPage, refills the unitqty
        /// text column from qty, and reapplies the cost mask, so every loaded page is prepared the
        /// same way.
        /// </summary>
        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            ReportCommon.IsShowBoard(MainForm, ((PageParams.GetValue<string>("BrMode") == "N") ? true && SysCon.DirBoard : false));
            IList iXWList = (MainForm.Grid as DataGrid).DataSource;
            // unitqty is rebuilt from qty for the rows about to be bound. The loop below then
            // writes each data source row back into the grid through ModifyRowData.
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", -1, 1);
            for (int i = 0; i < iXWList.Count; i++)
            {
                (MainForm.Grid as DataGrid).ModifyRowData(i, iXWList[i]);
            }
            
            //加载物料成本限额
            DoCostLimit();
        }

        /// <summary>
        /// A double-click drills into a product class. On a product it edits the row while 修改期初 is
        /// enabled; otherwise it opens a view chosen by the clicked column and TraDevVersion.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                
                return;
            }
            IHashObject data = (MainForm.Grid as DataGrid).SelectedRowData;
            // For a class row, parid becomes that class's ptypeid and the grid reloads its
            // children. This sets the drill level that ShowGoBackButtonText reads afterwards.
            if (data.GetValue<int>("sonnum", 0) != 0)
            {
                PageParams["parid"] = data["ptypeid"].ToString();
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            // 修改期初 is enabled only while iniover is "0" (see InitPage), so a double-click edits
            // the row only before setup is finished.
            if (MainForm.FindControl<Button>("ChangeInit").IsEnabled)
            {
                DoChangeInit(sender, e);
                return;
            }

            if ((MainForm.Grid as XWGrid).SelectedColumn != null)
            {
                // Only the quantity and pg columns open a view. Double-clicks on other columns do
                // nothing.
                if ((MainForm.Grid as XWGrid).SelectedColumn.DataField == "qty" ||
                    (MainForm.Grid as XWGrid).SelectedColumn.DataField == "pgholqty" ||
                    (MainForm.Grid as XWGrid).SelectedColumn.DataField == "pgdetail" ||
                    (MainForm.Grid as XWGrid).SelectedColumn.DataField == "pgholinqty")
                {
                    // Version 2 opens the pg detail of the clicked row in view mode ("V") for the
                    // qty column.
                    if (SysData.TraDevVersion == 2)
                    {
                        IHashObject data1;
                        data1 = new HashObject();
                        data1["col"] = "qty";
                        data1["view"]= "V";
                        data1["formname"]= "TfrmMxmInput";
                        ReportCommon.DealpgDetailStockData(data1, MainForm.Grid, (MainForm.Grid as DataGrid).SelectedRowIndex, 3);
                    }
                    if (SysData.TraDevVersion == 3)
                    {
                        // Version 3 opens the serial view only from the qty column, through the
                        // same handler as the button.
                        if ((MainForm.Grid as XWGrid).SelectedColumn.DataField == "qty" && MainForm.FindControl<Button>("ModifyDeputyUnitQty").IsEnabled)
                        {
                            DoModifyDeputyUnitQty( sender,  e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after each bind. It sets the close button's label and, for versions 2 and 3, loads
        /// the pg or serial details for the shown warehouse and parid level.
        /// </summary>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {

            ShowGoBackButtonText();

            if (SysData.TraDevVersion == 3)
            {
                ReportCommon.LoadSnDetailData("Sn_IniSerial", PageParams.GetValue<string>("ktypeid", string.Empty),
                    PageParams.GetValue<string>("parid", string.Empty), MainForm.Grid);
            }
            if (SysData.TraDevVersion == 2)
            {
                ReportCommon.LoadpgDetailData("inipggoodsstocks", PageParams.GetValue<string>("ktypeid", string.Empty),
                    PageParams.GetValue<string>("parid", string.Empty), "qty", MainForm.Grid,0);
            }
        }



        //显示返回栏里的文本
        protected void ShowGoBackButtonText()
        {
            // Only the main page (BrMode "N") can go back a level. On the list page the button
            // stays 关闭.
            if (PageParams.GetValue<string>("BrMode") == "N")
            {
                var dataSource = (MainForm.Grid as DataGrid).DataSource;
                // An empty grid has no first row, so the ptypeid is taken as empty and the button
                // reads 关闭.
                var firstRow = (dataSource != null && dataSource.Count > 0) ? (dataSource[0] as HashObject) : null;
                var ptypeId = firstRow != null ? firstRow.GetValue<string>("ptypeid", string.Empty) : String.Empty;
                // A first-row ptypeid of exactly 5 characters, or an empty one, shows 关闭(C). Any
                // longer or shorter id, such as a 10-character one, shows 返回(C).
                if ((ptypeId.Length == 5) || (ptypeId == String.Empty))
                {
                    IsShowGobackButton(false);
                }
                else
                {
                    IsShowGobackButton(true);
                }
            }
            else
            {
                IsShowGobackButton(false);
            }
        }

        /// <summary>
        /// Only sets parid from the clicked node's id. This handler does not reload the grid
        /// itself.
        /// </summary>
        protected void BaseInfoTreeView_TreeNodeClick(object sender, EventArgs e)
        {
            TreeNode tn = MainForm.BaseInfoTreeView.SelectedNode;
            IHashObject iHash = (tn.Data) as HashObject;
            PageParams["parid"] = iHash.GetValue<string>("id");
        }

        private void IsShowGobackButton(bool isShow)
        {
            // The control named "Close" must exist on the form, because only its text changes
            // between 返回(C) and 关闭(C).
            MainForm.FindControl<Button>("Close").Text = (isShow == true) ? "返回(C)" : "关闭(C)";
        }

        /// <summary>
        /// Stores the filter choice and reloads, then puts focus back on the filter box so the user
        /// can keep changing it.
        /// </summary>
        protected void DoFilterChange(object sender, EventArgs e)
        {
            var index = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            // The stored value is the selected index (0, 1 or 2), which equals the item's Value
            // because of the order in InitPage.
            PageParams["filter"] = index;
            MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams, () => { MainForm.FindControl<DropDownEdit>("Filter").Focus(); });
            // The tree's selected node is updated after the reload starts, so the tree stays in
            // step with the grid.
            Report.GetBasicInformation.ChangeNodeSelected(MainForm);
        }
        private static int oldRowIndex = -1;
    }

    /// <summary>
    /// 期初库存商品: the opening goods stock page on its own page service.
    /// </summary>
    public class InitGoodsStock : InitGoodsStock<InitGoodsStockServiceProxy>
    {
    }
}
