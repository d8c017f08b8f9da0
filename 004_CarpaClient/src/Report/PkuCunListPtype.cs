/*
 * Builds a stock-status report page over a grid of goods, where category rows can be opened in
 * place and leaf goods lead on to ledger, batch, distribution, price and serial or location detail
 * dialogs. InitPage creates the filter drop-down and toolbar buttons and wires the grid events,
 * and AppendGridColumns defines the columns. The shared PageParams collection carries the state:
 * filter, ktypeid, pricemode and UnitMode are written by the dialogs' Ok handlers and then read
 * back when the grid refreshes. Before each bind, unit-quantity and cost-masking rules are applied
 * from that state. SysData.TraDevVersion selects between the serial, pg-detail and location
 * variants throughout.
 */
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaClient.Vch;
using ReportCommon = CarpaClient.Common.ReportCommon;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report page whose service calls go through PkuCunListPtypeServiceProxy; grid state lives in
    /// MainForm.Grid and query state in the inherited PageParams.
    /// </summary>
    public class PkuCunListPtype : ReportPage<PkuCunListPtypeServiceProxy>
    {
        //价格方式
        public int nPubPrice { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            // ConfigID has to be set after base.Initialize, so the grid is already built when the
            // config is assigned.
            this.MainForm.Grid.ConfigID = 204; //功能点ID
        }
        /// <summary>
        /// The same 246 is passed to LimitUtils.Limit with OperatorLimit.Modify in DoPtypeSpread
        /// and DoBatchDetail to decide print and modify flags.
        /// </summary>
        public override int Limit()
        {
            return 246;
        }
        /// <summary>
        /// Column order here is display order. Versions 2 and 3 insert their extra fields straight
        /// after the goods columns, and the computed columns P1, P2 and P3 refer to qty, total and
        /// price by data field name.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> columns = new List<Column>();

            // The first string lists the data fields and the second lists their captions in the
            // same order, so the two must stay aligned item by item.
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,basebarcode,unit2", "商品编号,商品全名,基本条码,辅助单位"
                , "ptypeid", true, true, "*@#$%8", false));
            // Exactly one optional block applies at a time: version 2 adds pg detail fields,
            // version 3 adds serial-number fields, and any other version adds neither.
            if (SysData.TraDevVersion == 2)
            {
                ReportCommon.AddpgDetailField(columns, "", true, false);
            }
            if (SysData.TraDevVersion == 3)
            {
                ReportCommon.AddSNGridField(columns);
            }
            columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            // The secondary-unit quantity column is created for every version, but its visibility
            // flag is true only when TraDevVersion is 1.
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
            columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true));
            // P1 is computed per row as total/qty. For example, total 500 and qty 20 give a cost
            // price of 25. Its format comes from DitDefInfo.DitPrice, and it refers to the price
            // data field.
            columns.Add(HHColumn.ExpressionNumberColumn("成本单价", "P1", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));

            // The two per-auxiliary-unit cost price columns start hidden and unsortable.
            // ShowFPrice later shows at most one of them, according to UnitMode.
            Column unit1 = HHColumn.PriceColumn("辅助单位1成本单价", "f1p1", true, true);
            unit1.AllowSort = false;
            unit1.AllowFilter = false;
            unit1.IsVisible = false;
            columns.Add(unit1);
            Column unit2 = HHColumn.PriceColumn("辅助单位2成本单价", "f2p1", true, true);
            unit2.AllowSort = false;
            unit2.AllowFilter = false;
            unit2.IsVisible = false;
            columns.Add(unit2);
            // total is the stored stock amount; P1 and P3 are both derived from it.
            columns.Add(HHColumn.TotalColumn("库存金额", "total",true,true));

            // The column object is always created but added only conditionally. When it is absent,
            // DoGetPrice's FindColumn("price") can come back without it.
            Column price = HHColumn.PriceColumn("预设售价1", "price", true, true);
            // When user price permissions are on, the price column appears only after a non-zero
            // nPubPrice has been chosen. When they are off, it is always present.
            if (SysCon.SysConUserPrice)
            {
                if (nPubPrice != 0)
                {
                    columns.Add(price);
                }
            }
            else
            {
                columns.Add(price);
            }

            // P2 is the reference amount price*qty. For example, price 30 and qty 20 give 600.
            columns.Add(HHColumn.ExpressionNumberColumn("参考金额", "P2", "price*qty", DitDefInfo.DitTotal, "total",
                                                        true, true, true, HorizontalAlignment.Right));
            // P3 is P2 minus total. Continuing the example, 600 - 500 gives a difference of 100,
            // so it depends on both P2 and the stored total.
            columns.Add(HHColumn.ExpressionNumberColumn("差额", "P3", "P2-total", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));

            // Both id columns are added with their first flag false, the same flag the visible
            // columns pass as true.
            columns.Add(HHColumn.IntColumn("自增ID", "goodsorderid", false, true));
            columns.Add(HHColumn.IntColumn("Ucode", "Ucode", false, true));

            return columns;
        }
        /// <summary>
        /// First of the two BeforeDataBind handlers attached in InitPage. It runs before each bind
        /// to set up the board, the auxiliary-quantity column and cost masking.
        /// </summary>
        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            ReportCommon.IsShowBoard(MainForm, true);
            //设置辅助数量为默认辅助数量，辅助数量为1;
            int mode = PageParams.GetValue<int>("UnitMode", -1) == -1 ? 0 : 1;
            // The mode argument is 0 when UnitMode was never chosen (still -1) and 1 otherwise.
            // For example, UnitMode 2 is passed along with mode 1, and an unset UnitMode is passed
            // as -1 with mode 0.
            ReportCommon.NewAddUnitQtyColumn2(sender, "unitqty", "qty", PageParams.GetValue<int>("UnitMode", -1), mode);

            // Masking is reapplied on every bind because pricemode can change between refreshes
            // through DoGetPrice.
            DoCostLimit();
        }

        /// <summary>
        /// When LimitUtils.Limit(403, OperatorLimit.Browse, 0) is true the method returns early, so
        /// no column is passed to ReportCommon.ReplaceMack.
        /// </summary>
        internal void DoCostLimit()
        {
            if (LimitUtils.Limit(403, OperatorLimit.Browse, 0))
            {
                return;
            }
            // For every price mode other than OutPriceRatePi, P2 and price go in the list
            // argument, and P1, total, P3 and the two unit cost prices go in the trailing names.
            if (PageParams.GetValue<int>("pricemode") != (int)PriceMode.OutPriceRatePi)
            {
                IList<string> colNames =new List<string> { "P2", "price" };
                ReportCommon.ReplaceMack(MainForm.Grid, colNames, "P1", "total", "P3", "f1p1", "f2p1");
            }
            else
            {
                // Under OutPriceRatePi the list is empty and P2 and price join the trailing names.
                // They then get the same treatment as the cost columns P1, total and P3.
                IList<string> colNames = new List<string>();
                ReportCommon.ReplaceMack(MainForm.Grid, colNames, "P1", "total", "P2", "P3", "price", "f1p1", "f2p1");
            }
        }

        /// <summary>
        /// Second BeforeDataBind handler. It loads version-specific detail data for the current
        /// warehouse and goods ids, passing empty strings when the ids are absent from PageParams.
        /// </summary>
        internal void DoBeforDataBind(object sender, System.EventArgs e)
        {
            ReportCommon.IsShowBack(MainForm);
            if (SysData.TraDevVersion == 3)
            {
                ReportCommon.LoadSnDetailData("Sn_GoodsSerial", PageParams.GetValue("ktypeid", string.Empty),
                                              PageParams.GetValue("ptypeid", string.Empty), MainForm.Grid);
            }

            // The version 2 detail load passes qty as the quantity field and 0 as its last
            // argument, in contrast to the serial load above, which takes neither.
            if (SysData.TraDevVersion == 2)
            {
                ReportCommon.LoadpgDetailData("pggoodsstocks", PageParams.GetValue("ktypeid", string.Empty),
                                              PageParams.GetValue("ptypeid", string.Empty), "qty", MainForm.Grid, 0);
            }
        }
        internal void DoAfterDataBind(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Double-click handler that picks an action from the row type and the clicked column. A
        /// category row drills down; the pg columns open the stock detail; a version 3 serial
        /// goods' qty cell opens its serial list; any other leaf row opens the ledger through
        /// DoDetail.
        /// </summary>
        internal void DoGridDoubleClick(object sender, System.EventArgs e)
        {
            // The method does nothing unless AppUtilsClient.CheckGridRow accepts the current
            // selection.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid,-1,0))
            {
                return;
            }

            IHashObject data = MainForm.Grid.SelectedRowData;

            // A non-zero sonnum marks a row that has children. Its ptypeid becomes the new parent
            // filter, and the grid is refreshed in place instead of opening detail.
            if (data.GetValue<int>("sonnum", 0) != 0)
            {
                PageParams["ptypeid"] = data["ptypeid"].ToString();
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
                return;
            }
            // A null SelectedColumn is treated as the header, so a double-click there skips the pg
            // column branch.
            if (MainForm.Grid.SelectedColumn!=null&&//为空的时候默认为表头
                (MainForm.Grid.SelectedColumn.DataField == "pgholqty" ||
                 MainForm.Grid.SelectedColumn.DataField == "pgdetail" ||
                 MainForm.Grid.SelectedColumn.DataField == "pgholinqty"))
            {
                // Parameters for DealpgDetailStockData: the qty column, the view and the form
                // name. The row index and the constant 3 are passed alongside them.
                IHashObject ConParam = new HashObject();
                ConParam["col"] = "qty";
                ConParam["view"] = "V"; //默认值
                ConParam["formname"] = "TfrmMxmInput";
                if (MainForm.Grid.SelectedColumn.DataField == "qty")
                {

                    if (SysData.TraDevVersion == 2)
                    {
                        if (data.GetValue<int>("sonnum", 0) == 0)
                        {
                            ReportCommon.DealpgDetailStockData(ConParam, MainForm.Grid, MainForm.Grid.SelectedRowIndex,
                                                               3);
                        }
                    }
                    else
                    {
                        if (data.GetValue<int>("sonnum", 0) == 0)
                        {
                            DoDetail(sender, e);
                        }
                    }
                }
                else
                {
                    if (data.GetValue<int>("sonnum", 0) == 0)
                    { ReportCommon.DealpgDetailStockData(ConParam, MainForm.Grid, MainForm.Grid.SelectedRowIndex, 3); }
                }
            }
            else
            {
                if (SysData.TraDevVersion == 3)
                {
                    // Needs all four conditions: a version 3 system, the qty column, a leaf row
                    // (sonnum 0) and snmancode equal to 1 on that row. Failing any of them falls
                    // back to DoDetail for leaf rows.
                    if (MainForm.Grid.SelectedColumn != null && MainForm.Grid.SelectedColumn.DataField == "qty" && data.GetValue<int>("sonnum", 0) == 0 && data.GetValue<int>("snmancode") ==1)
                    {
                        // Only the Average and Appoint cost models pass. Any other value is passed
                        // to UIUtils.CheckError as a true condition with the message.
                        var costModel = System.Convert.ToInt32(AppUtilsClient.GetCostModel(data.GetValue<string>("ptypeid")));
                        switch (costModel)
                        {
                            case (int)CostMode.Average:
                            case (int)CostMode.Appoint:

                                break;
                            default:
                                UIUtils.CheckError(true, "不是移动加权平均或者手工指定商品，不能进行序列号操作！");
                                break;
                        }
                        // Request for the serial view of the whole stock of one goods in the
                        // current warehouse. goodsorderid 0 and an empty sndetailstr mean no
                        // single document line is targeted.
                        IHashObject carryOutData = new HashObject();
                        carryOutData["type"] = "1";
                        carryOutData["goodsorderid"] = 0;
                        carryOutData["ptypeid"] = data.GetValue<string>("ptypeid", string.Empty);
                        carryOutData["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                        carryOutData["sndetailstr"] = string.Empty;
                        ReportCommon.Sn_GetSnShowGoodsDetail("K", carryOutData, MainForm.Grid);
                    }
                    else
                    {
                        if (data.GetValue<int>("sonnum", 0) == 0)
                        {
                            DoDetail(sender, e);
                        }
                    }
                }
                else
                {
                    // Versions other than 3 have no serial branch, so any leaf row opens the
                    // ledger and category rows were already handled above.
                    if (data.GetValue <int>("sonnum", 0) == 0)
                    {
                        DoDetail(sender, e);
                    }
                }

            }


        }
        /// <summary>
        /// Opens a list-style chooser for the selected row. On Ok it launches PkuCunListPtypeList
        /// as an MDI page with a copy of this page's PageParams plus list-mode overrides.
        /// </summary>
        internal void DoShowList(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid,-1,0))
            {
                return;
            }

            var action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            // The chooser receives the goods id and its full name, looked up from the ptype
            // base-info cache by pfullname.
            action.PageParams["ptypeid"] = data["ptypeid"].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                {
                    int listStyle = action.Form.ListStyle.SelectedIndex;
                    // Style index 1 lists only within the chosen category. It is passed to
                    // CheckError for leaf rows (sonnum <= 0), and the chooser form is closed
                    // first.
                    if (data.GetValue<int>("sonnum") <= 0 && listStyle == 1)
                    {
                        action.Form.Close();
                        UIUtils.CheckError(true, "只能对一类商品进行列表!");
                    }
                    // isTree is cleared on the main action before the list page opens, and
                    // PageParams is copied first so the overrides below win.
                    var pkuList = new PkuCunListPtypeList();
                    base.MainAction.isTree = false;
                    PageParams.CopyTo(pkuList.PageParams);
                    pkuList.PageParams["treeOrList"] = TreeOrList.List;
                    // Style 0 lists from the root id 00000. Any other style uses the selected
                    // row's ptypeid.
                    pkuList.PageParams["ptypeid"] = (listStyle==0?"00000": data["ptypeid"].ToString());
                    pkuList.PageParams["memo"] = 1;
                    pkuList.PageParams["level"] = 0;
                    pkuList.PageParams["dqty"] = 1;
                    pkuList.PageParams["sztext"] = string.Empty;
                    // The drop-down index is remapped for the list page: 2 becomes 0, 3 becomes 2,
                    // and 0 and 1 pass unchanged. For example, 停用商品不显示 at index 3 reaches the list
                    // page as 2.
                    int filter = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                    if (filter==2)
                    {
                        filter = 0;
                    }
                    else if (filter==3)
                    {
                        filter = 2;
                    }
                    pkuList.PageParams["filter"]=filter;
                    pkuList.ExecuteMDI();

                };

        }

        /// <summary>
        /// Opens a warehouse picker. On Ok it stores the chosen warehouse in PageParams, updates
        /// the label and refreshes the current page, keeping the selected row.
        /// </summary>
        internal void DoSelectKtype(object sender, System.EventArgs e)
        {
            var action = new TcBasePageAction();
            GraspXWSelectorEdit kTypeEdit = new GraspXWSelectorEdit();
            kTypeEdit.TypeName = "ktype";
            kTypeEdit.ModeName = "kalltypemode";
            // The selector edit rides in Form.Tag so the picker knows its type name ktype and mode
            // kalltypemode.
            action.Form.Tag = kTypeEdit;
            action.PageParams["basetype"] = "k";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            //这个参数用于判断是否是来源于选择仓库
            action.PageParams["modename"] = "ktype";
            // Starts with an empty ktypeid, the same empty value that DoBatchDetail treats as the
            // all-warehouse total.
            action.PageParams["ktypeid"] = string.Empty;
            action.Form.Ok += (sender1, e1) =>
            {
                // Only the first returned row is used. The picker's action is read back from
                // action.Form.Action and cast to TcBasePageAction.
                IHashObjectList ht = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                PageParams["ktypeid"] = ht[0].GetValue<string>("ktypeid").ToString();
                // An empty warehouse name is shown as 全部仓库 so the label never goes blank.
                PageParams["kfullname"] = ht[0].GetValue<string>("kfullname").ToString() == string.Empty ? "全部仓库" : ht[0].GetValue<string>("kfullname").ToString();
                MainAction.UpdateLable(PageParams);
                // Row and page index are captured before RefreshPage. The callback reselects the
                // old row once the same page has reloaded.
                var rowIndex = MainForm.Grid.SelectedRowIndex;
                var pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex,
                                                       () => ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex));
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens the goods-distribution dialog for the selected row. It returns early when either
        /// the grid has no selected row data or CheckGridRow rejects the selection.
        /// </summary>
        internal void DoPtypeSpread(object sender, System.EventArgs e)
        {
            if (((DataGrid)MainForm.FindControl<XWGrid>("Grid")).SelectedRowData == null)
            {
                return;
            }

            if (!AppUtilsClient.CheckGridRow(MainForm.Grid,-1,0))
            {
                return;
            }

            IHashObject data = MainForm.Grid.SelectedRowData;

            var ptypeFbList = new ProdFBListAction();

            // Print flag is 1 when LimitUtils.Limit(246, OperatorLimit.Modify, 0) holds and 0
            // otherwise.
            ptypeFbList.PageParams["arightprint"] = (LimitUtils.Limit(246, OperatorLimit.Modify, 0) ? 1 : 0);//打印
            ptypeFbList.PageParams["ptypeid"] = data.GetValue<string>("ptypeid");
            // The warehouse comes from the row, not from PageParams, and defaults to 00000 when
            // the row has none.
            ptypeFbList.PageParams["ktypeid"] = data.GetValue<string>("ktypeid", "00000");
            // Unlike DoShowList, the raw drop-down index is passed here without remapping.
            ptypeFbList.PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            // norighy is 0 when LimitUtils.Limit(727, OperatorLimit.Browse, 0) holds and 1 when it
            // does not.
            if (LimitUtils.Limit(727, OperatorLimit.Browse, 0))
            { ptypeFbList.PageParams["norighy"] = 0; }
            else
            { ptypeFbList.PageParams["norighy"] = 1; }//是否修改库存数量
            ptypeFbList.PageParams["period"] = string.Empty;
            ptypeFbList.PageParams["operator"] = UserInfo.UserID;
            ptypeFbList.ExecuteModal();

        }
        /// <summary>
        /// Shows batch detail for one leaf goods in one warehouse. Three CheckError guards run
        /// before the dialog is opened.
        /// </summary>
        internal void DoBatchDetail(object sender, System.EventArgs e)
        {
            if (((DataGrid)MainForm.FindControl<XWGrid>("Grid")).SelectedRowData == null)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid,-1,0))
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;
            string ptypeId = data.GetValue<string>("ptypeid");
            int costMode = System.Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeId));
            // An empty ktypeid or 00000 means the figures are an all-warehouse total, so a single
            // warehouse must be selected first.
            UIUtils.CheckError(PageParams["ktypeid"].ToString() == string.Empty || PageParams["ktypeid"].ToString() == "00000", "现在为所有仓库合计值,请先选择某一仓库");
            UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, "不能查看某类商品的批次详情！");
            // Goods using the Average cost model are excluded; the cost model is looked up by
            // ptypeid through AppUtilsClient.GetCostModel.
            UIUtils.CheckError(costMode == (int)CostMode.Average, "该商品成本算法是加权平均法，不能查看批次！");
            IHashObject conpara = new HashObject();
            // Modify right is encoded as the string 01 when allowed and 00 otherwise.
            conpara["szrightmodify"] = LimitUtils.Limit(246, OperatorLimit.Modify, 0) ? "01" : "00";
            conpara["ptypeid"] = ptypeId;
            conpara["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            conpara["kwtypeid"] = string.Empty;
            conpara["btypeid"] = string.Empty;
            conpara["lmode"] = costMode;
            conpara["cmode"] = "R";
            conpara["clib"] = "G";

            // Version 4 goods for which IsKwManCode holds get the location-aware batch dialog. All
            // others get the plain one, and both receive the same conpara copy.
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(ptypeId))
            {
                var action = new CheckGoodsBatchKWAction();
                conpara.CopyTo(action.PageParams);
                action.ExecuteModal();
            }
            else
            {
                var action = new CheckGoodsBatchAction();
                conpara.CopyTo(action.PageParams);
                action.ExecuteModal();
            }
        }
        /// <summary>
        /// 查看商品报价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGetPrice(object sender, System.EventArgs e)
        {
            // Returns at once when the grid has no selected row data.
            if (((DataGrid)MainForm.FindControl<XWGrid>("Grid")).SelectedRowData == null)
            {
                return;
            }
            // With user price permissions on and no price level yet chosen, the dialog is refused
            // through CheckError.
            UIUtils.CheckError(SysCon.SysConUserPrice && (nPubPrice == 0), "没有相应的价格字段权限！");
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid,-1,0))
            {
                return;
            }

            var UnitQtyAction = new UnitQtyModeAction();
            UnitQtyAction.PageParams["cmode"] = "P";
            UnitQtyAction.PageParams["Deal_TYPE"] = "DEAL_PkuCunList_Ptype";
            // The current level is passed in as PriceValue so the dialog opens on it. Deal_TYPE
            // tells the shared UnitQtyModeAction that it is serving this report.
            UnitQtyAction.PageParams["PriceValue"] = nPubPrice;
            UnitQtyAction.ExecuteModal();
            UnitQtyAction.Form.Ok += (sender1, e1) =>
            {
                // The chosen level is kept in three places: nPubPrice, PageParams PriceValue and
                // PageParams pricemode. pricemode is what DoCostLimit reads on the next bind.
                nPubPrice = UnitQtyAction.PageParams.GetValue<int>("PriceValue");
                PageParams["PriceValue"] = nPubPrice;
                PageParams["pricemode"] = PageParams["PriceValue"];
                Column priceCol = MainForm.Grid.FindColumn("price");
                // Only the caption changes here; the refresh below reloads the values. A level
                // that matches none of the cases keeps the previous caption.
                switch (PageParams.GetValue<int>("pricemode", 0))
                {
                    case (int)PriceMode.Price1:
                        priceCol.Caption = "预设售价1";
                        break;
                    case (int)PriceMode.Price2:
                        priceCol.Caption = "预设售价2";
                        break;
                    case (int)PriceMode.Price3:
                        priceCol.Caption = "预设售价3";
                        break;
                    case (int)PriceMode.OutPrice:
                        priceCol.Caption = "零售价";
                        break;
                    case (int)PriceMode.OutPriceRatePi:
                        priceCol.Caption = "最近折后进价";
                        break;
                }
                ((XWGrid)MainForm.FindControl<XWGrid>("Grid")).Pager.Refresh(PageParams);
            };
        }
        /// <summary>
        /// Reuses UnitQtyModeAction in U mode to choose the auxiliary unit. The PriceValue key
        /// carries the unit mode both in and out.
        /// </summary>
        internal void DoUnitQty(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid,-1,0))
            {
                return;
            }

            var UnitQtyAction = new UnitQtyModeAction();
            UnitQtyAction.PageParams["cmode"] = "U";
            // An unset UnitMode is sent as -1.
            UnitQtyAction.PageParams["PriceValue"] = PageParams.GetValue<int>("UnitMode", -1);
            UnitQtyAction.ExecuteModal();
            UnitQtyAction.Form.Ok += (sender1, e1) =>
            {
                int unitMode = UnitQtyAction.PageParams.GetValue<int>("PriceValue");
                // Column visibility is set before the refresh and stored in UnitMode. DoBeforeBind
                // and Grid_AfterReset then read the same value.
                ShowFPrice(unitMode);
                PageParams["UnitMode"] = unitMode;

                var rowIndex = MainForm.Grid.SelectedRowIndex;
                var pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex,
                                                       () => ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex));
            };
        }

        /// <summary>
        /// Shows f1p1 only for unit mode 1 and f2p1 only for unit mode 2. Any other value, such as
        /// -1, hides both, and missing columns are skipped.
        /// </summary>
        public void ShowFPrice(int unitMode)
        {
            var f1P1 = MainForm.Grid.FindColumn("f1p1");
            if (f1P1 != null)
            {
                f1P1.IsVisible = unitMode == 1;
            }

            var f2P1 = MainForm.Grid.FindColumn("f2p1");
            if (f2P1 != null)
            {
                f2P1.IsVisible = unitMode == 2;
            }
        }

        /// <summary>
        /// Opens the stock ledger for the selected leaf goods. It first runs a filter dialog, then
        /// launches TfrmBookBasedetail with the dialog's result plus fixed parameters.
        /// </summary>
        internal void DoDetail(object sender, System.EventArgs e)
        {
            // Permission check through LimitUtils.Limit(314, OperatorLimit.Browse, 1); the negated
            // result goes to CheckError.
            UIUtils.CheckError(!LimitUtils.Limit(314, OperatorLimit.Browse, 1));
            IHashObject data = MainForm.Grid.SelectedRowData;

            if (!AppUtilsClient.CheckGridRow(MainForm.Grid,-1,0))
            {
                return;
            }
            if (data == null)
            {
                return;
            }
            string ptypeId = data.GetValue<string>("ptypeid", string.Empty);
            if (string.IsNullOrEmpty(ptypeId))
            {
                return;
            }
            // The filter input runs in Filter data mode with a goods-id selector label.
            var action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Filter;
            mode.Lable.Add(InputUnit.PtypeIdSelectorType);
            action.PageParams["mode"] = mode;

            action.Form.Ok += (sender1, e1) =>
            {
                var detail = new TfrmBookBasedetail();
                IHashObject result = action.result;
                // The dialog result is copied first, so each assignment below overrides any key of
                // the same name from the result.
                result.CopyTo(detail.PageParams);
                detail.PageParams["mode"] = "KCP";
                detail.PageParams["atypeid"] = string.Empty;
                detail.PageParams["vchtype"] = 0;
                detail.PageParams["ptypeid"] = ptypeId;
                // An empty warehouse id becomes 00000. The other type ids are fixed at 00000 and
                // the location ids at empty.
                detail.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid") == "" ? "00000" : PageParams.GetValue<string>("ktypeid");
                detail.PageParams["kwtypeid"] = string.Empty;
                detail.PageParams["sltypeid"] = string.Empty;
                detail.PageParams["etypeid"] = "00000";
                detail.PageParams["btypeid"] = "00000";
                detail.PageParams["dtypeid"] = "00000";
                detail.PageParams["ztypeid"] = "00000";
                detail.PageParams["ktypeid2"] = "00000";
                detail.PageParams["Period"] = SysData.Period;//可以指定帐套年,在这里指定是哪个帐套年,
                detail.PageParams["operator"] = UserInfo.UserID;  //操作员
                detail.PageParams["typeMode"] = TypeMode.Group;//哪种选择时类型，默认为编组，year时帐套年
                detail.ExecuteMDI();
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// Serial or location detail for the selected leaf goods. Version 3 shows serial numbers,
        /// version 4 shows locations named by SysData.KwTypeName, and a category row is passed to
        /// CheckError.
        /// </summary>
        internal void Dosndetail(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid,-1,0))
            {
                return;
            }

            IHashObject data = MainForm.Grid.SelectedRowData;
            string tip = string.Empty;
            // The message names the missing detail for the version: serial numbers in version 3,
            // KwTypeName in version 4.
            if (SysData.TraDevVersion == 3)
            {
                tip = "类商品，没有序列号";
            }
            else if (SysData.TraDevVersion == 4)
            {
                tip = "类商品，没有" + SysData.KwTypeName;
            }
            UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, tip);
            if (SysData.TraDevVersion == 3)
            {
                // Same cost-model rule as in the double-click path: only Average and Appoint pass.
                var costModel = System.Convert.ToInt32(AppUtilsClient.GetCostModel(data.GetValue<string>("ptypeid")));
                switch (costModel)
                {
                    case (int)CostMode.Average:
                    case (int)CostMode.Appoint:

                        break;
                    default:
                        UIUtils.CheckError(true, "不是移动加权平均或者手工指定商品，不能进行序列号操作！");
                        break;
                }
                IHashObject carryOutData = new HashObject();
                carryOutData["type"] = "1";
                carryOutData["goodsorderid"] = 0;
                carryOutData["ptypeid"] = data.GetValue<string>("ptypeid", string.Empty);
                carryOutData["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                carryOutData["sndetailstr"] = string.Empty;
                ReportCommon.Sn_GetSnShowGoodsDetail("K", carryOutData, MainForm.Grid);

            }
            if (SysData.TraDevVersion == 4)
            {
                var ptypeId = data.GetValue<string>("ptypeid", string.Empty);
                // The cakwmancode value is read from the ptype base-info cache and converted to an
                // int; only 1 counts as a location-managed goods.
                var kwmancode = System.Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeId, "cakwmancode").ToString());
                if (kwmancode != 1)
                {
                    UIUtils.CheckError(true, "不是" + SysData.KwTypeName + "商品,不能查看" + SysData.KwTypeName);
                }
                int nDocFlags = 0;

                IHashObject carryOutData = new HashObject();
                carryOutData["type"] = "0";
                // The location request passes type 0 and goodsorderid 0, in R write state.
                // IsKtypeUseSL is computed for the current warehouse.
                carryOutData["goodsorderid"] = nDocFlags;
                carryOutData["ptypeid"] = data.GetValue<string>("ptypeid", string.Empty);
                carryOutData["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                carryOutData["cmode"] = "S";
                carryOutData["kwstr"] = string.Empty;
                carryOutData["writeState"] = "R";
                carryOutData["IsKtypeUseSL"] = AppUtilsClient.IsKtypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty));
                ReportCommon.Sn_GetKwShowGoodsDetail("S", carryOutData, MainForm.Grid);
            }
        }

        /// <summary>
        /// Opens a base-info search dialog in KC mode. On Ok it shows matches in a list page rooted
        /// at 00000.
        /// </summary>
        internal void DoQuery(object sender, System.EventArgs e)
        {
            var action = new BaseInfoSelectAction();
            action.PageParams["cmode"] = "KC";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var pku = new PkuCunListPtypeList();
                PageParams.CopyTo(pku.PageParams);
                pku.PageParams["ptypeid"] = "00000";
                pku.PageParams["treeOrList"] = TreeOrList.List;
                pku.PageParams["memo"] = 1;
                pku.PageParams["level"] = 0;
                pku.PageParams["dqty"] = 1;
                // The search text entered under custom becomes sztext. DoShowList sends this as an
                // empty string.
                pku.PageParams["sztext"] = action.PageParams.GetValue<string>("custom");
                pku.ExecuteMDI();
            };
        }

        /// <summary>
        /// Builds the page chrome. Each control is added both to MainForm.Controls and to a toolbar
        /// area, and the grid is configured as a goods tree keyed by ptypeid.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = "库存状况表";
            MainForm.PageTitle.Text = Form.Title;
            this.MainForm.PrintReport.ReportName = Form.Title;

            //过滤条件
            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Name = "Filter";
            // Each item's Value equals its index, and the handler stores the index itself in
            // PageParams filter.
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            filter.Width = 150;
            // Changing the filter refreshes the grid and gives focus back to the drop-down.
            filter.Change += (sender, e) =>
            {
                var filerIndex = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                PageParams["filter"] = filerIndex;
                // nostop is 1 only for index 3 (停用商品不显示) and 0 for the other three choices.
                PageParams["nostop"] = filerIndex == 3?1:0;
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams, () => MainForm.FindControl<DropDownEdit>("Filter").Focus());
            };
            //全部显示
            filter.Items.Add(new ListItem { Text = "全部显示", Value = 0 });
            //不显示0库存
            filter.Items.Add(new ListItem { Text = "不显示数量为0的行", Value = 1 });
            //只显示0库存
            filter.Items.Add(new ListItem { Text = "只显示数量为0的行", Value = 2 });
            //停用商品是否显示
            filter.Items.Add(new ListItem { Text = "停用商品不显示", Value = 3 });
            MainForm.Controls.Add(filter);
            MainForm.ThirdRight.Items.Add(filter);

            GraspButton showList = new GraspButton();
            showList.Text = "列表";
            showList.Name = "ShowList";
            showList.Click += this.DoShowList;
            MainForm.Controls.Add(showList);
            MainForm.BottomLeft.Items.Add(showList);

            //选择仓库
            GraspButton selectKtype = new GraspButton();
            selectKtype.Text = "选择仓库";
            selectKtype.Name = "SelectKtype";
            selectKtype.Click += this.DoSelectKtype;
            MainForm.Controls.Add(selectKtype);
            MainForm.BottomLeft.Items.Add(selectKtype);

            GraspButton ptypeFb = new GraspButton();
            ptypeFb.Text = "商品分布";
            ptypeFb.Name = "PtypeSpread";
            ptypeFb.Click += this.DoPtypeSpread;
            MainForm.Controls.Add(ptypeFb);
            MainForm.BottomLeft.Items.Add(ptypeFb);

            GraspButton batchDetail = new GraspButton();
            batchDetail.Text = "批次详情";
            batchDetail.Name = "BatchDetail";
            batchDetail.Click += this.DoBatchDetail;
            MainForm.Controls.Add(batchDetail);
            MainForm.BottomLeft.Items.Add(batchDetail);

            GraspButton getPrice = new GraspButton();
            getPrice.Text = "价格方式";
            getPrice.Name = "GetPrice";
            getPrice.Click += this.DoGetPrice;
            MainForm.Controls.Add(getPrice);
            MainForm.BottomLeft.Items.Add(getPrice);

            GraspButton getUnitQty = new GraspButton();
            getUnitQty.Text = "辅助数量";
            getUnitQty.Name = "GetUnitQty";
            getUnitQty.Click += this.DoUnitQty;
            MainForm.Controls.Add(getUnitQty);
            MainForm.BottomLeft.Items.Add(getUnitQty);


            GraspButton detail = new GraspButton();
            detail.Text = "明细账本";
            detail.Name = "Detail";
            detail.Click += this.DoDetail;
            MainForm.Controls.Add(detail);
            MainForm.BottomLeft.Items.Add(detail);


            // The label reads 序列号 on version 3 and KwTypeName plus 明细 otherwise. The button is
            // visible only on versions 3 and 4.
            GraspButton sndetail = new GraspButton()
            {
                Text = (SysData.TraDevVersion == 3) ? "序列号" : SysData.KwTypeName+"明细",
                Name = "sndetail",
                IsVisible = (SysData.TraDevVersion == 3 || SysData.TraDevVersion == 4)

            };
            sndetail.Click += this.Dosndetail;
            MainForm.Controls.Add(sndetail);
            MainForm.BottomLeft.Items.Add(sndetail);


            GraspButton query = new GraspButton();
            query.Text = "查询";
            query.Name = "Query";
            query.Click += this.DoQuery;
            MainForm.Controls.Add(query);
            MainForm.BottomLeft.Items.Add(query);


            // ParentIdParam and TypeIdField both use ptypeid, the same key that DoGridDoubleClick
            // sets to open a category.
            MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
            MainForm.Grid.ParentIdParam = "ptypeid";
            MainForm.Grid.TypeIdField = "ptypeid";

            ReportCommon.ForBack(MainForm, false, "", "");
            // Two BeforeDataBind handlers are attached: DoBeforeBind here and DoBeforDataBind
            // after GetGoBack.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.RowDoubleClick += this.DoGridDoubleClick;
            MainForm.Grid.AfterDataBind += this.DoAfterDataBind;
            MainForm.Grid.AfterReset += Grid_AfterReset;
            ReportCommon.GetGoBack(MainForm, "ptypeid");
            MainForm.Grid.BeforeDataBind += DoBeforDataBind;
        }

        /// <summary>
        /// A grid reset re-applies the auxiliary price column visibility from the stored UnitMode.
        /// </summary>
        private void Grid_AfterReset(object sender, System.EventArgs e)
        {
            ShowFPrice(PageParams.GetValue<int>("UnitMode", -1));
        }

        /// <summary>
        /// Maps the user's price limits to a level from 1 to 5. The codes are checked in a fixed
        /// order and the first match wins; 0 is returned when none match.
        /// </summary>
        public int GetPubPriceByLimit()
        {
            var userList = Service.GetUserPriceLimitData(UserInfo.UserID);
            bool sysConUserPrice = SysCon.SysConUserPrice;
            //价格权限优先于用户商品价格权限
            int nPubPubPrice = 0;
            // The user price limit data is fetched once from the service and reused for each
            // check, with the SysConUserPrice flag passed along.
            if (FunAppc.GetUserPriceLimit(userList, UserInfo.UserID, "0002", sysConUserPrice))
            {
                nPubPubPrice = 1;
            }
            else if (FunAppc.GetUserPriceLimit(userList, UserInfo.UserID, "0003", sysConUserPrice))
            {
                nPubPubPrice = 2;

            }
            else if (FunAppc.GetUserPriceLimit(userList, UserInfo.UserID, "0004", sysConUserPrice))
            {
                nPubPubPrice = 3;

            }
            else if (FunAppc.GetUserPriceLimit(userList, UserInfo.UserID, "0001", sysConUserPrice))
            {
                nPubPubPrice = 4;
            }
            else if (FunAppc.GetUserPriceLimit(userList, UserInfo.UserID, "0102", sysConUserPrice))
            {
                nPubPubPrice = 5;

            }
            return nPubPubPrice;
        }
    }
}
