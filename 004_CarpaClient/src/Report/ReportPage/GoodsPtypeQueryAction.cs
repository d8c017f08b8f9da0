/*
 * Runs a two-tab query page. Tab 0 looks up one product (Ptype) and lists its rows in Grid, with a
 * stock figure in StockCount. Tab 1 looks up one trading unit (Btype) and lists its bills in
 * Grid1, with a receivable or payable total in ReceiveTotal. Initialize loads the layout and wires
 * the events. Form loading builds both grids' columns and seeds PageParams. After that, each
 * selector change or tab switch sets the pageIndex field and calls LoadBrGridData. LoadBrGridData
 * refreshes the matching grid and asks the service for its summary. Buttons read pageIndex to
 * decide which grid and selector they act on, then open editor, distribution, bill or detail
 * pages.
 */
using CarpaClient.BillRunner;
using CarpaClient.Base;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;
using GraspControls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System;
using System.Collections.Generic;
using CarpaServer.Report.ReportPage.Proxy;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace CarpaClient.Report.ReportPage
{
    /// <summary>
    /// 单品、单位查询页控制器。
    /// </summary>
    public class GoodsPtypeQueryAction : PageAction<GoodsPtypeQueryForm, GoodsPtypeQueryServiceProxy>
    {
        /// <summary>
        /// Stays true until DoBeforeDataBind1 first runs; while true, switching back to the product
        /// tab in DoSelect does not reload the product query.
        /// </summary>
        private bool isFrist = true;
        /// <summary>
        /// 0 means the product tab with Grid, 1 means the trading-unit tab with Grid1. DoSelect and
        /// the three change handlers set it; the button handlers and GetDetail read it to choose
        /// their branch.
        /// </summary>
        private int pageIndex = 0;

        /// <summary>
        /// 缺省的构造函数。
        /// </summary>
        public GoodsPtypeQueryAction() { }

        /// <summary>
        /// 使用自定义的表单创建控制器。
        /// </summary>
        public GoodsPtypeQueryAction(GoodsPtypeQueryForm form) : base(form) { }

        /// <summary>
        /// Builds the form from its GAML layout file instead of constructing controls in code.
        /// </summary>
        protected override GoodsPtypeQueryForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsPtypeQueryForm>("Report/ReportPage/GoodsPtypeQuery.gaml");
        }

        /// <summary>
        /// 初始化控制器。
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first, then report fields are applied to the form, and only then
            // does InitForm attach the event handlers.
            base.Initialize();
            ReportCommons.SetReportField(Form);
            InitForm();
        }
        /// <summary>
        /// 加载表格列。
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            // Stores the limit id and the print limit type on the form so the page's print feature
            // can check them.
            Form.limit.Value = 248;                 //限制标志
            Form.limittype.Value = OperatorLimit.打印;
            // Seeds every PageParams key that LoadBrGridData later overwrites, so the first query
            // already has a value for each of them.
            InitParam();
            // The config id selects the saved column layout for Grid; Grid1 gets its own id below.
            Form.Grid.ConfigID = 249;           //配置文件   
            Form.Grid.Columns.Add(HHColumn.TextColumn("价格类型", "jglx", true, true, HorizontalAlignment.Left, 0));
            Form.Grid.Columns.Add(HHColumn.PriceColumn("价格", "discountprice", true, true));
            Form.Grid.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));  //单据名称
            Form.Grid.Columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            Form.Grid.Columns.Add(HHColumn.DateColumn("日期", "date", true, true));
            Form.Grid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0));
            Form.Grid.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left, 0));  //摘要
            // One column shows both the handler code and full name, bound through etypeid; the
            // same definition is repeated for Grid1.
            Form.Grid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false)); //经手人
            // Grid's amount column is bound to total, while Grid1's is bound to discounttotal.
            // CheckLimit and CheckLimit1 mask exactly these fields.
            Form.Grid.Columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
            
            Form.Grid1.ConfigID = 584;           //配置文件 
            Form.Grid1.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));  //单据名称
            Form.Grid1.Columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            Form.Grid1.Columns.Add(HHColumn.DateColumn("日期", "date", true, true));
            Form.Grid1.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0));
            Form.Grid1.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left, 0));  //摘要
            Form.Grid1.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false)); //经手人
            Form.Grid1.Columns.Add(HHColumn.TotalColumn("金额", "discounttotal", true, true));
        }
        /// <summary>
        /// 初始化参数。
        /// </summary>
        public void InitParam()
        {        
            // Empty ids and level 0 mean no product or unit is chosen yet; operator is always the
            // current user.
            PageParams["ptypeid"] = "";
            PageParams["operator"] = UserInfo.UserID;
            PageParams["btypeid"] = "";
            PageParams["level"] = 0;
            PageParams["isclient"] = 0;
            PageParams["comment"] = "";
        }
        //获取往来行
        public void LoadBrGridData(string atypeid,int pageIndex)
        {
            // This pageIndex is the parameter, not the field. 0 queries by product into Grid; any
            // other value queries by trading unit into Grid1.
            if (pageIndex == 0)
            {
                PageParams["ptypeid"] = atypeid;
                PageParams["operator"] = UserInfo.UserID;
                PageParams["comment"] = "";
                // The selected row and current page are read before the refresh. The grid reloads
                // the same page and the callback reselects the same row index afterwards.
                int rowindex = Form.Grid.SelectedRowIndex;
                int index = Form.Grid.Pager.PageIndex;
                Form.Grid.Pager.RefreshPage(PageParams, index, () =>
                                                                   {
                                                                       CarpaClient.Common.ReportCommon.SelectOldIndex(Form.Grid, rowindex);
                                                                   });
                // The service returns the stock quantity as text. It is parsed as a decimal and
                // formatted as a quantity for the StockCount box.
                Service.GetComment(PageParams, (string comment) =>
                {
                    Form.StockCount.Text = FormatData.FormatQty(decimal.Parse(comment)).ToString();
                });
            }
            else
            {
                PageParams["btypeid"] = atypeid;
                // The level sent to the query is whatever number is in ViewNumber; InitForm starts
                // it at 10.
                PageParams["level"] = int.Parse(Form.ViewNumber.Value.ToString());
                PageParams["isclient"] = 0;
                PageParams["operator"] = UserInfo.UserID; ;
                PageParams["comment"] = "";
                int rowindex = Form.Grid1.SelectedRowIndex;
                int index = Form.Grid1.Pager.PageIndex;
                Form.Grid1.Pager.RefreshPage(PageParams, index, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(Form.Grid1, rowindex);
                });
                // The result carries two values. @lisclient equal to 0 gives the label "应收款:", any
                // other value gives "应付款:". @szcomment, defaulting to 0 when absent, is formatted
                // as the amount.
                Service.GetComment1(PageParams, (Carpa.Collections.IHashObject result) =>
                {
                    Form.ReceiveTotal.Label = result.GetValue<int>("@lisclient") == 0 ? "应收款:" : "应付款:";
                    Form.ReceiveTotal.Text = FormatData.FormatTotal(result.GetValue<decimal>("@szcomment", 0)).ToString();
                }); 
            }
            
        }
        /// <summary>
        /// 初始化界面。
        /// </summary>
        public void InitForm()
        {
            Form.Title = "单品、单位查询";
            Form.PageTitle.Text = Form.Title;
            // Footers are off on both grids from the start, so no totals row shows under either
            // result list.
            Form.Grid.ShowFooter = false;
            Form.Grid1.ShowFooter = false;
            // Sets the starting level for the unit query before any event is wired, so
            // DoViewNumberChange does not fire a query here.
            Form.ViewNumber.Value = 10;
            // Both grids are sized to the host width minus a 30-pixel margin, once at
            // initialization.
            Form.Grid.Width = UIUtils.ApplicationHostSize.Width - 30;
            Form.Grid1.Width = UIUtils.ApplicationHostSize.Width - 30;
            Form.PageControl.Selected += new EventHandler(DoSelect);
            Form.ViewNumber.Change += new EventHandler(DoViewNumberChange);
            Form.Grid.Loaded += new System.Windows.RoutedEventHandler(DoGridLoaded);
            Form.Grid1.Loaded += new System.Windows.RoutedEventHandler(DoGridLoaded1);
            // Both grids share one BeforeDataBind handler; it works on whichever grid raised the
            // event.
            Form.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            Form.Grid1.BeforeDataBind += new EventHandler(DoBeforeBind);
            // The product and unit selectors each trigger a reload both when an item is picked and
            // when their value changes.
            Form.Ptype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(DoPtypeChange);
            Form.Btype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(DoBtypeChange);
            Form.Ptype.Change += new EventHandler(DoPtypeChange);
            Form.Btype.Change += new EventHandler(DoBtypeChange);
            // Writes a "view" log entry for this page; DoFormClosing writes the matching "close"
            // entry.
            BusinessComm.WriteLog(Form.Title, "查看", "", 0);

            // Copying cell text is turned off on both grids; expressions are turned off on Grid
            // here, and DoGridLoaded1 decides them for Grid1.
            Form.Grid.AllowCopyCellText = false;
            Form.Grid1.AllowCopyCellText = false;
            Form.Grid.AllowExpression = false;
        }


        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // The sender must be a GraspGrid, because the cast throws otherwise. The price and
            // amount field names are passed for that grid.
            GraspGrid currentGrid = (GraspGrid)sender;
            CarpaClient.Common.ReportCommon.ReplaceToHide(currentGrid, new string[]{"discountprice","total","discounttotal"});
        }
        internal void DoViewNumberChange(object sender, EventArgs e)
        {
            // Reloads using the tab that is selected now and the current Btype value, so a new
            // level number takes effect at once.
            pageIndex = Form.PageControl.SelectedTabIndex;
            LoadBrGridData(Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString(), pageIndex);
        }
        internal void DoPtypeChange(object sender, EventArgs e)
        {
            // Setting the field to 0 before loading keeps the button handlers aligned with the
            // product tab.
            pageIndex = 0;
            LoadBrGridData(Form.Ptype.Value.ToString(), pageIndex);
        }

        internal void DoBtypeChange(object sender, EventArgs e)
        {
            // Setting the field to 1 before loading keeps the button handlers aligned with the
            // unit tab.
            pageIndex = 1;
            LoadBrGridData(Form.Btype.Value.ToString(), pageIndex);
        }

        
        /// <summary>
        /// Tab切换事件
        /// </summary>
        internal void DoSelect(object sender, EventArgs e)
        {
            // Tab index 0 is the product tab; every other index is treated as the unit tab.
            var isPtype = Form.PageControl.SelectedTabIndex == 0;
            // Only Grid's saved rows are kept in dtl. The same count decides whether to clear Grid
            // on tab 0 and Grid1 on tab 1.
            var dtl = Form.Grid.SaveData();
            Form.Grid1.SaveData();
            if (isPtype)
            {
                pageIndex = 0;
                // The same three buttons are relabeled per tab. Their handlers branch on
                // pageIndex, so the label and the action change together.
                Form.PtypeBut.Text = "商品";
                Form.PtypeDistribute.Text = "商品分布";
                Form.KtypeDetail.Text = "库存明细";
                Form.PrintReport.ReportName = "单品单位查询(商品查找)";
                // The print grid is named by its string name, so printing follows the grid of the
                // active tab.
                Form.PrintReport.Grid = "Grid";
                // A grid that has rows while its selector is empty is cleared, so it shows no
                // results for a blank selection.
                if ((dtl.Count > 0) && (Form.Ptype.Value.ToString() == ""))
                {
                    Form.Grid.Clear();
                }
                // The focus call is queued on the dispatcher instead of run directly, so it runs
                // after the tab switch that raised this event.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.Ptype.Focus();
                });
                // After the first bind has happened, returning to the product tab reruns the
                // product query with the current Ptype value.
                if (isFrist == false)
                {
                    DoPtypeChange(null, null);
                }
            }
            else
            {
                pageIndex = 1;
                Form.PtypeBut.Text = "往来单位";
                Form.PtypeDistribute.Text = "查看单据";
                Form.KtypeDetail.Text = "查看明细";
                Form.PrintReport.ReportName = "单品单位查询-(往来单位查找)";
                Form.PrintReport.Grid = "Grid1";
                if ((dtl.Count > 0) && (Form.Btype.Value.ToString() == ""))
                {
                    Form.Grid1.Clear();
                }
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.Btype.Focus();
                });
            }
            // Each tab shows only its own selector and summary. The level box and receivable total
            // belong to the unit tab only.
            Form.Ptype.IsVisible = isPtype;
            Form.StockCount.IsVisible = isPtype;
            Form.Btype.IsVisible = !isPtype;
            Form.ViewNumber.IsVisible = !isPtype;
            Form.ReceiveTotal.IsVisible = !isPtype;
        }

        internal void DoGridLoaded(object sender, EventArgs e)
        {
            // Both grids get report mode 0 and allow distributing, grouping and collapsing.
            CarpaClient.Common.ReportCommon.SetReportMode(Form.Grid, 0);
            Form.Grid.AllowDistributing = true;
            Form.Grid.AllowGrouping = true;
            Form.Grid.AllowCollapse = true;
        }

        internal void DoGridLoaded1(object sender, EventArgs e)
        {
            CarpaClient.Common.ReportCommon.SetReportMode(Form.Grid1, 0);
            Form.Grid1.AllowDistributing = true;
            Form.Grid1.AllowGrouping = true;
            Form.Grid1.AllowCollapse = true;
            Form.Grid1.AllowBaseInfoFilter = false;
            // Grid1 allows expressions only when the user passes limit 403 with the query right.
            Form.Grid1.AllowExpression = LimitUtils.Limit(403, OperatorLimit.查询, 0);
        }

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            CheckLimit();
        }

        internal void DoBeforeDataBind1(object sender, EventArgs e)
        {
            CheckLimit1();
            // Runs once: the first bind of Grid1 moves focus to the unit selector and clears
            // isFrist, which enables the reload in DoSelect.
            if (isFrist)
            {
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.Btype.Focus();
                });
                isFrist = false;
            }
        }
        #region 权限调整
        private void CheckLimit()
        {
            // A user who passes limit 403 with the query right sees every value, and the rows are
            // left untouched.
            if (LimitUtils.Limit(403, OperatorLimit.查询, 0))
            {
                return;
            }
            else
            {
                var dataSourth =   Form.Grid.DataSource;
                for (int i = 0; i < dataSourth.Count; i++)
                {
                    IHashObject rowData = (IHashObject)dataSourth[i];
                    // Only rows whose price type is "售价" keep their numbers. For example, a row
                    // with jglx "进价" gets "***" in both total and discountprice, and the row is
                    // written back into the grid.
                    if (rowData.GetValue<string>("jglx") != "售价")
                    {
                        rowData["total"] = "***";
                        rowData["discountprice"] = "***";
                        Form.Grid.ModifyRowData(i, rowData, true);
                    }
                }
            }
        }
        private void CheckLimit1()
        {
            if (LimitUtils.Limit(403, OperatorLimit.查询, 0))
            {
                return;
            }
            else
            {
                // Bill types whose amounts are hidden from users without limit 403. A row is
                // masked only if its vchtype is in this list.
                IList<VchType> listType = new List<VchType>()
                                   { VchType.采购订单
                                    ,VchType.采购收货   
                                    ,VchType.采购退货
                                    ,VchType.采购计划
                                    ,VchType.采购换货入库
                                    ,VchType.采购换货出库               
                                    ,VchType.采购进价调整
                                    ,VchType.采购入库
                                    ,VchType.采购溢余入库
                                    ,VchType.采购运费
                                    ,VchType.调价单
                                    ,VchType.往来借方调整
                                    ,VchType.往来贷方调整
                                    ,VchType.智能分拣
                                    ,VchType.销售改价
                                    ,VchType.销售退货
                                    ,VchType.销售订单
                                    ,VchType.销售跟车款
                                    ,VchType.销售换货入库
                                    ,VchType.销售换货出库
                                    ,VchType.销售开票
                                    ,VchType.采购入库
                                   };
                var dataSourth = Form.Grid1.DataSource;
                for (int i = 0; i < dataSourth.Count; i++)
                {
                    IHashObject rowData = (IHashObject)dataSourth[i];
                    // The row's integer vchtype is cast to VchType for the lookup. A number that
                    // matches no listed type leaves discounttotal visible.
                    int vchtype = rowData.GetValue<int>("vchtype");
                    if (listType.Contains((VchType)vchtype))
                    {
                        rowData["discounttotal"] = "***";
                        Form.Grid1.ModifyRowData(i, rowData, true);
                    }
                }
            }
        }
        #endregion
        #region 基础资料编辑

        internal void DoPtypeBut(object sender, EventArgs e)
        {
            // The product editor opens only when a product is chosen and a grid row is selected.
            // It opens read-only in query mode for the Ptype value, not for the selected row.
            if (pageIndex == 0)
            {
                PtypeEditAction ptypeEdit = new PtypeEditAction();
                if (String.IsNullOrEmpty(Form.Ptype.Value.ToString()))
                    return;
                var item = Form.Grid.SelectedRowData;
                if (item == null)
                {
                    return;
                }
                ptypeEdit.PageParams["typeid"] = Form.Ptype.Value.ToString();
                ptypeEdit.PageParams["mode"] = BaseTypePageStatus.查询;
                ptypeEdit.PageParams["readonly"] = true;
                ptypeEdit.ExecuteModal();
            }
            else
            {
                // On the unit tab the same rule applies to the Btype value. The row check comes
                // before the editor is created here.
                var item = Form.Grid1.SelectedRowData;
                if (item == null)
                {
                    return;
                }
                BtypeEditAction btypeEdit = new BtypeEditAction();
                if (String.IsNullOrEmpty(Form.Btype.Value.ToString()))
                    return;
                btypeEdit.PageParams["typeid"] = Form.Btype.Value.ToString();
                btypeEdit.PageParams["mode"] = BaseTypePageStatus.查询;
                btypeEdit.PageParams["readonly"] = true;
                btypeEdit.ExecuteModal();
            }
        }
        #endregion

        #region 明细事件
        internal void DoBuyDetail(object sender, EventArgs e)
        {
            // Buying and selling details both go through GetDetail with an empty atypeid, so only
            // the mode and its letter code differ.
            GetDetail(TypeMode.商品往来明细账_采购, "I", "");
        }

        internal void DoSaleDetail(object sender, EventArgs e)
        {
            GetDetail(TypeMode.商品往来明细账_销售, "S", "");
        }

        internal void DoPtypeDistribute(object sender, EventArgs e)
        {
            if (pageIndex == 0)
            {
                // CheckGridRow must succeed on Grid and a product must be chosen before the
                // distribution page opens.
                if(!AppUtilsClient.CheckGridRow(Form.Grid))
                {
                    return;
                }
                
                if (String.IsNullOrEmpty(Form.Ptype.Value.ToString()))
                    return;
                ProdFBListAction prodFB = new ProdFBListAction();
                // Passes 1 when the user passes limit 248 for printing and 0 otherwise; the
                // distribution page receives this flag.
                prodFB.PageParams["arightprint"] = LimitUtils.Limit(248, OperatorLimit.打印, 0) ? 1 : 0;        //是否有打印权限
                prodFB.PageParams["ptypeid"] = Form.Ptype.Value.ToString();
                prodFB.PageParams["ktypeid"] = "00000";
                prodFB.PageParams["period"] = string.Empty;
                prodFB.PageParams["operator"] = UserInfo.UserID;
                // norighy is set to 1 when the user lacks the query right on limit 727, and 0 when
                // they have it.
                if (!LimitUtils.Limit(727, OperatorLimit.查询, 0))
                {
                    prodFB.PageParams["norighy"] = 1;
                }
                else
                {
                    prodFB.PageParams["norighy"] = 0;
                }
                prodFB.ExecuteModal();
            }
            else
            {
                // A SelectedRowIndex of -1 means no row is selected, so there is no bill to open.
                if (Form.Grid1.SelectedRowIndex == -1)
                {
                    return;
                }
                ShowBillHelper.ShowBill(Form.Grid1.SelectedRowData, BillOpenState.Open);
            }
        }

        internal void DoKtypeDetail(object sender, EventArgs e)
        {
            if (pageIndex == 0)
            {
                // The same button opens the stock detail book on the product tab and the unit
                // ledger on the unit tab. Only the unit ledger passes a fixed atypeid.
                GetDetail(TypeMode.商品往来明细账_库存, "P", "");
            }
            else
            {
                GetDetail(TypeMode.往来明细账, "B", "0000200001");
            }
        }

        public void GetDetail(TypeMode mode, String smode, string atypeid)
        {
            // Only the id for the active tab is filled. The other stays empty and is sent as empty
            // in the detail parameters.
            string ptypeid = "";
            string btypeid = "";
            if (pageIndex == 0)
            {
                if (!AppUtilsClient.CheckGridRow(Form.Grid))
                {
                    return;
                }
                ptypeid = Form.Ptype.Value.ToString();
                if (ptypeid == "")
                    return;
            }
            else
            {
                if (!AppUtilsClient.CheckGridRow(Form.Grid1))
                {
                    return;
                }
                btypeid = Form.Btype.Value.ToString();
                if (btypeid == "")
                    return;
            }
            // Stops silently when limit 314 with the query right and mode 1 is not granted. This
            // check comes after the row and id checks.
            if (LimitUtils.Limit(314, OperatorLimit.查询, 1) == false)
            {
                return;
            }

            // A modal date-range prompt is shown first. Only its Ok event opens the detail book,
            // so cancelling the prompt opens nothing.
            InputBasePageAction actions = new InputBasePageAction();
            InputMode mode1 = new InputMode();
            // The prompt asks for a range and offers date, accounting month and all dates as its
            // choices.
            mode1.DataMode = InputDataMode.Between;
            mode1.Lable.Add(InputUnit.日期);
            mode1.Lable.Add(InputUnit.会计月);
            mode1.Lable.Add(InputUnit.所有日期);
            actions.PageParams["mode"] = mode1;
            // The handler captures ptypeid, btypeid, mode, smode and atypeid as they were when the
            // button was pressed. It reads the pageIndex field again when Ok fires.
            actions.Form.Ok += (sender1,e1) =>
                {
                    IHashObject pageParams = new HashObject();
                    pageParams["mode"] = smode;
                    pageParams["typeMode"] = mode;
                    pageParams["atypeid"] = atypeid;
                    pageParams["vchtype"] = 0;
                    if (pageIndex == 0)
                    {
                        pageParams["ptypeid"] = ptypeid;
                        pageParams["btypeid"] = "";
                    }
                    else
                    {
                        pageParams["ptypeid"] = "";
                        pageParams["btypeid"] = btypeid;
                    }
                    pageParams["etypeid"] = "";
                    pageParams["ktypeid"] = "00000";
                    pageParams["sltypeid"] = "";
                    pageParams["dtypeid"] = "00000";
                    pageParams["ztypeid"] = "00000";
                    pageParams["ktypeid2"] = "00000";
                    // The chosen range is read from the prompt's result as begindate and enddate
                    // strings; the period is always the current system period.
                    pageParams["begindate"] = actions.result.GetValue<String>("begindate");
                    pageParams["enddate"] = actions.result.GetValue<String>("enddate");
                    pageParams["period"] = SysData.Period;
                    pageParams["operator"] = UserInfo.UserID;
                    // Whatever the user picked in the prompt, the detail book is always told the
                    // range is a between-dates range labelled by date.
                    List<InputUnit> lable = new List<InputUnit>();
                    lable.Add(InputUnit.日期);
                    pageParams["lable"] = lable;
                    pageParams["datemode"] = InputDataMode.Between;

                    // The detail book opens as an MDI child rather than modally, so it stays open
                    // after the prompt closes.
                    TfrmBookBasedetail detailBook = new TfrmBookBasedetail();
                    detailBook.PageParams = pageParams;
                    detailBook.ExecuteMDI();
                };
            actions.ExecuteModal();
        }
        #endregion
        #region 帮助
        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens the help topic whose name is the form title.
            HelpOcx help = new HelpOcx();
            help.UseHelpChm(Form.Title);
        }
        #endregion
        /// <summary>
        /// 行渲染，标记的行显示红色字体
        /// </summary>
        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows are shown in red when their rowfontcolor field is exactly "T"; any other value,
            // or none, keeps the default colour.
            var rowData = (IHashObject)e.RowData;
            if (rowData == null)
            {
                return;
            }
            var color = rowData.GetValue<string>("rowfontcolor");
            if (color == "T")
            {
                e.TextColor = "red";
            }
        }

        internal void DoRowRendering1(object sender, DataGridRowRenderingEventArgs e)
        {
            // Same rule for Grid1: a null row is skipped, and "T" in rowfontcolor turns the text
            // red.
            var rowData = (IHashObject)e.RowData;
            if (rowData == null)
            {
                return;
            }
            var color = rowData.GetValue<string>("rowfontcolor");
            if (color == "T")
            {
                e.TextColor = "red";
            }
        }

        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Logs the page's close under its title, pairing with the "view" entry written in
            // InitForm.
            BusinessComm.WriteLog(Form.Title, "关闭", "", 0);
        }
        //加载完成后设置Tab循环导航
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Cycle mode makes the Tab key wrap from the last control back to the first inside
            // this form instead of leaving it.
            Form.TabNavigation = System.Windows.Input.KeyboardNavigationMode.Cycle;
        }
    }
}
