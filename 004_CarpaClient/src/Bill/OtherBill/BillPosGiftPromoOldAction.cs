/*
 * Runs the POS gift-promotion bill page: loading, editing, checking and saving a promotion, and
 * driving its audit, stop and navigation. With PromoCount 0 only the lower grid shows, listing
 * gifts for the threshold in Total; otherwise the upper grid holds purchase conditions and the
 * lower grid the gifts of the selected upper row. Those gifts sit in resultList, tied to an upper
 * row by "upindex" equal to its "upnumber"; SaveToRecord and ReadFromRecord swap them in and out
 * of the lower grid as the upper selection moves. saveTag tracks unsaved edits, and CheckBill must
 * pass before SaveToSettle writes the header and then the rows.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Browser;
using System.Windows.Documents;
using System.Collections.Generic;
using System.Collections;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Tc;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Bill.OtherBill.Proxy;
using CarpaServer.Other.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaClient.Base;
using CarpaClient.Common;

using CarpaClient.Other;
using System.ComponentModel;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using PrintAndExportLimit = SelneFen.Utils.PrintAndExportLimit;
using BillPromoServiceProxy = CarpaServer.Bill.OtherBill.Proxy.BillPromoServiceProxy;
namespace CarpaClient.Bill.OtherBill
{
    ///<summary>
    /// 职能：POS促销单
    /// 窗体：CarpaClient/Bill/OtherBill/BillPosGiftPromoOld.gaml
    ///</summary>
    public class BillPosGiftPromoOldAction : PageAction<BillPosGiftPromoOldForm, BillPosGiftPromoOldServiceProxy>
    {
        public BillPosGiftPromoOldAction(BillPosGiftPromoOldForm form) : base(form) { }
        public BillPosGiftPromoOldAction() : base() { }
        /// <summary>
        /// Loads the page form from its GAML layout file.
        /// </summary>
        protected override BillPosGiftPromoOldForm CreateForm()
        {
            return GamlReader.LoadForm<BillPosGiftPromoOldForm>("Bill/OtherBill/BillPosGiftPromoOld.gaml");
        }
       #region 变量属性
        /// <summary>
        /// 单据服务
        /// </summary>
        public BillWebServiceProxy BillService
        {
            // Each read of this property, and of BillPromoService and GoodsService below,
            // constructs a new proxy object; nothing is cached, so a method that reads one several
            // times works with several instances.
            get { return new BillWebServiceProxy(); }
        }
        /// <summary>
        /// 促销服务
        /// </summary>
        protected BillPromoServiceProxy BillPromoService
        {
            get { return new BillPromoServiceProxy(); }
        }
        /// <summary>
        /// 商品服务
        /// </summary>
        protected GoodsMultiCodeSetServiceProxy GoodsService
        {
            get { return new GoodsMultiCodeSetServiceProxy(); }
        }

        /// <summary>
        /// 操作防抖动处理
        /// </summary>
        private bool isKeyPressed = false;
        /// <summary>
        /// 下表体ptypeMode值
        /// </summary>
        private SelectorMode ptypeMode;
        /// <summary>
        /// 上表体ptypeMode值
        /// </summary>
        private SelectorMode ptypeUpMode;
        /// <summary>
        /// 单据保存状态
        /// </summary>
        private BillSaveState billSaveState;
        /// <summary>
        /// 单据区分（查看，修改,复制）
        /// </summary>
        private BillOpenState billOpenState;
        /// <summary>
        /// 单据当前状态（编辑/只读）
        /// </summary>
        private BillCurrentState billCurrentState;
        /// <summary>
        /// 下表临时保存标记
        /// </summary>
        private bool isSaveUpIndex = true;
        /// <summary>
        /// 赠品结果集
        /// </summary>
        private IHashObjectList resultList = new HashObjectList();
        /// <summary>
        /// 上表临时数据集
        /// </summary>
        private IHashObjectList UpGridDataSet = new HashObjectList();
        /// <summary>
        /// 下表临时数据集
        /// </summary>
        private IHashObjectList GridDataSet = new HashObjectList();
        /// <summary>
        /// 上表临时数据
        /// </summary>
        private IHashObject tmpGridData = new HashObject();
        /// <summary>
        /// 切换POS整/单促销
        /// </summary>
        private bool GoodsFlag;
        /// <summary>
        /// GoodsFlag and BillFlag guard the two mode radios against re-entry: DoBillChange returns
        /// while BillFlag is set and DoGoodsChange while GoodsFlag is set, and each handler sets
        /// its own flag and clears the other before calling ChangeFormData. Initialize sets
        /// BillFlag, so a Bill change event is ignored until Goods has been handled once.
        /// </summary>
        private bool BillFlag;
        /// <summary>
        /// 上表临时下标
        /// </summary>
        private int tmpGridUpindex = 0;

        /// <summary>
        /// 单据状态(0：录入 ,1:审核, 2:终止)
        /// </summary>
        private int status;
        /// <summary>
        /// 促销模式（0：不循环；1：每周促销；2：每月日促销；3：每月周促销）
        /// </summary>
        private int PromoMode;
        /// <summary>
        /// 促销单主键
        /// </summary>
        private int vchcode;
        /// <summary>
        /// 单据状态是否有改变
        /// </summary>
        private bool saveTag = false;
        /// <summary>
        /// POS整单和单品促销（值0：整单促销,值1：单品促销）
        /// </summary>
        private int PromoCount;

        /// <summary>
        /// Set by ChangeGridSelectMult: true when the lower grid has no selected row or an empty
        /// one. AfterPTypeSelector then treats the picked products as a batch appended from the
        /// current row through AddGridData, instead of replacing the current row.
        /// </summary>
        private bool multFlag = false;
        /// <summary>
        /// Same meaning as multFlag for the upper grid, kept by ChangeGridUpSelectMult.
        /// </summary>
        private bool multUpFlag = false;
        /// <summary>
        /// Cleared by TcSearch while it applies a selector result, so DoGridChange skips its
        /// deferred row-deletion path for that time; true at every other moment.
        /// </summary>
        private bool isWillDelete = true; 
        /// <summary>
        /// 防止重复快捷键
        /// </summary>
        private bool hasPressNextOrForward = false;
        /// <summary>
        /// 促销单的表头数据
        /// </summary>
        private IHashObject formDate;
        /// <summary>
        /// Row caps for the upper and lower grids; Initialize applies them as maximum and default
        /// row counts, and AddGridData stops writing rows when it reaches them.
        /// </summary>
        private int upGridMaxRow = 500;
        private int downGridMaxRow = 20;
        /// <summary>
        /// Next number to stamp as "upnumber" on an upper row; ToNewRow and addindex increment it
        /// and ChangeFormData resets it to 1. Starting at 1 leaves 0 free to mean "no upper row" in
        /// "upindex" and tmpGridUpindex.
        /// </summary>
        private int upNumber = 1; 
        /// <summary>
        /// 当前编辑列的字段名
        /// </summary>
        private string columnsDataFiled = string.Empty;
        #endregion


        /// <summary>
        /// 页面的初始化方法。
        /// </summary>
        public override void Initialize()
        {
            // Sets the open state, configures both grids, loads the bill, picks the layout from
            // the loaded PromoCount and only then wires the grid, report and selector events.
            base.Initialize();
            ReportCommons.SetReportField(Form);
            billSaveState = BillSaveState.Init;

            // An empty parameter set means a new bill: vchcode 0 makes LoadBillDataBase fill
            // defaults instead of asking the server. Otherwise the caller passes the bill key in
            // "vchcode" and the open state as an integer in "bosstate", cast here to
            // BillOpenState.
            if (PageParams.Count == 0)
            {
                this.vchcode = 0;
                this.billOpenState = BillOpenState.New;
            }
            else
            {
                this.vchcode = PageParams.GetValue<int>("vchcode", 0);
                this.billOpenState = (BillOpenState)PageParams.GetValue<int>("bosstate");
            }

            ((XWGrid)Form.Grid).ConfigID = 960;
            ((XWGrid)Form.Grid).MaxRowCount = downGridMaxRow;
            ((XWGrid)Form.Grid).DefaultRowCount = downGridMaxRow;

            ((XWGrid)Form.GridUp).ConfigID = 981;
            ((XWGrid)Form.GridUp).MaxRowCount = upGridMaxRow;
            ((XWGrid)Form.GridUp).DefaultRowCount = upGridMaxRow;

            Form.Goods.IsChecked = true;
            Form.Bill.IsChecked = false;
            // Total's scale follows the configured total digits and its precision adds ten digits
            // to that scale, so a scale of 2 gives a precision of 12.
            Form.Total.DecimalScale = DitDefInfo.DitTotal;
            Form.Total.DecimalPrecision = 10 + Form.Total.DecimalScale;
            // Both grids share one key handler, which only acts on Ctrl+U.
            Form.Grid.KeyDown += new System.Windows.Input.KeyEventHandler(DoGridKeyDown);
            Form.GridUp.KeyDown += new System.Windows.Input.KeyEventHandler(DoGridKeyDown);
            // Viewing locks the page before loading. For an existing bill LoadBillDataBase
            // recomputes the state anyway; for vchcode 0 it sets Edited again, but SetReadOnly
            // still forces every control read-only while the open state is View.
            if (billOpenState == BillOpenState.View)
            {
                
                billCurrentState = BillCurrentState.ReadOnly;
            }

            // Loading has to come first: PromoCount, which picks the title, layout and report
            // below, is read from the loaded header.
            LoadBillDataBase();
            Form.PageTitle.Text = GetTitle(PromoCount);

            // Whole-bill layout hides the upper grid and gives the lower grid the full 300 height;
            // single-item layout shows both grids at 150 and disables Total, which only whole-bill
            // bills use.
            if (PromoCount == 0)
            {
                Form.Bill.IsChecked = true;                
                Form.Goods.IsChecked = false;
                Form.GridUp.IsVisible = false;
                Form.Grid.IsVisible = true;
                Form.Grid.Height = 300;
            }
            else
            {
                Form.Bill.IsChecked = false;                
                Form.Total.IsEnabled = false;
                Form.Goods.IsChecked = true;
                Form.GridUp.IsVisible = true;
                Form.Grid.IsVisible = true;
                Form.Grid.Height = 150;
                Form.GridUp.Height = 150;
            }
            Form.PrintReport.Grid = "Grid";
            // The report name follows the upper grid's visibility, so it matches the layout chosen
            // just above; ChangeFormData repeats this when the mode changes.
            Form.PrintReport.ReportName = Form.GridUp.IsVisible ? "POS单品赠品促销" : "POS整单赠品促销";
            Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);
            Form.PrintReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(doInitDetailList);
            // Marks whole-bill as the handled mode, so the Bill radio's change handler does
            // nothing until Goods has been handled.
            BillFlag = true;
            // A loaded bill with rows gets its other mode radio disabled, because switching modes
            // through ChangeFormData would clear every row.
            if (!EmptyGrid())
                LockRadio();

            Form.PromoName.Focus(true);
            Form.limit.Value = 702;  //促销权限，默认irma_limit.nlimitcode=702  
            Form.limittype.Value = OperatorLimit.Modify;
            //整单表体菜单
            Form.GridUp.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(GridUp_PopopMenuLoaded);
            // Deleting an upper row also removes its gifts from resultList; the handler runs while
            // the row is still selected, so its "upnumber" can still be read.
            Form.GridUp.SelectedRowDeleting += new EventHandler<CancelEventArgs>(GridUp_SelectedRowDeleting);
            //单品表体菜单
            Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(Grid_PopopMenuLoaded);
            //单品表体回车事件
            Form.Grid.RowEnterPress += new EventHandler<CancelEventArgs>(Grid_RowEnterPress);
            //整单表体回车事件
            Form.GridUp.RowEnterPress += new EventHandler<CancelEventArgs>(GridUp_RowEnterPress);
            //单品表体处理分类情况
            Form.Grid.RowDoubleClick += new EventHandler(Grid_RowDoubleClick);
            //单品表体行改变事件
            Form.Grid.RowDeleted += new EventHandler(GridRowDeleted);
            // Deleting rows from either grid re-stores the lower grid's gifts through
            // SaveToRecord, keeping resultList in step with what is shown.
            Form.GridUp.RowDeleted += new EventHandler(GridRowDeleted);
            //表体行改变情况处理公共接口
            CarpaClient.Common.ReportCommon.GridRowDeleted(Form.Grid);
            CarpaClient.Common.ReportCommon.GridRowDeleted(Form.GridUp);
            // Hooks Enter and search-mode callbacks on the product code and name selectors of both
            // grids.
            RegisterModeEvent();
            //绑定select，select配置选择仓库
            this.Form.Ktype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(this.Form.Ktype.TypeName, this.Form.Ktype.ModeName);
            // The warehouse selector swaps its paste unit for the promotions multi-insert unit;
            // the employee selector only loses the paste unit.
            this.Form.Ktype.Mode.Units.Remove(SelectorUnit.PasteBuildType);
            this.Form.Ktype.Mode.Units.Add(SelectorUnit.BillPromotionsMultiInsert);
            this.Form.Etype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(this.Form.Etype.TypeName, this.Form.Etype.ModeName);
            this.Form.Etype.Mode.Units.Remove(SelectorUnit.PasteBuildType);
        }

        /// <summary>
        /// Adds five combined master fields (auditor, stopper, promotion dates, times and cycle)
        /// and hides the separate controls they replace from the printout, so each value is printed
        /// once as label plus text.
        /// </summary>
        private void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            //自定义打印字段
            e.AddMasterField("审核人/反审核人", "audit", true);
            e.AddMasterField("终止人/恢复人", "stop", true);
            e.AddMasterField("促销日期", "data", true);
            e.AddMasterField("促销时间", "time", true);
            e.AddMasterField("促销周期", "cycle", true);
            // The event may arrive without a data object; one is created so the field assignments
            // below have a target.
            e.Data = e.Data ?? new HashObject();
            TextLabel auditName = Form.FindControl<TextLabel>("AuditName");
            auditName.ReportVisible = false;
            e.Data["audit"] = auditName.Label+ auditName.Text;
            TextLabel stoptName = Form.FindControl<TextLabel>("StopName");
            stoptName.ReportVisible = false;
            e.Data["stop"] = stoptName.Label + stoptName.Text;
            Form.StartDate.ReportVisible = false;
            Form.StartTime.ReportVisible = false;
            Form.EndDate.ReportVisible = false;
            Form.EndTime.ReportVisible = false;
            StringBuilder strbuild = null;
            // Index 0 prints a daily cycle, 1 the checked weekdays and 2 the monthly rule; any
            // other index leaves "cycle" unset.
            switch (Form.DayWeek.SelectedIndex)
            {
                case 0:
                    e.Data["cycle"] = "每天";
                    break;
                case 1:
                    // Weekdays are appended Sunday first, each followed by a separator, and the
                    // trailing separator is trimmed; with Monday and Friday checked this yields
                    // 周一、周五 and the field becomes 每周周一、周五. With no day checked the cycle is empty
                    // rather than 每周 alone.
                    strbuild = new StringBuilder();
                    string weekName = "";
                    if (Form.Sunday.IsChecked)
                    {
                        strbuild.Append("周日、");
                    }
                    if (Form.Monday.IsChecked)
                    {
                        strbuild.Append("周一、");
                    }
                    if (Form.Tuesday.IsChecked)
                    {
                        strbuild.Append("周二、");
                    }
                    if (Form.Wednesday.IsChecked)
                    {
                        strbuild.Append("周三、");
                    }
                    if (Form.Thursday.IsChecked)
                    {
                        strbuild.Append("周四、");
                    }
                    if (Form.Friday.IsChecked)
                    {
                        strbuild.Append("周五、");
                    }
                    if (Form.Saturday.IsChecked)
                    {
                        strbuild.Append("周六、");
                    }
                    weekName = strbuild.ToString().TrimEnd('、');
                    if (string.IsNullOrEmpty(weekName))
                    {
                        e.Data["cycle"] = "";
                    }
                    else
                    {
                        e.Data["cycle"] = "每周"+weekName;
                    }                    
                    break;
                case 2:
                    // Monthly rules print either the chosen day of month or the week of month plus
                    // weekday; if any selection the rule needs is blank, the cycle prints empty.
                    if (Form.MonthDay.IsChecked)
                    {
                        string monthname = Form.MonthDayValue.Text;
                        e.Data["cycle"] = string.IsNullOrEmpty(monthname) ? "" : "每月" + monthname;                        
                    }
                    else
                    {
                        string monthWeek = Form.MonthWeekValueWeek.Text;
                        string monthDay = Form.MonthWeekValueDay.Text;
                        e.Data["cycle"] = string.IsNullOrEmpty(monthWeek) || string.IsNullOrEmpty(monthDay) ? "" : "每月" + monthWeek + monthDay;
                    }
                    break;
                default:
                    break;
            }
            // Each date control's value is turned into text and parsed again, so both must hold
            // values DateTime.Parse accepts; the result reads yyyy-MM-dd到yyyy-MM-dd.
            e.Data["data"] = DateTime.Parse(Form.StartDate.Value.ToString()).ToString("yyyy-MM-dd") + "到" + DateTime.Parse(Form.EndDate.Value.ToString()).ToString("yyyy-MM-dd");
            // Times print as stored; for a new bill with the defaults this gives
            // 00:00:00到23:59:59.
            e.Data["time"] = Form.StartTime.Value.ToString() + "到" + Form.EndTime.Value;
        }

        protected void doInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            // Whole-bill reports keep the default detail fields, which come from the lower grid
            // set as the report grid.
            if (PromoCount == 0)
            {
                return;
            }
            // Single-item reports replace the detail fields with one list in which each upper
            // condition row is followed by its gifts. Gift rows fill only the gift columns, and
            // the gift's full name is stored under "gpusercode", the key of the 赠品全名 column.
            e.ClearDetailFields();
            e.AddDetailField("商品编号", "pusercode", true);
            e.AddDetailField("商品全名", "pfullname", true);
            e.AddDetailField("商品单位", "uname", true);
            e.AddDetailField("购买数量", "qty", true);
            e.AddDetailField("赠品全名", "gpusercode", true);
            e.AddDetailField("赠品单位", "guname", true);
            e.AddDetailField("赠送数量", "giftqty", true);
            e.AddDetailField("加值额", "addtotal", true);

            IHashObjectList list = new HashObjectList();
            // GetList removes blank rows from the list it is given, in place, so the second call
            // also drops blank entries from resultList itself.
            IList listUpData = GetList(Form.GridUp.SaveData());
            IList listDownData = GetList(this.resultList);
            // For every upper row, all gifts whose "upindex" equals its "upnumber" follow it; when
            // upper row 2 has gifts A and B the list reads row 2, A, B, then the next upper row.
            foreach (IHashObject item1 in listUpData)
            {
                int upnumber = item1.GetValue<int>("upnumber", 0);
                list.Add(item1);
                foreach (IHashObject item2 in listDownData)
                {
                    int upindex = item2.GetValue<int>("upindex", 0);
                    if (upnumber == upindex)
                    {
                        IHashObject addlist = new HashObject();
                        addlist["gpusercode"] = item2.GetValue<string>("pfullname");
                        addlist["guname"] = item2.GetValue<string>("uname");
                        addlist["giftqty"] = item2.GetValue<string>("giftqty");
                        addlist["addtotal"] = item2.GetValue<string>("addtotal");
                        list.Add(addlist);
                    }
                }
            }
            e.List = list;
        }
        /// <summary>
        /// 窗体加载事件响应公共方法
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {            
            ((XWGrid)Form.Grid).ConfigID = 960;
            ((XWGrid)Form.GridUp).ConfigID = 981;
            // Each grid gets its own clone of the multi-select product mode so their unit sets can
            // change independently: ChangeGridSelectMult and ChangeGridUpSelectMult each add and
            // remove import units on one mode, and DoKtypeChange later sets the warehouse on both.
            // KtypeId stays empty until a warehouse is picked.
            ptypeMode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            ptypeMode.Units.Remove(SelectorUnit.PasteBuildType);
            ptypeMode.Units.Remove(SelectorUnit.BillPtypeSelect);
            ptypeMode.Units.Add(SelectorUnit.BillPromoCheck);
            ptypeMode.KtypeId = "";
            ptypeUpMode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            ptypeUpMode.Units.Remove(SelectorUnit.PasteBuildType);
            ptypeUpMode.Units.Remove(SelectorUnit.BillPtypeSelect);
            ptypeUpMode.Units.Add(SelectorUnit.BillPromoCheck);
            ptypeUpMode.KtypeId = "";
            (Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).Mode = ptypeMode;
            (Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).Mode = ptypeMode;
            ((XWSelectorColumn)Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
            ((XWSelectorColumn)Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
            (Form.GridUp.FindColumn("pusercode") as GraspXWSelectorColumn).Mode = ptypeUpMode;
            (Form.GridUp.FindColumn("pfullname") as GraspXWSelectorColumn).Mode = ptypeUpMode;
            ((XWSelectorColumn)Form.GridUp.FindColumn("pusercode") as GraspXWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
            ((XWSelectorColumn)Form.GridUp.FindColumn("pfullname") as GraspXWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
            //数量
            XWNumberColumn col1 = (XWNumberColumn)CarpaClient.Common.HHColumn.BillQtyColumn("购买数量", "qty", true, false);
            // Purchase quantity column for the upper grid: values from 0 to 1,000,000,000, summed,
            // with a precision ten digits above the configured scale.
            col1.MinValue = 0;
            col1.MaxValue = 1000000000;
            col1.SummaryKind = ColumnSummaryKind.Sum;
            col1.DecimalPrecision = 10 + DitDefInfo.DitTotal;
            col1.DecimalScale = DitDefInfo.DitTotal;
            Form.GridUp.Columns.Add(col1);
            // Spec and model columns are read-only and filled by ToNewRow from the product cache;
            // the lower grid gets the same two keys under gift captions.
            Form.GridUp.Columns.Add(new TextColumn { Caption = "商品规格", IsReadOnly = true, DataField = "standard" });
            Form.GridUp.Columns.Add(new TextColumn { Caption = "商品型号", IsReadOnly = true, DataField = "type" });
            // The value-added amount column goes on the lower grid and is made editable with a 0
            // to 999999.99 range.
            XWNumberColumn col2 = (XWNumberColumn)CarpaClient.Common.HHColumn.TotalColumn("加值额", "addtotal", true, true);
            col2.IsReadOnly = false;
            col2.MinValue = 0;
            col2.MaxValue = 999999.99m;
            col2.SummaryKind = ColumnSummaryKind.Sum;
            col2.DecimalPrecision = 10 + DitDefInfo.DitQty;
            col2.DecimalScale = DitDefInfo.DitQty;
            Form.Grid.Columns.Add(col2);
            // Gift quantity on the lower grid, editable from 0 to 1,000,000,000; CheckBill later
            // requires it, and its base-unit quantity, to be above zero.
            XWNumberColumn col3 = (XWNumberColumn)CarpaClient.Common.HHColumn.QtyColumn("赠送数量", "giftqty", true, true);
            col3.IsReadOnly = false;
            col3.MinValue = 0;
            col3.MaxValue = 1000000000;
            col3.SummaryKind = ColumnSummaryKind.Sum;
            col3.DecimalPrecision = 10 + DitDefInfo.DitQty;
            col3.DecimalScale = DitDefInfo.DitQty;
            Form.Grid.Columns.Add(col3);
            Form.Grid.Columns.Add(new TextColumn { Caption = "赠品规格", IsReadOnly = true, DataField = "standard" });
            Form.Grid.Columns.Add(new TextColumn { Caption = "赠品型号", IsReadOnly = true, DataField = "type" });
        }
        /// <summary>
        /// 加载单据主体数据
        /// </summary>
        private void LoadBillDataBase()
        {
            // A new bill starts with the login date for input, start and end, a full-day 00:00:00
            // to 23:59:59 window, a daily cycle with the day-of-month option preselected, status
            // 0, whole-bill mode and editable controls.
            if (vchcode == 0)
            {
                Form.Etype.Value = null;
                Form.Etype.Text = "";
                Form.Summary.Text = "";
                Form.InputDate.Value = Form.StartDate.Value = Form.EndDate.Value = CarpaClient.UserInfo.LoginDate;
                Form.StartTime.Value = "00:00:00";
                Form.EndTime.Value = "23:59:59";
                Form.DayWeek.SelectedIndex = 0;
                Form.Week.IsVisible = false;
                Form.Month.IsVisible = false;
                Form.MonthDay.IsChecked = true;
                Form.MonthDayValue.IsEnabled = true;
                Form.MonthWeek.IsChecked = false;
                Form.MonthWeekValueWeek.IsEnabled = false;
                Form.MonthWeekValueDay.IsEnabled = false;
                this.status = 0;
                this.PromoCount = 0;
                this.PromoMode = 0;
                billCurrentState = BillCurrentState.Edited;
                SetReadOnly(false);
            }
            else
            {
                // The header also becomes formDate, the baseline checkFormDateChange compares
                // against before navigation. A missing header closes the form and reports through
                // UIUtils.CheckError that the bill may have been deleted.
                IHashObject header = BillPromoService.LoadPromoNdx(vchcode);
                this.formDate = header;
                if (header == null)
                {
                    Form.Close(true);
                    UIUtils.CheckError(true, "该单据可能已经被删除！");
                }
                string ktypeid = header.GetValue<string>("ktypeid", string.Empty);
                // Warehouse and employee names come from the base-info cache by id, and an empty
                // id yields an empty name. The values are written both to the data controller and
                // to the selector, so saved data and display agree.
                string kTypeName = string.IsNullOrEmpty(ktypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname").ToString();
                Form.DataController.SetValue(Form.Ktype.DisplayField, kTypeName);
                Form.DataController.SetValue(Form.Ktype.DataField, ktypeid);
                Form.Ktype.Text = kTypeName;
                Form.Ktype.Value = ktypeid;
                string etypeid = header.GetValue<string>("etypeid", string.Empty);
                string eTypeName = string.IsNullOrEmpty(etypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();
                Form.DataController.SetValue(Form.Etype.DisplayField, eTypeName);
                Form.DataController.SetValue(Form.Etype.DataField, etypeid);
                Form.Etype.Text = eTypeName;
                Form.Etype.Value = etypeid;
                Form.InputDate.Text = header.GetValue<string>("billdate");
                Form.PromoName.Text = header.GetValue<string>("billname");
                Form.PromoNumber.Text = header.GetValue<string>("number");
                Form.Summary.Text = header.GetValue<string>("summary");

                Form.StartDate.Text = header.GetValue<string>("promostartdate");
                Form.EndDate.Text = header.GetValue<string>("promoenddate");
                Form.StartTime.Text = header.GetValue<string>("promostarttime");
                Form.EndTime.Text = header.GetValue<string>("promoendtime");
                this.PromoCount = header.GetValue<int>("promocount");
                this.PromoMode = header.GetValue<int>("promomode");
                // The weekday boxes are cleared before the cycle is applied, so boxes checked for
                // a bill shown earlier through navigation do not carry over.
                WeekDayClear();
                // Modes 2 and 3 both select DayWeek index 2 and differ only in which monthly
                // option is checked; mode 3 is the week-of-month form that SaveToSettle produces.
                switch (PromoMode)
                {
                    case 0:
                        Form.DayWeek.SelectedIndex = 0;
                        Form.Week.IsVisible = false;
                        Form.Month.IsVisible = false;
                        break;
                    case 1:
                        Form.DayWeek.SelectedIndex = 1;
                        Form.Week.IsVisible = true;
                        Form.Month.IsVisible = false;
                        Form.DayWeekPanel.Caption = "每周";
                        Form.DayWeekPanel.Render();
                        WeekDayIsChecked(header);

                        break;
                    case 2:
                        Form.DayWeek.SelectedIndex = 2;
                        Form.Week.IsVisible = false;
                        Form.Month.IsVisible = true;
                        Form.MonthDay.IsChecked = true;
                        Form.MonthDayValue.IsEnabled = true;
                        Form.MonthWeekValueDay.IsEnabled = false;
                        Form.MonthWeekValueWeek.IsEnabled = false;
                        // For a day-of-month rule "daypromo" is the list index of the day.
                        Form.MonthDayValue.SelectedIndex = header.GetValue<int>("daypromo");
                        Form.DayWeekPanel.Caption = "每月";
                        Form.DayWeekPanel.Render();
                        break;
                    case 3:
                        Form.DayWeek.SelectedIndex = 2;
                        Form.Week.IsVisible = false;
                        Form.Month.IsVisible = true;
                        Form.MonthWeek.IsChecked = true;
                        Form.MonthDayValue.IsEnabled = false;
                        Form.MonthWeekValueDay.IsEnabled = true;
                        Form.MonthWeekValueWeek.IsEnabled = true;
                        // For a week-of-month rule "daypromo" is the week list index and the
                        // weekday is the position of the first "1" in "weekspromo"; "0010000"
                        // selects weekday index 2, in the Sunday-first order SaveToSettle writes.
                        // With no "1" the week list, not the weekday list, is reset to 0.
                        Form.MonthWeekValueWeek.SelectedIndex = header.GetValue<int>("daypromo");
                        string weekspromo = header.GetValue<string>("weekspromo");
                        int index= weekspromo.IndexOf("1");
                        if (index >= 0)
                        {
                            Form.MonthWeekValueDay.SelectedIndex = index;
                        }
                        else
                        {
                            Form.MonthWeekValueWeek.SelectedIndex = 0;
                        }
                        Form.DayWeekPanel.Caption = "每月";
                        Form.DayWeekPanel.Render();
                        break;
                    default:
                        break;
                }

                //单据状态(0：录入 ,1:审核, 2:终止)
                status = header.GetValue<int>("status");
                // Audited (1) and stopped (2) bills are read-only. An audited bill offers un-audit
                // and stop; a stopped bill offers un-audit and restore and shows "unstopname" as
                // its stopper.
                if (status > 0)
                {
                    billCurrentState = BillCurrentState.ReadOnly;
                    SetReadOnly(true);
                    if (status == 1)
                    {
                        //审核按钮显示反审核
                        Form.Audit.Text = "反审核";
                        Form.Stop.Text = "终止";
                        Form.AuditName.Label = "审核人：";
                        Form.AuditName.Text = header.GetValue<string>("auditname");

                        // For an audited bill a stored "unstopname" is shown as the restorer;
                        // without one the stopper label stays empty.
                        Form.StopName.Label = !string.IsNullOrEmpty(header.GetValue<string>("unstopname")) ? "恢复人:" : "终止人:";
                        Form.StopName.Text = !string.IsNullOrEmpty(header.GetValue<string>("unstopname")) ? header.GetValue<string>("unstopname") : "";
                    }
                    else if (status == 2)
                    {
                        Form.Audit.Text = "反审核";
                        Form.Stop.Text = "恢复";
                        Form.AuditName.Label = "审核人：";
                        Form.AuditName.Text = header.GetValue<string>("auditname");
                        Form.StopName.Label = "终止人:";
                        Form.StopName.Text = header.GetValue<string>("unstopname");
                    }
                }
                else
                {
                    // An unaudited bill is editable only when permission check 701 for editing
                    // passes and the page was not opened for viewing.
                    if (!LimitUtils.Limit(701, OperatorLimit.Edit, 0) || this.billOpenState == BillOpenState.View)
                    {
                        billCurrentState = BillCurrentState.ReadOnly;
                        SetReadOnly(true);
                    }
                    else
                    {
                        billCurrentState = BillCurrentState.Edited;
                        SetReadOnly(false);
                    }
                    Form.Audit.Text = "审核";
                    Form.Stop.Text = "终止";
                    //新单＋历史单据
                    if (!string.IsNullOrEmpty(header.GetValue<string>("unauditname")))
                    {
                        Form.AuditName.Label = "反审核人：";
                        Form.AuditName.Text = header.GetValue<string>("unauditname");
                    }
                    else
                    {
                        Form.AuditName.Label = "审核人：";
                        Form.AuditName.Text = string.Empty;
                    }

                    if (!string.IsNullOrEmpty(header.GetValue<string>("unstopname")))
                    {
                        Form.StopName.Label = "恢复人：";
                        Form.StopName.Text = header.GetValue<string>("unstopname");
                    }
                    else
                    {
                        Form.StopName.Label = "终止人：";
                        Form.StopName.Text = string.Empty;
                    }
                }
                // The upper rows must load before the gifts: LoadDownPromoDly passes through
                // addindex, which numbers the upper grid's rows and links gifts to them by
                // "dlyorder".
                Form.Grid.Clear();
                Form.GridUp.Clear();
                LoadUpPromoDly();
                LoadDownPromoDly();
                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "查看", "");
            }
            // Clears any change flag raised while the controls above were being filled, so a
            // freshly loaded bill counts as unchanged.
            this.saveTag = false;
        }
        /// <summary>
        /// 每周促销饭值
        /// </summary>
        /// <param name="row"></param>
        public void WeekDayIsChecked(IHashObject row)
        {
            // Character positions in "weekspromo" are Sunday through Saturday; "0100010" checks
            // Monday and Friday and clears the rest. Positions the string does not reach come back
            // null and clear their box.
            string[] weekstatus = StringToArray(row.GetValue<string>("weekspromo"));
            int i = 0;
            foreach (string status in weekstatus)
            {
                bool flag = (status == "1");
                switch (i)
                {
                    case 0:
                        Form.Sunday.IsChecked = flag;
                        break;
                    case 1:
                        Form.Monday.IsChecked = flag;
                        break;
                    case 2:
                        Form.Tuesday.IsChecked = flag;
                        break;
                    case 3:
                        Form.Wednesday.IsChecked = flag;
                        break;
                    case 4:
                        Form.Thursday.IsChecked = flag;
                        break;
                    case 5:
                        Form.Friday.IsChecked = flag;
                        break;
                    case 6:
                        Form.Saturday.IsChecked = flag;
                        break;
                    default:
                        break;
                }
                i++;
            }
        }
        private string[] StringToArray(string str)
        {
            // Always seven slots, one character each; a shorter string leaves the trailing slots
            // null, and the string must not exceed seven characters.
            string[] arry = new string[7];
            for (int j = 0; j < str.Length; j++)
            {
                arry[j] = str.Substring(j, 1);
            }
            return arry;
        }
        /// <summary>
        /// 每周促销单选框清空
        /// </summary>
        public void WeekDayClear()
        {
            Form.Sunday.IsChecked = false;
            Form.Monday.IsChecked = false;
            Form.Tuesday.IsChecked = false;
            Form.Wednesday.IsChecked = false;
            Form.Thursday.IsChecked = false;
            Form.Friday.IsChecked = false;
            Form.Saturday.IsChecked = false;
        }

        /// <summary>
        /// 加载整单表体信息
        /// </summary>
        private void LoadUpPromoDly()
        {
            // Both detail loads send the bill key and the promo type value 2 that every service
            // call on this page uses.
            IHashObject parm = new HashObject();
            parm["Vchcode"] = vchcode;
            parm["PromoType"] = 2;
            IList list = Service.LoadUpPromoDly(parm);
            // Single-item bills bind the returned condition rows to the upper grid. A whole-bill
            // bill keeps its threshold as the "qty" of the first returned row, which SaveToSettle
            // writes as PromoTotalQty, so that row must exist.
            if (PromoCount.Equals(PromomotionMode.Single))
            {
                Form.GridUp.DataSource = list;
            }
            else
            {
                Form.Total.Text = ((IHashObject)list[0]).GetValue<string>("qty", string.Empty);
            }
        }
        /// <summary>
        /// 加载单品表体信息
        /// </summary>
        private void LoadDownPromoDly()
        {
            IHashObject parm = new HashObject();
            parm["Vchcode"] = vchcode;
            parm["PromoType"] = 2;            
            IList gp = Service.LoadDownPromoDly(parm);           
            // addindex stamps each gift with the "upindex" of its upper row before the gifts
            // become resultList. ReadFromRecord(0) then shows the gifts without an upper row:
            // every gift of a whole-bill bill, and none for a single-item bill until an upper row
            // is selected.
            resultList = AppUtilsClient.IListToIHashObjectList(addindex(gp));
            ReadFromRecord(0);
        }
        /// <summary>
        /// 设置表单控件可编辑性
        /// </summary>
        /// <param name="read">是否只读</param>
        private void SetReadOnly(bool read)
        {
            // Viewing overrides the argument and also disables audit and stop; nothing below
            // enables those two buttons again.
            if (billOpenState == BillOpenState.View)
            {
                read = true;
                Form.Audit.IsEnabled = false;
                Form.Stop.IsEnabled = false;
            }
            Form.PromoName.IsReadOnly = read;
            Form.Total.IsReadOnly = read;
            Form.InputDate.IsEnabled = !read;
            Form.PromoNumber.IsReadOnly = read;
            Form.Ktype.IsReadOnly = read;
            Form.Etype.IsReadOnly = read;
            Form.Summary.IsReadOnly = read;
            Form.StartDate.IsEnabled = !read;
            Form.EndDate.IsEnabled = !read;
            Form.StartTime.IsEnabled = !read;
            Form.EndTime.IsEnabled = !read;
            Form.DayWeek.IsEnabled = !read;
            Form.Month.IsEnabled = !read;
            Form.Week.IsEnabled = !read;
            Form.Grid.IsReadOnly = read;
            Form.GridUp.IsReadOnly = read;
            Form.Grid.IsModifyOnly = read;
            Form.GridUp.IsModifyOnly = read;
            Form.MonthDay.IsEnabled = !read;
            Form.MonthDayValue.IsEnabled = !read;
            Form.MonthWeek.IsEnabled = !read;
            Form.MonthWeekValueWeek.IsEnabled = !read;
            Form.MonthWeekValueDay.IsEnabled = !read;
            Form.Sunday.IsEnabled = !read;
            Form.Monday.IsEnabled = !read;
            Form.Tuesday.IsEnabled = !read;
            Form.Wednesday.IsEnabled = !read;
            Form.Thursday.IsEnabled = !read;
            Form.Friday.IsEnabled = !read;
            Form.Saturday.IsEnabled = !read;
            // Read-only grids show one default row; editable ones get 20 and 500, the same figures
            // as downGridMaxRow and upGridMaxRow. The editable path then calls DoFormLoaded,
            // because the blanket enabling above turned on all three monthly selectors whichever
            // monthly option is checked.
            if (read)
            {
                Form.Grid.DefaultRowCount = 1;
                Form.GridUp.DefaultRowCount = 1;
            }
            else
            {
                Form.Grid.DefaultRowCount = 20;
                Form.GridUp.DefaultRowCount = 500;
                DoFormLoaded();
            }
        }
        /// <summary>
        /// 月份改变事件
        /// </summary>
        internal void DoFormLoaded()
        {
            // Only the selectors of the checked monthly option are enabled: the day list for
            // day-of-month, the week and weekday lists for week-of-month.
            Form.MonthDayValue.IsEnabled = Form.MonthDay.IsChecked;
            Form.MonthWeekValueDay.IsEnabled = Form.MonthWeek.IsChecked;
            Form.MonthWeekValueWeek.IsEnabled = Form.MonthWeek.IsChecked;
        }

        /// <summary>
        /// 添加行号用于上下表关系
        /// </summary>
        /// <param name="list">添加行号数据集</param>
        /// <returns>添加行号后数据集</returns>
        private IList addindex(IList list)
        {
            // GetList also strips blank rows out of the upper grid's data. Each remaining upper
            // row gets the next upNumber as "upnumber", and every gift with the same "dlyorder"
            // gets that number as "upindex": with upper dlyorders 5 and 7 and upNumber at 1, the
            // rows become 1 and 2 and gifts with dlyorder 7 get upindex 2. Without upper data the
            // gifts come back untouched.
            IList listUp = GetList(Form.GridUp.DataSource);
            IList newsource = new List<IHashObject>();
            if (listUp == null)
            {
                return list;
            }
            else
            {
                foreach (IHashObject upItem in listUp)
                {
                    foreach (IHashObject downItem in list)
                    {
                        if (upItem.GetValue<int>("dlyorder").Equals(downItem.GetValue<int>("dlyorder")))
                        {
                            downItem["upindex"] = upNumber;
                        }
                    }
                    upItem["upnumber"] = upNumber;
                    newsource.Add(upItem);
                    upNumber++;
                }
            }
            // upNumber is not reset here, so numbers keep rising across reloads within the page;
            // the linking only compares them for equality.
            Form.GridUp.DataSource = newsource;
            return list;
        }

        #region 键盘快捷键处理
        /// <summary>
        /// 处理键盘按下事件
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">键盘事件</param>
        private void DoGridKeyDown(object sender, KeyEventArgs e)
        {
            // Only the U key is tested here; DoKeyCtrlU checks the Control key itself.
            if (e.Key == Key.U)
            {
                DoKeyCtrlU(sender);
            }
        }
        /// <summary>
        /// 处理Ctrl+U事件
        /// </summary>
        /// <param name="sender">事件触发器</param>
        internal void DoKeyCtrlU(object sender)
        {
            // Changing the unit needs an editable bill, Ctrl held down and a selected row that has
            // a product key.
            if (this.billCurrentState == BillCurrentState.ReadOnly)
            {
                return;
            }
            if (!Galbenia.Windows.Common.KeyboardUtils.IsControlKeyDown)
            {
                return;
            }
            XWGrid grid = (XWGrid)sender;
            IHashObject rowdata = grid.SelectedRowData;
            if (isNull(rowdata)) { return; }
            // The unit lookup answers in a callback, which replaces the row's unit name and code,
            // fetches the matching barcode from the product cache and marks the bill changed. A
            // null or empty result changes nothing.
            BillService.GetUnitInfo(rowdata.GetValue<string>("ptypeid", string.Empty), rowdata.GetValue<string>("uname", string.Empty), "C", (selectData) =>
            {
                if (selectData == null || selectData.Count == 0)
                {
                    return;
                }
                int Ucode = selectData.GetValue<int>("ucode", 0);
                //商品信息初始化
                rowdata["uname"] = selectData["uname"];
                rowdata["unit"] = Ucode;
                // The base unit (code 0) reads "basebarcode"; any other code reads "assbarcode"
                // followed by the code, so unit 2 reads "assbarcode2".
                string BaseBarcode = Ucode == 0 ? "basebarcode" : "assbarcode";
                BaseBarcode = BaseBarcode == "assbarcode" ? BaseBarcode + Ucode : BaseBarcode;
                rowdata["ubarcode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowdata.GetValue<string>("ptypeid", string.Empty), BaseBarcode);
                grid.ModifySelectedRowData(rowdata);
                this.saveTag = true;
            });
        }
        #endregion

        #region chang code
        /// <summary>
        /// 上表体回车事件
        /// </summary>
        internal void GridUp_RowEnterPress(object sender, CancelEventArgs e)
        {
            // Enter on the quantity column of row index 500 goes back to that row's code column;
            // every other Enter moves to the next row's first column.
            if (Form.GridUp.SelectedRowIndex == 500 && Form.GridUp.FocusedColumn.DataField == "qty")
            {
                Form.GridUp.FocusSelectedRowColumn("pusercode");
            }
            else
            {
                Form.GridUp.FocusNextRowFirstColumn();
            }
        }
        /// <summary>
        /// 下表体回车事件
        /// </summary>
        internal void Grid_RowEnterPress(object sender, CancelEventArgs e)
        {
            // CheckGridCanEdit raises an error when a gift code or name is being entered with no
            // product on the upper row. Enter then moves from addtotal to giftqty on the same row;
            // on row index 19, the last of the 20 lower rows, giftqty returns to the code column,
            // and otherwise Enter moves to the next row.
            CheckGridCanEdit();
            if (Form.Grid.SelectedRowIndex == 19 && Form.Grid.FocusedColumn.DataField == "giftqty")
            {
                Form.Grid.FocusSelectedRowColumn("pusercode");
            }
            else if (Form.Grid.FocusedColumn.DataField == "addtotal")
            {
                Form.Grid.FocusSelectedRowColumn("giftqty");
            }
            else
            {
                Form.Grid.FocusNextRowFirstColumn();
            }
        }
        #endregion

        #region 菜单事件
        /// <summary>
        /// 上表体右键菜单
        /// </summary>
        internal void GridUp_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Walks backwards so RemoveAt does not shift items not yet visited; the loop stops
            // before index 0, so the first item is never checked or removed. The upper grid loses
            // its hide-column and locate entries.
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                MenuItem menu = e.PopupMenu.Items[i] as MenuItem;
                if (menu.Text.Trim() == "隐藏此列" || menu.Text.Trim() == "定位")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// 下表体右键菜单
        /// </summary>
        internal void Grid_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // The lower grid loses its add-formula-column and hide-column entries, with the same
            // backwards walk that leaves index 0 untouched.
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                MenuItem menu = e.PopupMenu.Items[i] as MenuItem;
                if (menu.Text.Trim() == "增加公式列" || menu.Text.Trim() == "隐藏此列")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
            }
        }
        #endregion
        #region 其他处理
        #region 有效性检验
        /// <summary>
        /// 检查表体是否为空
        /// </summary>
        /// <returns></returns>
        private bool EmptyGrid()
        {
            // Whole-bill gifts are read from the lower grid, single-item gifts from resultList,
            // since the lower grid then shows only one upper row's gifts. A row counts as filled
            // when it has a code or name key at all, even with an empty value, so the result is
            // true only when neither source nor the upper grid has such a row.
            IList downData = null;
            if (this.PromoCount.Equals(PromomotionMode.Total))
            {
                downData = CarpaClient.Common.SalesCommon.SaveData(this.Form.Grid, DoSelectionBeforeChanged);
            }
            else if (this.PromoCount.Equals(PromomotionMode.Single))
            {
                downData = this.resultList;
            }
            IList upData = Form.GridUp.SaveData();
            if (downData.Count > 0)
            {
                foreach (IHashObject item in downData)
                {
                    if (item != null)
                    {
                        if (item.ContainsKey("pusercode") || item.ContainsKey("pfullname"))
                        {
                            return false;
                        }
                    }
                }
            }
            if (upData.Count > 0)
            {
                foreach (IHashObject item in upData)
                {
                    if (item != null)
                    {
                        if (item.ContainsKey("pusercode") || item.ContainsKey("pfullname"))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 判断本行数据是否为空
        /// </summary>
        /// <param name="obj">行数据</param>
        /// <returns></returns>
        public bool isNull(IHashObject obj)
        {
            // A row is empty when null or when it has neither a "pusercode" nor a "pfullname" key;
            // a key holding an empty value still counts as filled, so callers such as
            // CheckGridCanEdit test the values separately.
            if (obj == null || (!obj.ContainsKey("pusercode") && !obj.ContainsKey("pfullname")))
                return true;
            return false;
        }
        /// <summary>
        /// 过滤表格为空行
        /// </summary>
        /// <param name="lists">表格行集合</param>
        /// <returns>过滤后的表格行集合</returns>
        public IList GetList(IList lists)
        {
            // Removes empty rows from the given list itself, walking backwards so removals do not
            // skip entries, and returns the same list; a null list comes back null.
            if (lists == null)
                return null;
            for (int i = lists.Count - 1; i >= 0; i--)
            {
                if (isNull((IHashObject)lists[i]))
                    lists.RemoveAt(i);
            }
            return lists;
        }
        /// <summary>
        /// 单据不为空时锁定不能修改
        /// </summary>
        private void LockRadio()
        {
            // Disables whichever mode radio is not checked, so a bill with rows cannot switch
            // modes and lose them.
            if (Form.Bill.IsChecked)
            {
                Form.Goods.IsEnabled = false;
            }
            else
            {
                Form.Bill.IsEnabled = false;
            }
        }
        /// <summary>
        /// 获取标题名称
        /// </summary>
        /// <param name="PromoCount">整单和单品类别</param>
        /// <returns>单据title</returns>
        private string GetTitle(int PromoCount)
        {
            // Only PromoCount 1 gives the single-item title; every other value gives the
            // whole-bill title.
            if (PromoCount == 1)
                return "POS单品赠品促销";
            else
                return "POS整单赠品促销";
        }
        /// <summary>
        /// 单品双击事件
        /// </summary>
        private void Grid_RowDoubleClick(object sender, EventArgs e)
        {
            CheckGridCanEdit();
        }

        /// <summary>
        /// 检查表格是否可以编辑
        /// </summary>
        private void CheckGridCanEdit()
        {
            // Applies only in single-item layout and only when the cell last put into edit was a
            // product code or name. The first test catches an upper row with neither key, the
            // second one whose keys are present but empty.
            if (!Form.GridUp.IsVisible)
                return;
            if (this.columnsDataFiled != "pusercode" && this.columnsDataFiled != "pfullname")
            {
                return;
            }
            IHashObject row = Form.GridUp.SelectedRowData;
            if (isNull(row))
            {
                UIUtils.CheckError(true, "上表体当前行的商品信息为空，不能选择赠品！");
                return;
            }
            if (string.IsNullOrEmpty(row.GetValue<string>("pusercode")) && string.IsNullOrEmpty(row.GetValue<string>("pfullname")))
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "上表体当前行的商品信息为空，不能选择赠品！");
            }

        }
        #endregion
        #region 审核按钮事件
        /// <summary>
        /// 审核按钮事件响应公共方法
        /// </summary>
        internal void DoAuditClick(object sender, EventArgs e)
        {
            // isKeyPressed blocks a second click while one is being handled; each branch below
            // clears it before it can raise an error or finish, and the save-first branch clears
            // it inside the dialog callback.
            if (isKeyPressed)
            {
                return;
            }
            LimitUtils.Limit(710, OperatorLimit.View, 1);
            isKeyPressed = true;
            // A copied bill whose promotion products are already used in bills cannot be audited
            // or un-audited; the button's current text names the action in the message.
            if (billOpenState == BillOpenState.Copy)
            {
                isKeyPressed = false;
                UIUtils.CheckError(Service.IsExistPromoPtypeInBill(vchcode), string.Format("促销商品已被使用，不能进行{0}!", Form.Audit.Text));
            }
            // Status 0 means unaudited, so this branch audits; any other status, audited or
            // stopped, goes to un-audit.
            if (this.status == 0)
            {
                if (EmptyGrid())
                {
                    isKeyPressed = false;
                    UIUtils.CheckError(true, "表格中没有数据，请先录入！");
                }
                // Unsaved edits have to be saved first: the first button runs CheckBill and then
                // SaveToSettle with audit set, which audits only in the save's callback. Results 1
                // and -1 abandon.
                if (this.billCurrentState == BillCurrentState.Edited && saveTag)
                {
                    //保存后审核
                    string text = "单据内容变动，必须先保存才能审核。是否保存后审核？";
                    string[] messageShow1 = new string[] { "确定(S)", "取消(C)" };
                    GraspMessageBox.Ask(text, "单据提示", messageShow1, MsgBoxTypeEnum.OKCancel, 0, true, new MessageBoxAskClosedHandler((result) =>
                    {
                        isKeyPressed = false;
                        if (result == 1 || result == -1)
                        {
                            return;
                        }
                        if (CheckBill())
                        {
                            CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "保存单据", "");
                            SaveToSettle(false, true);
                        }
                    }));
                }
                else
                {
                    // Audit request with flow 1. A returned value of 0 is success; any other value
                    // is shown through ShowFlowMessage with the server's "@szstring" text.
                    IHashObject parm = new HashObject();
                    parm["vchcode"] = vchcode;
                    parm["promotype"] = 2;
                    parm["flow"] = 1;
                    parm["Operater"] = CarpaClient.UserInfo.UserID;
                    parm["string"] = string.Empty;
                    IHashObject result = Service.AuditQryPromotionManagement(parm);
                    int value = result.GetValue<int>("value");
                    // On success the page becomes read-only with the current user shown as
                    // auditor, and each grid's data source is reset from its own SaveData output
                    // after the switch.
                    if (value == 0)
                    {
                        isKeyPressed = false;
                        this.status = 1;
                        billCurrentState = BillCurrentState.ReadOnly;
                        SetReadOnly(true);
                        Form.AuditName.Label = "审核人：";
                        Form.AuditName.Text = CarpaClient.UserInfo.UserName;
                        Form.Audit.Text = "反审核";
                        Form.Grid.DataSource = Form.Grid.SaveData();
                        Form.GridUp.DataSource = Form.GridUp.SaveData();
                    }
                    else
                    {
                        isKeyPressed = false;
                        AppUtilsClient.ShowFlowMessage(value, result.GetValue<string>("@szstring", string.Empty));
                    }
                }
            }
            else
            {
                // Un-audit request with flow 2, sent for audited and stopped bills alike. On
                // success the bill returns to status 0 and becomes editable again only under the
                // same permission and view rules LoadBillDataBase applies.
                IHashObject parm = new HashObject();
                parm["vchcode"] = vchcode;
                parm["promotype"] = 2;
                parm["flow"] = 2;
                parm["Operater"] = CarpaClient.UserInfo.UserID;
                parm["string"] = string.Empty;
                IHashObject result = Service.AuditQryPromotionManagement(parm);
                int value = result.GetValue<int>("value");
                if (value == 0)
                {
                    isKeyPressed = false;
                    this.status = 0;
                    if (billOpenState == BillOpenState.View || (!LimitUtils.Limit(701, OperatorLimit.Edit, 0)))
                    {
                        billCurrentState = BillCurrentState.ReadOnly;
                        SetReadOnly(true);
                    }
                    else
                    {
                        billCurrentState = BillCurrentState.Edited;
                        SetReadOnly(false);
                    }
                    Form.AuditName.Label = "反审核人：";
                    Form.AuditName.Text = CarpaClient.UserInfo.UserName;
                    Form.Audit.Text = "审核";
                    Form.Grid.DataSource = Form.Grid.SaveData();
                    Form.GridUp.DataSource = Form.GridUp.SaveData();
                }
                else
                {
                    isKeyPressed = false;
                    AppUtilsClient.ShowFlowMessage(value, result.GetValue<string>("@szstring", string.Empty));
                }
            }
        }
        #endregion

        #region 终止事件
        ///<summary>
        /// 终止按钮事件响应公共方法
        ///</summary>
        internal void DoStopClick(object sender, EventArgs e)
        {
            // Stop and restore both answer in callbacks. A stopped bill (status 2) is restored
            // with flow 4 and goes back to status 1; any other status is stopped with flow 3 and
            // becomes status 2.
            LimitUtils.Limit(709, OperatorLimit.View, 1);
            if (status == 2)
            {
                IHashObject recoder = new HashObject();
                recoder["vchcode"] = this.vchcode;
                recoder["promotype"] = 2;
                recoder["flow"] = 4;
                recoder["Operater"] = CarpaClient.UserInfo.UserID;
                recoder["string"] = string.Empty;
                Service.AuditQryPromotionManagement(recoder, (parm) =>
                {
                    string msg = string.Empty;
                    int value = parm.GetValue<int>("value");
                    if (value == 0)
                    {
                        this.status = 1;
                        Form.StopName.Label = "恢复人：";
                        Form.StopName.Text = CarpaClient.UserInfo.UserName;
                        Form.Stop.Text = "终止";
                        return;
                    }
                    else if (value == -11)
                    {
                        // Only return value -11 passes the server's text to the message; other
                        // restore failures show the message for their value with empty text.
                        msg = parm.GetValue<string>("@szstring", string.Empty);
                    }
                    AppUtilsClient.ShowFlowMessage(value, msg);
                });
            }
            else
            {
                IHashObject recoder = new HashObject();
                recoder["vchcode"] = this.vchcode;
                recoder["promotype"] = 2;
                recoder["flow"] = 3;
                recoder["Operater"] = CarpaClient.UserInfo.UserID;
                recoder["string"] = string.Empty;
                Service.AuditQryPromotionManagement(recoder, (parm) =>
                {
                    int value = parm.GetValue<int>("value");
                    if (value == 0)
                    {
                        this.status = 2;
                        Form.StopName.Label = "终止人：";
                        Form.StopName.Text = CarpaClient.UserInfo.UserName;
                        Form.Stop.Text = "恢复";
                    }
                    else
                    {
                        AppUtilsClient.ShowFlowMessage(value, parm.GetValue<string>("@szstring", string.Empty));
                    }
                });
            }
        }
        #endregion

        #region 周期事件
        /// <summary>
        /// 列表可见性处理公共方法
        /// </summary>
        internal void DoDayWeekChange(object sender, EventArgs e)
        {
            // The weekday panel shows for index 1, the monthly panel for index 2, and neither for
            // index 0 or any other index; the panel caption follows.
            switch (Form.DayWeek.SelectedIndex)
            {
                case 0:
                default:
                    Form.Week.IsVisible = false;
                    Form.Month.IsVisible = false;
                    Form.DayWeekPanel.Caption = "每天";
                    break;
                case 1:
                    Form.Week.IsVisible = true;
                    Form.Month.IsVisible = false;
                    Form.DayWeekPanel.Caption = "每周";
                    break;
                case 2:
                    Form.Week.IsVisible = false;
                    Form.Month.IsVisible = true;
                    // Forces exactly one monthly option: if both were unchecked, day-of-month
                    // becomes checked; if both were checked, week-of-month wins; a single checked
                    // option stays as it was.
                    Form.MonthDay.IsChecked = ! Form.MonthWeek.IsChecked;
                    Form.MonthWeek.IsChecked = ! Form.MonthDay.IsChecked;
                    Form.DayWeekPanel.Caption = "每月";
                    break;
            }
            // The panel is re-rendered for its new caption, the monthly selectors are enabled to
            // match the checked option, and the bill is marked changed.
            Form.DayWeekPanel.Render();
            DoFormLoaded();
            this.saveTag = true;
        }
        #endregion

        #region jumpClick

        /// <summary>
        /// /浏览操作员明细
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">鼠标事件 </param>
        /// <returns></returns>
        internal void DoEmployDetailClick(object sender, EventArgs e)
        {
            EtypeEditAction action = new EtypeEditAction();
            // Opens the employee record read-only in a modal page; a value whose text is empty
            // opens nothing.
            string typeID = Form.Etype.Value.ToString();
            if (typeID == string.Empty)
            {
                return;
            }
            action.PageParams["typeid"] = typeID;
            action.PageParams["mode"] = BaseTypePageStatus.Browse;
            action.PageParams["readonly"] = true;
            action.ExecuteModal();
        }


        /// <summary>
        /// 浏览商品明细
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">鼠标事件</param>
        /// <returns></returns>
        internal void DoPtypeDetailClick(object sender, EventArgs e)
        {
            PtypeEditAction action = new PtypeEditAction();
            // The product is taken from the lower grid in whole-bill mode and from the upper grid
            // in single-item mode, so in single-item mode gift rows are not browsed here.
            IHashObject rowdata = Form.Bill.IsChecked ? Form.Grid.SelectedRowData : Form.GridUp.SelectedRowData;
            if (isNull(rowdata)) { return; }
            action.PageParams["typeid"] = rowdata["ptypeid"];
            action.PageParams["mode"] = BaseTypePageStatus.Browse;
            action.PageParams["readonly"] = true;
            action.ExecuteModal();
        }


        /// <summary>
        /// 单位修改
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">鼠标事件</param>
        /// <returns></returns>
        internal void DoUpUnameClick(object sender, EventArgs e)
        {
            // Only products with "ptypetype" 0 get the unit picker, and only while the bill is
            // editable.
            IHashObject rowdata = Form.GridUp.SelectedRowData;
            if (isNull(rowdata)) { return; }
            if (billCurrentState == BillCurrentState.ReadOnly)
            {
                return;
            }
            rowdata = Form.GridUp.SelectedRowData;
            if (rowdata.GetValue<int>("ptypetype", 0) == 0)
            {
                BillPtypeUnitAction action = new BillPtypeUnitAction();
                action.PageParams["ptypeid"] = rowdata["ptypeid"];
                action.PageParams["pfullname"] = rowdata["pfullname"];
                action.ExecuteModal();
                // The Ok handler writes the chosen unit name and code into the row object, then
                // stops with an alert when the unit rate is zero or missing; only a positive rate
                // refreshes the grid row and marks the bill changed.
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject rowdata1 = action.Form.Grid.SelectedRowData;
                    int ucode = rowdata1.GetValue<int>("ucode", 0);
                    //商品信息初始化
                    rowdata["uname"] = rowdata1["unit1"];
                    rowdata["unit"] = ucode;
                    if (rowdata1.GetValue<decimal>("urate", 0) <= 0)
                    {
                        UIUtils.CheckAlert(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
                        return;
                    }
                    Form.GridUp.ModifySelectedRowData(rowdata);
                    this.saveTag = true;
                };
            }
        }

        #endregion

        #region ChnageEdit

        /// <summary>
        /// 促销名称改变
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象</param>
        internal void DoPromoNameChange(object sender, EventArgs e)
        {
            // Editing the name marks the bill changed and fills any blank input, start or end date
            // with the login date.
            saveTag = true;
            Form.InputDate.Text = string.IsNullOrEmpty(Form.InputDate.Text.Trim()) ? CarpaClient.UserInfo.LoginDate : Form.InputDate.Text;
            Form.StartDate.Text = string.IsNullOrEmpty(Form.StartDate.Text.Trim()) ? CarpaClient.UserInfo.LoginDate : Form.StartDate.Text;
            Form.EndDate.Text = string.IsNullOrEmpty(Form.EndDate.Text.Trim()) ? CarpaClient.UserInfo.LoginDate : Form.EndDate.Text;
        }
        /// <summary>
        ///  ktype change
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象</param>
        internal void DoKtypeChange(object sender, EventArgs e)
        {
            // The chosen warehouse narrows both product selector modes; ptypeMode and ptypeUpMode
            // are created in DoFormLoading, which has to have run before this handler.
            string ktypeid = Form.Ktype.Value.ToString();
            ptypeMode.KtypeId = ktypeid;
            ptypeUpMode.KtypeId = ktypeid;
            this.saveTag = true;
        }
        #endregion
        #region 快捷键点击事件


        /// <summary>
        /// next button click 
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">鼠标事件 </param>
        /// <returns></returns>
        internal void DoNextBillClick(object sender, EventArgs e)
        {
            // Both grids are focused before reading the form; hasPressNextOrForward blocks
            // repeated presses until the load or the "no more bills" message completes.
            Form.Grid.Focus();
            Form.GridUp.Focus();

            if (hasPressNextOrForward)
            {
                return;
            }
            hasPressNextOrForward = true;
            // With no recorded edit, an existing bill still counts as changed when its header
            // fields differ from the loaded header; mode 0 then asks for the next bill.
            IHashObject text = Form.SaveData();
            if (!saveTag && vchcode != 0)
            {
                saveTag = checkFormDateChange(text);
            }
            NextAndForwardBill(0);
        }
        /// <summary>
        /// forward button click 
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">鼠标事件</param>
        internal void DoForwardBillClick(object sender, EventArgs e)
        {
            // Same flow as DoNextBillClick, but asks for the previous bill with mode 1.
            Form.Grid.Focus();
            Form.GridUp.Focus();
            if (hasPressNextOrForward)
            {
                return;
            }
            hasPressNextOrForward = true;
            IHashObject text = Form.SaveData();
            if (!saveTag && vchcode != 0)
            {
                saveTag = checkFormDateChange(text);
            }
            NextAndForwardBill(1);
        }
        /// <summary>
        /// Shortcut button click 
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">鼠标事件</param>
        internal void DoViewCodeBillClick(object sender, EventArgs e)
        {
            Form.Grid.Focus();
            IHashObject text = Form.SaveData();
            if (!saveTag && vchcode != 0)
            {
                saveTag = checkFormDateChange(text);
            }
            // Jumping to another bill is refused while an editable bill with rows has unsaved
            // changes; the prompt accepts digits only and starts with the current bill number.
            UIUtils.CheckError(billCurrentState == BillCurrentState.Edited && saveTag && (!EmptyGrid()), "当前单据已经被修改，请先处理完当前单据！");
            GraspMessageBox.Prompt("输入", "请输入要调入的单据的编号", Form.PromoNumber.Text, ShowViewCodebill, false, CharsKind.Numbers);
        }
        /// <summary>
        /// 调入指定编号的单据
        /// </summary>
        /// <param name="Vchcode">输入的单据编号</param>
        private void ShowViewCodebill(string Vchcode)
        {
            // Empty input and the string "false" abandon the lookup; "ok_null" is turned into an
            // empty number and still looked up.
            if (CustomString.Empty(Vchcode))
            {
                return;
            }
            if (Vchcode == "false")
            {
                return;
            }
            if (Vchcode == "ok_null")
            {
                Vchcode = string.Empty;
            }
            //显示Shortcut单据
            IHashObject record = new HashObject();
            // Mode 2 looks up by bill number, passed in the "vchcode" slot, within the current
            // promotion type and for the current operator. A returned key of 0 raises the
            // not-found error; otherwise the found bill is loaded and its mode radios locked.
            record["mode"] = 2;
            record["promotype"] = 2;
            record["promo"] = this.PromoCount;
            record["vchcode"] = Vchcode;
            record["operid"] = CarpaClient.UserInfo.UserID;
            record["returnvchcode"] = string.Empty;
            Service.GetLastNextPosPromo(record, (promoparm) =>
            {
                int result = promoparm.GetValue<int>("result");
                int retrunCode = promoparm.GetValue<int>("@nreturnvchcode");
                UIUtils.CheckError((retrunCode == 0), "本单据编号不存在或不是本促销类型或没有权限！");
                vchcode = retrunCode;
                LoadBillDataBase();
                LockRadio();
                SetRadioEnable();
                Form.PromoName.Focus(true);
                return;
            });
            return;
        }
        /// <summary>
        /// 前后单据方法
        /// </summary>
        /// <param name="mode">模式</param>
        private void NextAndForwardBill(int mode)
        {
            // An editable bill with no recorded change has both grids flushed first. An editable
            // bill with changes and rows is refused, with the guard cleared first so the next
            // press works; changes on a bill with no rows are dropped by navigating.
            if (billCurrentState == BillCurrentState.Edited && (!saveTag))
            {
                this.Form.GridUp.SaveData();
                CarpaClient.Common.SalesCommon.SaveData(this.Form.Grid, DoSelectionBeforeChanged);
            }
            string strCode = string.Empty;
            if (billCurrentState == BillCurrentState.Edited && (saveTag) && (!EmptyGrid()))
            {
                hasPressNextOrForward = false;
                UIUtils.CheckError(true, "当前单据已经被修改，请先处理完当前单据！");
            }


            // A new bill (key 0) sends the fixed string "99999999" as its position; saved bills
            // send their own key.
            strCode = vchcode == 0 ? "99999999" : vchcode.ToString();
            IHashObject record = new HashObject();
            record["mode"] = mode;
            record["promotype"] = 2;
            record["promo"] = this.PromoCount;
            record["vchcode"] = strCode;
            record["operid"] = CarpaClient.UserInfo.UserID;
            record["returnvchcode"] = string.Empty;
            Service.GetLastNextPosPromo(record, (promoparm) =>
            {
                int result = promoparm.GetValue<int>("result");
                int retrunCode = promoparm.GetValue<int>("@nreturnvchcode");
                // A returned key of 0 means no bill in that direction: mode 1 reports no previous
                // bill and mode 0 no next bill, and the guard clears only when the message is
                // closed.
                if (retrunCode == 0)
                {
                    if (mode == 1)
                    {
                        string text = "没有上一张单据！";
                        Galbenia.Windows.Common.MessageBox.Show(text, () =>
                        {
                            hasPressNextOrForward = false;
                        });
                    }
                    else
                    {
                        string text = "没有下一张单据！";
                        Galbenia.Windows.Common.MessageBox.Show(text, () =>
                        {
                            hasPressNextOrForward = false;
                        });
                    }
                    return;
                }
                // Loading the found bill resets saveTag and formDate; SetRadioEnable then leaves
                // only the current mode's radio enabled.
                vchcode = retrunCode;
                LoadBillDataBase();
                SetRadioEnable();
                Form.PromoName.Focus(true);
                hasPressNextOrForward = false;
                return;
            });
        }

        #endregion

        #region Radio change
        /// <summary>
        /// 可写setradio
        /// </summary>
        private void SetRadioEnable()
        {
            // Only the checked mode's radio stays enabled, and Total is usable only in whole-bill
            // mode.
            Form.Bill.IsEnabled = Form.Bill.IsChecked;
            Form.Total.IsEnabled = Form.Bill.IsChecked;
            Form.Goods.IsEnabled = !Form.Bill.IsChecked;
        }

        /// <summary>
        /// 判断表态是否更改
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool checkFormDateChange(IHashObject obj)
        {
            // Compares name, bill date, number, promotion start and end dates and summary with the
            // loaded header; times, cycle, warehouse and employee are not compared. Dates are
            // formatted yyyy-MM-dd, and a date missing from the form data is taken as the current
            // date. Without a loaded header the result is false.
            if (this.formDate == null)
            {
                return false;
            }
            if (this.formDate.GetValue<string>("billname", string.Empty) != obj.GetValue<string>("billname",string.Empty))
            {
                return true;
            }
            if (this.formDate.GetValue<string>("billdate", string.Empty) != obj.GetValue<DateTime>("billdate", DateTime.Now).ToString("yyyy-MM-dd"))
            {
                return true;
            }
            if (this.formDate.GetValue<string>("number", string.Empty) != obj.GetValue<string>("number",string.Empty))
            {
                return true;
            }
            if (this.formDate.GetValue<string>("promostartdate", string.Empty) != obj.GetValue<DateTime>("promostartdate", DateTime.Now).ToString("yyyy-MM-dd"))
            {
                return true;
            }
            if (this.formDate.GetValue<string>("promoenddate", string.Empty) != obj.GetValue<DateTime>("promoenddate", DateTime.Now).ToString("yyyy-MM-dd"))
            {
                return true;
            }
            if (this.formDate.GetValue<string>("summary", string.Empty) != obj.GetValue<string>("summary",string.Empty))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 改单据状态为修改
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象 </param>
        /// <returns></returns>
        internal void DoWeekChange(object sender, EventArgs e)
        {
            // Any weekday box change marks the bill changed.
            saveTag = true;
        }
        /// <summary>
        /// 更改月份
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象 </param>
        /// <returns></returns>
        internal void DoMonthDayChange(object sender, EventArgs e)
        {
            // Enables only the selectors of the checked monthly option, as DoFormLoaded does, and
            // marks the bill changed.
            Form.MonthDayValue.IsEnabled = Form.MonthDay.IsChecked;
            Form.MonthWeekValueDay.IsEnabled = Form.MonthWeek.IsChecked;
            Form.MonthWeekValueWeek.IsEnabled = Form.MonthWeek.IsChecked;
            saveTag = true;
        }
        /// <summary>
        /// 更改月份选择框
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象 </param>
        /// <returns></returns>
        internal void DoMonthWeekChange(object sender, EventArgs e)
        {
            // Same handling when the week-of-month option changes.
            Form.MonthDayValue.IsEnabled = Form.MonthDay.IsChecked;
            Form.MonthWeekValueDay.IsEnabled = Form.MonthWeek.IsChecked;
            Form.MonthWeekValueWeek.IsEnabled = Form.MonthWeek.IsChecked;
            saveTag = true;
        }
        /// <summary>
        /// 整单促销
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象 </param>
        /// <returns></returns>
        internal void DoBillChange(object sender, EventArgs e)
        {
            // Ignored while whole-bill is already the handled mode; otherwise switches to it
            // through ChangeFormData, which clears all rows.
            if (BillFlag)
            {
                return;
            }
            BillFlag = true;
            GoodsFlag = false;
            ChangeFormData();
        }
        /// <summary>
        /// 单品促销
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象 </param>
        /// <returns></returns>
        internal void DoGoodsChange(object sender, EventArgs e)
        {
            // A copied bill cannot switch to single-item mode; otherwise this mirrors DoBillChange
            // with the flags reversed.
            if (billOpenState == BillOpenState.Copy)
            {
                return;
            }
            if (GoodsFlag)
            {
                return;
            }
            GoodsFlag = true;
            BillFlag = false;
            ChangeFormData();
        }
        /// <summary>
        /// 改变整单和单品促销情况
        /// </summary>
        private void ChangeFormData()
        {
            // Switching modes restarts numbering at 1 and discards every row: resultList is
            // replaced and both grids cleared. PromoCount is read from the Bill radio, and the
            // title, Total, upper grid visibility, report name and lower grid height (150 beside
            // the upper grid, 300 alone) follow it.
            this.upNumber = 1;
            this.PromoCount = Form.Bill.IsChecked ? PromomotionMode.Total : PromomotionMode.Single;
            Form.PageTitle.Text = GetTitle(PromoCount);
            resultList = new HashObjectList();
            Form.Grid.Clear();
            Form.GridUp.Clear();
            Form.Total.IsEnabled = Form.Bill.IsChecked;
            Form.GridUp.IsVisible = !Form.Bill.IsChecked;
            Form.PrintReport.Grid = "Grid";
            Form.PrintReport.ReportName = Form.GridUp.IsVisible ? "POS单品赠品促销" : "POS整单赠品促销";
            Form.Grid.Height = !Form.Bill.IsChecked ? 150 : 300;
            Form.GridPanle.Render();
        }
        #endregion

        #region 保存事件
        /// <summary>
        /// 保存单据
        /// </summary>
        /// <returns></returns>
        private bool CheckBill()
        {
            // BaseBeforeSaveBill checks the header first. Each failed check below focuses the grid
            // concerned and raises UIUtils.CheckError, and several also return false after it.
            BaseBeforeSaveBill();
            IList downData = CarpaClient.Common.SalesCommon.SaveData(this.Form.Grid, DoSelectionBeforeChanged);
            IList upData = Form.GridUp.SaveData();
            if (PromoCount == PromomotionMode.Total)
            {
                // Whole-bill bills need a non-zero Total; the text is converted with
                // Convert.ToDecimal.
                if (string.IsNullOrEmpty(this.Form.Total.Text) || Convert.ToDecimal(this.Form.Total.Text) == 0)
                {
                    Form.Total.Focus(true);
                    UIUtils.CheckError(true, "整单促销时，合计金额，不能为零！");
                }
                foreach (IHashObject item in downData)
                {
                    if (!isNull(item))
                    {
                        // Row numbers in these messages are "__rowIndex" plus one, so grid row 0
                        // is reported as row 1.
                        int rownum = item.GetValue<int>("__rowIndex") + 1;
                        if (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                        {
                            // Each filled gift row must refer to a product that is not a class,
                            // not deleted and still has its unit, and its gift quantity converted
                            // to base units by CalcRunner with the row's unit rate must be above
                            // zero.
                            if (BillPromoService.Ischeckcalss("P", item.GetValue<string>("ptypeid", string.Empty)))
                            {
                                this.Form.Grid.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行的商品已经被分类，不能保存！", rownum));
                            }
                            if (BillPromoService.Ischeckdel("P", item.GetValue<string>("ptypeid", string.Empty)))
                            {
                                this.Form.Grid.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行的商品已经被删除，不能保存！", rownum));
                            }
                            if (!BillPromoService.IsExistPtypeUnit(item.GetValue<string>("ptypeid", string.Empty), item.GetValue<string>("unit", string.Empty)))
                            {
                                this.Form.Grid.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行商品的辅助单位已经被删除！", rownum));
                            }
                            decimal baseQty = item.GetValue<decimal>("giftqty", 0);
                            if (CalcRunner.CalcBaseQty(baseQty, item.GetValue<decimal>("unitrate", 0)) <= 0)
                            {
                                this.Form.Grid.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行录入错误,数量或换算出来的基本单位数量为0！", rownum));
                                return false;
                            }
                            // No two gift rows may share product and unit; the message names the
                            // other row first.
                            for (int i = 0; i <= downData.Count - 1; i++)
                            {
                                IHashObject temp = downData[i] as IHashObject;
                                if (!string.IsNullOrEmpty(temp.GetValue<string>("ptypeid", string.Empty))
                                    && temp.GetValue<string>("ptypeid", string.Empty) == item.GetValue<string>("ptypeid", string.Empty)
                                    && temp.GetValue<string>("unit", string.Empty) == item.GetValue<string>("unit", string.Empty)
                                    && temp.GetValue<string>("__rowIndex", string.Empty) != item.GetValue<string>("__rowIndex", string.Empty))
                                {
                                    this.Form.Grid.Focus();
                                    UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品，商品单位都相同，不能保存！", (temp.GetValue<int>("__rowIndex", 0) + 1), rownum));
                                    return false;
                                }
                            }
                        }
                    }
                }
                // A second pass rejects negative value-added amounts and negative gift quantities.
                foreach (IHashObject item in downData)
                {
                    if (!isNull(item))
                    {
                        int rownum = item.GetValue<int>("__rowIndex") + 1;
                        if (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                        {
                            if (item.GetValue<decimal>("addtotal", 0) < 0)
                            {
                                this.Form.Grid.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行赠品的加值额不能小于零", rownum));
                                return false;
                            }
                            if (item.GetValue<decimal>("giftqty", 0) < 0)
                            {
                                this.Form.Grid.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行赠品的数量必须大于零！", rownum));
                                return false;
                            }
                        }
                    }
                }
            }
            if (PromoCount == PromomotionMode.Single)
            {
                // Here row numbers count only non-blank upper rows, so the third filled row is row
                // 3 even when blank rows lie before it.
                int i = 0;
                foreach (IHashObject item in upData)
                {
                    if (!isNull(item))
                    {
                        i = i + 1;
                        int rownum = i;
                        if (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                        {
                            if (BillPromoService.Ischeckcalss("P", item.GetValue<string>("ptypeid", string.Empty)))
                            {
                                this.Form.GridUp.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行的商品已经被分类，不能保存！", rownum));
                            }
                            if (BillPromoService.Ischeckdel("P", item.GetValue<string>("ptypeid", string.Empty)))
                            {
                                this.Form.GridUp.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行的商品已经被删除，不能保存！", rownum));
                            }
                            if (BillPromoService.Ischeckisstop("P", item.GetValue<string>("ptypeid", string.Empty)))
                            {
                                this.Form.GridUp.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行的商品已经被停用，不能保存！", rownum));
                            }
                            if (!BillPromoService.IsExistPtypeUnit(item.GetValue<string>("ptypeid", string.Empty), item.GetValue<string>("unit", string.Empty)))
                            {
                                this.Form.GridUp.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行商品的辅助单位已经被删除！", rownum));
                            }
                            decimal baseQty = item.GetValue<decimal>("qty", 0);
                            if (CalcRunner.CalcBaseQty(baseQty, item.GetValue<decimal>("unitrate", 0)) <= 0)
                            {
                                this.Form.GridUp.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行录入错误,数量或换算出来的基本单位数量为0！", rownum));
                            }
                            // Compares with upData positions 0 to rownum - 2, skipping empty
                            // entries; rows with the same product, unit and purchase quantity are
                            // rejected, while the same product with another quantity is allowed.
                            // For rownum 3 it checks positions 0 and 1.
                            for (int j = 0; j <= rownum - 2; j++)
                            {
                                IHashObject temp = upData[j] as IHashObject;
                                if (isNull(temp))
                                {
                                    continue;
                                }
                                if (!string.IsNullOrEmpty(temp.GetValue<string>("ptypeid", string.Empty))
                                    && temp.GetValue<string>("ptypeid", string.Empty) == item.GetValue<string>("ptypeid", string.Empty)
                                    && temp.GetValue<string>("unit", string.Empty) == item.GetValue<string>("unit", string.Empty)
                                    && temp.GetValue<decimal>("qty", 0) == item.GetValue<decimal>("qty", 0))
                                {
                                    this.Form.GridUp.Focus();
                                    UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品，商品、单位、数量都相同，不能保存！", (j + 1), rownum));
                                }
                            }
                            //检查是否存在重复促销
                            bool ret = false;
                            string billname = string.Empty;
                            // ExistPtypeInProm asks the server whether another promotion bill
                            // already covers this product, unit and quantity in the same warehouse
                            // and time window; a match stops the check, naming that bill.
                            ret = ExistPtypeInProm(item, ref billname);
                            if (ret)
                            {
                                this.Form.GridUp.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行的商品已经在促销单【{1}】中存在，不能保存！", rownum, billname));
                                return false;
                            }
                            if (item.GetValue<decimal>("qty", 0) <= 0)
                            {
                                this.Form.GridUp.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行商品的购买数量必须大于零！", rownum));
                                return false;
                            }
                        }
                    }
                }
                // Upper products must also pass the cost-method, detail-code and serial-number
                // checks in CheckPtypeType.
                if (!CheckPtypeType(upData))
                {
                    return false;
                }

                foreach (IHashObject item in upData)
                {
                    if (!isNull(item))
                    {
                        int rownum = item.GetValue<int>("__rowIndex");
                        // The gifts of each upper row are taken from resultList by its "upnumber";
                        // messages give the upper row as "__rowIndex" plus one and the gift as its
                        // "rowid" plus one.
                        IList uplist = GetResultList(item.GetValue<int>("upnumber", 0));
                        foreach (IHashObject row in uplist)
                        {
                            int downnum = row.GetValue<int>("rowid");
                            //商品类型
                            int costmode = -1;
                            string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
                            if (!string.IsNullOrEmpty(ptypeid))
                            {
                                // Each gift goes through the same product type checks as
                                // CheckPtypeType, then the class, deleted, stopped and unit
                                // checks.
                                IHashObject result = Service.GetPtypeType(ptypeid);
                                if (result != null)
                                {
                                    costmode = result.GetValue<int>("costmode", 0);
                                    if (costmode != 0)
                                    {
                                        this.Form.Grid.Focus();
                                        UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品是非移动加权平均成本算法的商品！不能保存！", rownum + 1, downnum + 1));
                                    }
                                    costmode = result.GetValue<int>("pgmancode", 0);
                                    if (costmode != 0)
                                    {
                                        this.Form.Grid.Focus();
                                        UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品是明细码商品！不能保存！", rownum + 1, downnum + 1));
                                    }
                                    costmode = result.GetValue<int>("snmancode", 0);
                                    if (costmode == 1)
                                    {
                                        this.Form.Grid.Focus();
                                        UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品是序列号商品！不能保存！", rownum + 1, downnum + 1));
                                    }
                                }
                                if (BillPromoService.Ischeckcalss("P", row.GetValue<string>("ptypeid", string.Empty)))
                                {
                                    this.Form.Grid.Focus();
                                    UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品已经分类，不能保存！", rownum + 1, downnum + 1));
                                    return false;
                                }
                                if (BillPromoService.Ischeckdel("P", row.GetValue<string>("ptypeid", string.Empty)))
                                {
                                    this.Form.Grid.Focus();
                                    UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品已经被删除，不能保存！", rownum + 1, downnum + 1));
                                    return false;
                                }
                                if (BillPromoService.Ischeckisstop("P", row.GetValue<string>("ptypeid", string.Empty)))
                                {
                                    this.Form.Grid.Focus();
                                    UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品已经被停用，不能保存！", rownum + 1, downnum + 1));
                                    return false;
                                }
                                if (!BillPromoService.IsExistPtypeUnit(row.GetValue<string>("ptypeid", string.Empty), row.GetValue<string>("unit", string.Empty)))
                                {
                                    this.Form.Grid.Focus();
                                    UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品的辅助单位已经被删除！", rownum + 1, downnum + 1));
                                    return false;
                                }
                                //检查表体一致性
                                for (int j = (downnum + 1); j <= uplist.Count - 1; j++)
                                {
                                    // Duplicate gifts are searched from position rowid + 1 of this
                                    // upper row's gift list onward, by product and unit.
                                    IHashObject temp = uplist[j] as IHashObject;
                                    if (temp.GetValue<string>("ptypeid", string.Empty) == row.GetValue<string>("ptypeid", string.Empty)
                                        && temp.GetValue<string>("unit", string.Empty) == row.GetValue<string>("unit", string.Empty))
                                    {
                                        this.Form.GridUp.Focus();
                                        UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行与第{2}行的赠品、赠品单位都相同，不能保存！", rownum + 1, downnum + 1, j + 1));
                                        return false;
                                    }
                                }
                                // Gift quantity must be above zero, the value-added amount must
                                // not be negative, and the base-unit gift quantity must be above
                                // zero.
                                if (row.GetValue<decimal>("giftqty", 0) <= 0)
                                {
                                    this.Form.GridUp.Focus();
                                    UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品的赠送数量必须大于零！", rownum + 1, downnum + 1));
                                    return false;
                                }
                                if (row.GetValue<decimal>("addtotal", 0) < 0)
                                {
                                    this.Form.GridUp.Focus();
                                    UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品的加值额不能小于零！", rownum + 1, downnum + 1));
                                    return false;
                                }
                                decimal baseQty = row.GetValue<decimal>("giftqty", 0);
                                if (CalcRunner.CalcBaseQty(baseQty, row.GetValue<decimal>("unitrate", 0)) <= 0)
                                {
                                    this.Form.Grid.Focus();
                                    UIUtils.CheckError(true, string.Format("第{0}行商品的第{1}行赠品数量或换算出来的基本单位数量为0！", rownum + 1, downnum + 1));
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            //检查表体是否有赠品商品
            foreach (IHashObject item in upData)
            {
                // Every upper row with a product needs at least one gift with a product in
                // resultList under its "upnumber". In whole-bill mode this finds nothing to check
                // unless the hidden upper grid holds rows.
                if (!isNull(item) && (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty))))
                {
                    int rownum = item.GetValue<int>("__rowIndex");
                    bool flage = true;
                    foreach (IHashObject temp in this.resultList)
                    {
                        if (temp.GetValue<int>("upindex", 0) == item.GetValue<int>("upnumber", 0)
                            && !string.IsNullOrEmpty(temp.GetValue<string>("ptypeid", string.Empty)))
                        {
                            flage = false;
                            break;
                        }
                    }
                    if (flage)
                    {
                        this.Form.GridUp.Focus();
                        UIUtils.CheckError(true, string.Format("第{0}行商品没有填写赠品!", rownum + 1));
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 取表体赠品信息
        /// </summary>
        /// <param name="UpRowindex">上表行号</param>
        /// <returns>该行对应的赠品集合</returns>
        private IList GetResultList(int UpRowindex)
        {
            // Returns the gifts whose "upindex" equals the given upper number, in resultList
            // order; gifts without "upindex" match 0.
            IList list = new List<IHashObject>();
            foreach (IHashObject item in this.resultList)
            {
                if (item.GetValue<int>("upindex", 0) == UpRowindex)
                {
                    list.Add(item);
                }
            }
            return list;
        }
        /// <summary>
        /// 保存数据前检查并查找促销单编号信息
        /// </summary>
        public void BaseBeforeSaveBill()
        {
            // Header checks, each raising UIUtils.CheckError: a copied bill's products must be
            // unused, the name must not be blank, and the number must not already exist on another
            // bill.
            if (billOpenState == BillOpenState.Copy)
            {
                UIUtils.CheckError(Service.IsExistPromoPtypeInBill(vchcode), "促销商品已被使用，不能修改该促销单！");
            }
            if (string.IsNullOrEmpty(Form.PromoName.Text.Trim()))
            {
                Form.PromoName.Focus(true);
                UIUtils.CheckError(true, "促销单名称不能为空，请修改！");
            }
            string txtNum = Form.PromoNumber.Text;
            // The uniqueness query excludes this bill with the extra condition "and vchcode <> "
            // plus its key, so re-saving keeps its own number; an empty number that already exists
            // gets its own message.
            bool ret = Service.IsRepeatRec("PromoNDX", "number", txtNum, "c", string.Concat("and vchcode <> ", vchcode));
            if (ret)
            {
                Form.PromoNumber.Focus(true);
                UIUtils.CheckError(string.IsNullOrEmpty(txtNum), "促销单编号为空的单据已经存在，请修改！");
                UIUtils.CheckError(!string.IsNullOrEmpty(txtNum), string.Format("促销单编号为【{0}】单据已经存在，请修改！", txtNum));
            }
            // The start date must not be after the end date, and the span may be at most 365 days:
            // a 365-day span passes, 366 fails.
            if (Form.StartDate.Date > Form.EndDate.Date)
            {
                Form.StartDate.Focus(true);
                UIUtils.CheckError(true, "开始日期不能大于结束日期");
            }
            if ((Form.EndDate.Date - Form.StartDate.Date) > TimeSpan.FromDays(365))
            {
                Form.StartDate.Focus(true);
                UIUtils.CheckError(true, "促销单的结束日期和开始日期之差不能超过365天");
            }
            // Both times go through Convert.ToDateTime and are compared, so a window crossing
            // midnight, such as 22:00:00 to 02:00:00, is rejected.
            if (Convert.ToDateTime(Form.StartTime.Value) > Convert.ToDateTime(Form.EndTime.Value))
            {
                Form.StartTime.Focus(true);
                UIUtils.CheckError(true, "开始时间不能大于结束时间");
            }

            // A chosen warehouse must not be deleted, and a chosen employee must be neither a
            // class nor deleted.
            if (Form.Ktype.Text != "" && GoodsService.Ischeckdel("K", Form.Ktype.Value.ToString()))
            {
                Form.Ktype.Focus(true);
                UIUtils.CheckError(true, "仓库已经被删除，请重新选择！");
            }
            if (Form.Etype.Text != "" && GoodsService.Ischeckcalss("E", Form.Etype.Value.ToString()))
            {
                Form.Etype.Focus(true);
                UIUtils.CheckError(true, "经手人已经被分类，请重新选择！");
            }
            if (Form.Etype.Text != "" && GoodsService.Ischeckdel("E", Form.Etype.Value.ToString()) && GoodsService.Ischeckdel("E", Form.Etype.Value.ToString()))
            {
                Form.Etype.Focus(true);
                UIUtils.CheckError(true, "经手人已经被删除，请重新选择！");
            }
        }
        /// <summary>
        /// 检查表体商品
        /// </summary>
        /// <param name="list">检查数据集</param>
        /// <returns></returns>
        private bool CheckPtypeType(IList list)
        {
            // rownum counts every row, blank ones included, so these messages can number rows
            // differently from CheckBill's filled-row count. A product is rejected when its server
            // record has a non-zero "costmode", a non-zero "pgmancode" or a "snmancode" of 1, as
            // the messages describe.
            int rownum = 0;
            foreach (IHashObject item in list)
            {
                rownum = rownum + 1;
                int costmode = -1;
                if (!isNull(item))
                {
                    string ptypeid = item.GetValue<string>("ptypeid", string.Empty);
                    if (!string.IsNullOrEmpty(ptypeid))
                    {
                        IHashObject result = Service.GetPtypeType(ptypeid);
                        if (result != null)
                        {
                            costmode = result.GetValue<int>("costmode", 0);
                            if (costmode != 0)
                            {
                                this.Form.Grid.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行的商品是非移动加权平均成本算法的商品！不能保存！", rownum));
                                return false;
                            }
                            costmode = result.GetValue<int>("pgmancode", 0);
                            if (costmode != 0)
                            {
                                this.Form.Grid.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行的商品是明细码商品！不能保存！", rownum));
                                return false;
                            }
                            costmode = result.GetValue<int>("snmancode", 0);
                            if (costmode == 1)
                            {
                                this.Form.Grid.Focus();
                                UIUtils.CheckError(true, string.Format("第{0}行的商品是序列号商品！不能保存！", rownum));
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }
        private bool ExistPtypeInProm(IHashObject row, ref string billname)
        {

            string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
            // The unit is sent as the row's unit name and the quantity as text; the dates use the
            // current culture's short date format.
            string unit = row.GetValue<string>("uname", string.Empty);
            string qty = row.GetValue<string>("qty", string.Empty);
            string ktypeid = Form.Ktype.Value.ToString();
            string promoStartDate = Form.StartDate.Date.Value.ToShortDateString();
            string promoEndDate = Form.EndDate.Date.Value.ToShortDateString();
            string promoStartTime = Form.StartTime.Text;
            string promoEndTime = Form.EndTime.Text;
            IList details = BillPromoService.PromoPtypeCount(ptypeid, unit, qty, ktypeid, promoStartDate,
                promoEndDate, promoStartTime, promoEndTime);
            // Only the first returned row is read. billname is filled from it even without a
            // conflict, and a conflict is reported only when that row names a bill key other than
            // this one.
            if (details.Count > 0)
            {
                IHashObject dr = details[0] as IHashObject;
                billname = dr.GetValue<string>("billname", string.Empty);
                int cnt = dr.GetValue<int>("cnt");
                string vchcode = dr.GetValue<string>("vchcode", string.Empty);
                if (!string.IsNullOrEmpty(vchcode) && (vchcode != this.vchcode.ToString()))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 保存数据 
        /// </summary>
        /// <param name="close">true:关闭当前窗口  false：不关闭窗口</param>
        /// <param name="audit">true:审核  false：不审核</param>
        private void SaveToSettle(bool close, bool audit)
        {
            //保存主表数据           
            int returnvalue = 0;
            // Weekday flags, Sunday first, default to all "0" and are joined into "WeeksPromo".
            // weekName starts as the cycle type's display text and gets the chosen days or monthly
            // rule appended to form "PromoCyc".
            string[] lsWeeks = new string[] { "0", "0", "0", "0", "0", "0", "0" };
            // PromoMode starts as the cycle list value; the week-of-month option below raises it
            // to 3.
            this.PromoMode = Convert.ToInt32(Form.DayWeek.Value);
            string weekName = Form.DayWeek.Text;
            switch (PromoMode)
            {
                case 1:
                    lsWeeks[0] = Form.Sunday.IsChecked ? "1" : "0";
                    lsWeeks[1] = Form.Monday.IsChecked ? "1" : "0";
                    lsWeeks[2] = Form.Tuesday.IsChecked ? "1" : "0";
                    lsWeeks[3] = Form.Wednesday.IsChecked ? "1" : "0";
                    lsWeeks[4] = Form.Thursday.IsChecked ? "1" : "0";
                    lsWeeks[5] = Form.Friday.IsChecked ? "1" : "0";
                    lsWeeks[6] = Form.Saturday.IsChecked ? "1" : "0";
                    // period returns true when no weekday is checked, which raises the error; with
                    // Monday and Friday checked the flags become "0100010" and both day names are
                    // appended.
                    UIUtils.CheckError(period(lsWeeks, ref weekName), "周期没有设置，请选择每周促销设置！");
                    break;
                case 2:
                    //每月选择
                    if (Form.MonthDay.IsChecked)
                    {
                        string strday = Form.MonthDayValue.Text;
                        UIUtils.CheckError(string.IsNullOrEmpty(strday), "周期没有设置，请选择促销月份！");
                        weekName = weekName + strday;
                        // The day-of-month rule stores the chosen day's list value in "DayPromo".
                        returnvalue = Convert.ToInt32(Form.MonthDayValue.Value);
                    }
                    else if (Form.MonthWeek.IsChecked)
                    {
                        // The week-of-month rule stores the week value in "DayPromo" and sets a
                        // single weekday flag; weekday value 2 gives "0010000", which
                        // LoadBillDataBase reads back from the position of the first "1".
                        PromoMode = 3;
                        string strWeek = Form.MonthWeekValueWeek.Text;
                        string strday = Form.MonthWeekValueDay.Text;
                        UIUtils.CheckError(string.IsNullOrEmpty(strWeek) || string.IsNullOrEmpty(strday), "周期没有设置，请选择促销月份！");
                        weekName = weekName + strWeek + strday;
                        returnvalue = Convert.ToInt32(Form.MonthWeekValueWeek.Value);
                        lsWeeks[Convert.ToInt32(Form.MonthWeekValueDay.Value)] = "1";
                    }
                    break;
                default:
                    break;
            }
            IHashObject record = new HashObject();
            record["VchCode"] = this.vchcode;
            record["BillDate"] = Form.InputDate.Text;
            record["BillName"] = Form.PromoName.Text;
            record["Number"] = Form.PromoNumber.Text;
            record["btypeID"] = string.Empty;
            // The warehouse value "00000" is saved as an empty id.
            record["ktypeid"] = Form.Ktype.Value.ToString() == "00000" ? "" : Form.Ktype.Value.ToString();
            record["etypeid"] = Convert.ToString(Form.Etype.Value);
            record["summary"] = Form.Summary.Text;
            record["InputNo"] = CarpaClient.UserInfo.UserID;
            record["PromoStartDate"] = Form.StartDate.Text;
            record["PromoEndDate"] = Form.EndDate.Text;
            record["PromoStartTime"] = Form.StartTime.Text;
            record["PromoEndTime"] = Form.EndTime.Text;
            record["PromoCyc"] = weekName;
            record["PromoMode"] = PromoMode;
            string strMode = string.Empty;
            for (int i = 0; i < lsWeeks.Length; i++)
            {
                strMode = strMode + lsWeeks[i];
            }
            record["WeeksPromo"] = strMode;
            record["DayPromo"] = returnvalue;
            record["PromoCount"] = PromoCount;
            record["PromoType"] = 2;
            //基类服务
            BillPromoService.SaveToPromoNDX(record, (returnvalueParam) =>
            {
                //保存表体数据
                int resultdlyol = 0;
                int resultsub = 0;
                int i = 0;
                // The header save calls back with the saved bill key or a negative code: -1 and -3
                // to -7 have their own messages, and any other negative value a generic failure.
                if (returnvalueParam < 0)
                {
                    UIUtils.CheckError(returnvalueParam == -1, "该促销单已经审核，不能再对该单据的修改进行保存！");
                    UIUtils.CheckError(returnvalueParam == -3, "该促销单在设定的促销规则下，无具体可促销的日期存在；请修改促销日期或促销规则!");
                    UIUtils.CheckError(returnvalueParam == -4, "促销单名称已经存在，请修改！");
                    UIUtils.CheckError(returnvalueParam == -5, "单据编号已经存在，请修改！");
                    UIUtils.CheckError(returnvalueParam == -6, "保存失败，经手人信息已经被删除或分类！");
                    UIUtils.CheckError(returnvalueParam == -7, "保存失败，制单人信息已经被删除或分类！");
                    UIUtils.CheckError(true, "保存失败，请梢后重试！");
                }
                // Whole-bill: one condition row carries Total as PromoTotalQty with no product and
                // unit 0; its returned order number becomes the DlyOrder of every gift row saved
                // from the lower grid, and each gift's RowId is its grid index.
                if (PromoCount == PromomotionMode.Total)
                {
                    decimal total = string.IsNullOrEmpty(Form.Total.Text) ? 0 : Convert.ToDecimal(Form.Total.Text);
                    IHashObject parm = new HashObject();
                    parm["Vchcode"] = returnvalueParam;
                    parm["Promo"] = PromoCount;
                    parm["ptypeid"] = string.Empty;
                    parm["Unit"] = 0;
                    parm["PromoTotalQty"] = total;
                    resultdlyol = Service.SavePosGiftCondPromoDly(parm);
                    IList list = CarpaClient.Common.SalesCommon.SaveData(this.Form.Grid, DoSelectionBeforeChanged);
                    foreach (IHashObject item in list)
                    {
                        if (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                        {
                            IHashObject recoder = new HashObject();
                            recoder["Vchcode"] = returnvalueParam;
                            recoder["DlyOrder"] = resultdlyol;
                            recoder["ptypeid"] = item.GetValue<string>("ptypeid", string.Empty);
                            recoder["Unit"] = item.GetValue<string>("unit", string.Empty);
                            recoder["PromoAddTotal"]=item.GetValue<string>("addtotal", string.Empty);
                            recoder["PromoQty"] = item.GetValue<string>("giftqty", string.Empty);
                            recoder["RowId"] = item.GetValue<string>("__rowIndex");
                            resultsub = Service.SavePosGiftPromoDly(recoder);
                            i = i + 1;
                        }
                    }
                }
                else if (PromoCount == PromomotionMode.Single)
                {                    
                    // Single-item: each upper product is saved as its own condition row, and
                    // SetResultDlyOrder copies the returned order number onto the gifts sharing
                    // its "upnumber", so the gift rows saved next point at their condition.
                    IList upData = Form.GridUp.SaveData();
                    foreach (IHashObject item in upData)
                    {
                        // The loop stops once a condition save has failed. Blank upper rows are
                        // skipped.
                        if (resultsub < 0)
                        {
                            break;
                        }
                        if (isNull(item))
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                        {
                            decimal qty = item.GetValue<decimal>("qty", 0);
                            IHashObject parm = new HashObject();
                            parm["Vchcode"] = returnvalueParam;
                            parm["Promo"] = PromoCount;
                            parm["ptypeid"] = item.GetValue<string>("ptypeid", string.Empty);
                            parm["Unit"] = item.GetValue<string>("unit", string.Empty);
                            parm["PromoTotalQty"] = qty;
                            resultdlyol = Service.SavePosGiftCondPromoDly(parm);
                            //存储上表体临时信息
                            resultsub = resultdlyol;
                            SetResultDlyOrder(item.GetValue<int>("upnumber", 0), resultdlyol);
                            i = i + 1;
                        }
                    }
                    // Gift rows are saved only when every condition row saved; after the first
                    // failed gift save the remaining gifts are skipped.
                    if (resultsub >= 0)
                    {
                        foreach (IHashObject item1 in upData)
                        {
                            if (!isNull(item1) && !string.IsNullOrEmpty(item1.GetValue<string>("ptypeid", string.Empty)))
                            {
                                foreach (IHashObject item2 in this.resultList)
                                {
                                    if (resultsub < 0)
                                    {
                                        break;
                                    }
                                    if (item2.GetValue<int>("upindex", 0) == item1.GetValue<int>("upnumber", 0)
                                        && !string.IsNullOrEmpty(item2.GetValue<string>("ptypeid", string.Empty)))
                                    {
                                        IHashObject recoder = new HashObject();
                                        recoder["Vchcode"] = returnvalueParam;
                                        recoder["DlyOrder"] = item2.GetValue<string>("dlyorder", string.Empty);
                                        recoder["ptypeid"] = item2.GetValue<string>("ptypeid", string.Empty);
                                        recoder["Unit"] = item2.GetValue<string>("unit", string.Empty);
                                        recoder["PromoAddTotal"] = item2.GetValue<string>("addtotal", string.Empty);
                                        recoder["PromoQty"] = item2.GetValue<string>("giftqty", string.Empty);
                                        recoder["RowId"] = item2.GetValue<string>("rowid", string.Empty);
                                        resultsub = Service.SavePosGiftPromoDly(recoder);
                                    }
                                }
                            }
                        }
                    }
                }
                // Failures are reported after both loops, condition-row codes before gift-row
                // codes, with -3 getting its own message; i counts the rows already sent.
                UIUtils.CheckError(resultdlyol == -3, string.Format("数据保存失败，原因：第{0}行商品已经被删除或分类！", i + 1));
                UIUtils.CheckError((resultdlyol < 0), string.Format("数据保存失败，原因：第{0}行商品所使用的辅助单位已经被删除！", i + 1));
                UIUtils.CheckError(resultsub == -3, string.Format("数据保存失败，原因：第{0}行赠品已经被删除或分类！", i + 1));
                UIUtils.CheckError((resultsub < 0), string.Format("数据保存失败，原因：第{0}行赠品所使用的辅助单位已经被删除！", i + 1));

                //检查促销服务
                IHashObject recoder1 = new HashObject();
                // The conflict check sends both the key the page held before saving (0 for a new
                // bill) and the key just returned; -1 and -3 have their own messages, and other
                // negative results show the server's text.
                recoder1["Vchcode"] = this.vchcode;
                recoder1["VchcodeTemp"] = returnvalueParam;
                recoder1["PromoType"] = 2;
                recoder1["szString"] = string.Empty;
                IHashObject result = Service.CheckPosPromoConflict(recoder1);
                int nResultOn = result.GetValue<int>("result", 0);
                if (nResultOn < 0)
                {
                    UIUtils.CheckError(nResultOn == -1, "该促销单已经审核，不能再对该单据的修改进行保存！");
                    UIUtils.CheckError(nResultOn == -3, "该促销单不存在或已经被删除，不能再对该单据的修改进行保存！");
                    UIUtils.CheckError(true, result.GetValue<string>("@szstring"), string.Empty);
                }
                // A new bill adopts the returned key only after the conflict check, so later saves
                // and audits refer to it.
                if (this.vchcode==0)
                {
                    this.vchcode = returnvalueParam;
                }
                if (close)
                {
                    Form.Close(true);
                }
                // The save counts as done here; with audit set, the audit request (flow 1) follows
                // and on success applies the same read-only switch as DoAuditClick.
                this.saveTag = false;
                if (audit)
                {
                    IHashObject parm = new HashObject();
                    parm["vchcode"] = this.vchcode;
                    parm["promotype"] = 2;
                    parm["flow"] = 1;
                    parm["Operater"] = CarpaClient.UserInfo.UserID;
                    parm["string"] = string.Empty;
                    Service.AuditQryPromotionManagement(parm, (value) =>
                    {
                        int auditReturnValue = value.GetValue<int>("value");
                        if (auditReturnValue == 0)
                        {
                            this.status = 1;
                            billCurrentState = BillCurrentState.ReadOnly;
                            SetReadOnly(true);
                            Form.AuditName.Label = "审核人：";
                            Form.AuditName.Text = CarpaClient.UserInfo.UserName;
                            Form.Audit.Text = "反审核";
                            Form.Grid.DataSource = Form.Grid.SaveData();
                            Form.GridUp.DataSource = Form.GridUp.SaveData();
                        }
                        else
                        {
                            AppUtilsClient.ShowFlowMessage(auditReturnValue, value.GetValue<string>("@szstring", string.Empty));
                        }

                    });
                }
            });
        }

        #region 用来显示表格中的星期
        /// <summary>
        /// 用来判断返回哪个星期几
        /// </summary>
        /// <param name="day">选择框选择的哪个星期几</param>
        private string ChangeWord(int day)
        {
            // Index 0 is Sunday through 6 Saturday, the flag order SaveToSettle uses; any other
            // value gives an empty string.
            string changeString = string.Empty;
            switch (day)
            {
                case 0:
                    changeString = "周日";
                    break;
                case 1:
                    changeString = "周一";
                    break;
                case 2:
                    changeString = "周二";
                    break;
                case 3:
                    changeString = "周三";
                    break;
                case 4:
                    changeString = "周四";
                    break;
                case 5:
                    changeString = "周五";
                    break;
                case 6:
                    changeString = "周六";
                    break;
            }
            return changeString;
        }
        /// <summary>
        /// 检查选中的星期状态
        /// </summary>
        /// <param name="lsweeks">星期选框集</param>
        /// <param name="lsPromoCyc">返回状态</param>
        /// <returns></returns>
        private bool period(string[] lsweeks, ref string lsPromoCyc)
        {
            // Appends the names of the days flagged "1", separated by "、", onto whatever text
            // lsPromoCyc already holds: flags at 1 and 5 append 周一、周五. Returns true only when no
            // day is flagged, which the caller treats as an error.
            bool ret = true;
            for (int i = 0; i < lsweeks.Length; i++)
            {
                if (lsweeks[i] == "1")
                {
                    if (ret)
                    {
                        lsPromoCyc += ChangeWord(i);
                    }
                    else
                    {
                        lsPromoCyc += "、" + ChangeWord(i);
                    }
                    ret = false;
                }
            }
            return ret;
        }
        #endregion
        #endregion


        #region 表体事件
        /// <summary>
        /// 上表体行改变前事件
        /// </summary>
        internal void DoSelectionUpBeforeChanged(object sender, EventArgs e)
        {
            // Runs before the upper selection leaves a row. A row with neither code nor name is
            // emptied. A row with only one of them is deleted along with all its gifts, unless it
            // is a code-less product marked by "pusercodeempty", which is kept.
            IHashObject rowdata = Form.GridUp.SelectedRowData;
            if (rowdata == null || rowdata.Count == 0)
            {
                return;
            }
            string code = rowdata.GetValue<string>("pusercode");
            string name = rowdata.GetValue<string>("pfullname"); ;
            if (string.IsNullOrEmpty(code) && string.IsNullOrEmpty(name))
            {
                rowdata.Clear();
                Form.GridUp.ModifySelectedRowData(rowdata);
                return;
            }
            if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(name))
            {
                if ((string.IsNullOrEmpty(code)) && rowdata.GetValue<bool>("pusercodeempty", false) && (!string.IsNullOrEmpty(name)))
                {
                    return;
                }
                for (int i = resultList.Count - 1; i >= 0; i--)
                {
                    if (resultList[i].GetValue<int>("upindex") == Form.GridUp.SelectedRowData.GetValue<int>("upnumber", 0))
                    {
                        resultList.Remove(resultList[i]);
                    }
                }
                // The remembered upper row is reset so SaveToRecord does not file the lower grid
                // under the deleted row's number.
                tmpGridData = null;
                tmpGridUpindex = 0;
                Form.GridUp.DeleteSelectedRow();
            }
        }
        /// <summary>
        /// 商品改变
        /// </summary>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // Single-item only. The lower grid is flushed with isSaveUpIndex off, so
            // DoCellBeginEdit cannot replace the remembered upper row during the flush, and
            // SaveToRecord files the gifts under the row being left. Only then is the new upper
            // row remembered and its gifts shown; doing it the other way round would file the old
            // gifts under the new row.
            if (PromoCount.Equals(PromomotionMode.Single))
            {
                isSaveUpIndex = false;
                Form.Grid.SaveData();
                isSaveUpIndex = true;
                SaveToRecord();
                tmpGridData = Form.GridUp.SelectedRowData;
                tmpGridUpindex = isNull(Form.GridUp.SelectedRowData) ? 0 : Form.GridUp.SelectedRowData.GetValue<int>("upnumber", 0);
                ReadFromRecord(isNull(Form.GridUp.SelectedRowData) ? 0 : Form.GridUp.SelectedRowData.GetValue<int>("upnumber", 0));
                // Updates the upper selector's import units for the newly selected row.
                ChangeGridUpSelectMult();
            }
        }
        /// <summary>
        /// 删除上表体行
        /// </summary>
        private void GridUp_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Removes all gifts of the upper row being deleted, read by its "upnumber" while the
            // row is still selected.
            IHashObject rowdata = Form.GridUp.SelectedRowData;
            for (int i = resultList.Count - 1; i >= 0; i--)
            {
                if (resultList[i].GetValue<int>("upindex").Equals(rowdata.GetValue<int>("upnumber", 0)))
                {
                    resultList.Remove(resultList[i]);
                }
            }
        }
        /// <summary>
        /// 删除商品
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Lower-grid counterpart of DoSelectionUpBeforeChanged, also handed to
            // SalesCommon.SaveData as its callback. An empty row is cleared; a half-filled row is
            // deleted unless it is a code-less product; every other path ends in SaveToRecord so
            // resultList matches the grid.
            IHashObject rowdata = Form.Grid.SelectedRowData;
            if (rowdata == null || rowdata.Count == 0)
            {
                return;
            }
            string code = rowdata.GetValue<string>("pusercode");
            string name = rowdata.GetValue<string>("pfullname"); ;
            if (string.IsNullOrEmpty(code) && string.IsNullOrEmpty(name))
            {
                rowdata.Clear();
                Form.Grid.ModifySelectedRowData(rowdata);
                return;
            }
            if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(name))
            {
                if ((string.IsNullOrEmpty(code)) && rowdata.GetValue<bool>("pusercodeempty", false) && (!string.IsNullOrEmpty(name)))
                {                    
                    SaveToRecord();
                    return;
                }
                else
                {
                    rowdata.Clear();
                    Form.Grid.ModifySelectedRowData(rowdata);
                    Form.Grid.DeleteSelectedRow();
                    SaveToRecord();
                }
            }
            else
            {
                SaveToRecord();
            }
        }
        /// <summary>
        /// 表格集合改变
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象</param>
        internal void DoGridSelectionChanged(object sender, EventArgs e)
        {
            // Updates the lower selector's import units for the newly selected row.
            ChangeGridSelectMult();
        }
        /// <summary>
        /// 表格行删除回调
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象</param>
        internal void GridRowDeleted(object sender, EventArgs e)
        {
            // Re-stores the lower grid's gifts after any row deletion.
            SaveToRecord();
        }
        /// <summary>
        /// 表格集合改变
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象</param>
        internal void DoGridChange(object sender, EventArgs e)
        {
            // When either grid has a row ClientBillUtils.RwoWillDelete reports, the work is queued
            // through both grids' dispatchers instead of running now, and is skipped entirely
            // while TcSearch has isWillDelete cleared. Either way the bill is marked changed, both
            // grids flushed and, for new bills only, the other mode radio enabled again once the
            // grids are empty, whole-bill mode also needing Total blank or 0.
            if (ClientBillUtils.RwoWillDelete(Form.Grid, "pfullname", "pusercode") || ClientBillUtils.RwoWillDelete(Form.GridUp, "pfullname", "pusercode"))
            {
                if (this.isWillDelete)
                {
                    Form.Grid.Dispatcher.BeginInvoke(() =>
                    {
                        Form.GridUp.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.saveTag = true;
                            Form.Grid.SaveData();
                            Form.GridUp.SaveData();

                            if (billOpenState != BillOpenState.New)
                            {
                                return;
                            }
                            if (PromoCount == PromomotionMode.Total)
                            {
                                if (EmptyGrid() && (Form.Total.Text == "0" || string.IsNullOrEmpty(Form.Total.Text)))
                                {
                                    Form.Goods.IsEnabled = true;
                                }
                            }
                            else if (PromoCount == PromomotionMode.Single)
                            {
                                if (EmptyGrid())
                                {
                                    Form.Bill.IsEnabled = true;
                                }
                            }

                        }));
                    });

                }
            }
            else
            {
                this.saveTag = true;
                Form.Grid.SaveData();
                Form.GridUp.SaveData();

                if (billOpenState != BillOpenState.New)
                {
                    return;
                }
                if (PromoCount == PromomotionMode.Total)
                {
                    if (EmptyGrid() && (Form.Total.Text == "0" || string.IsNullOrEmpty(Form.Total.Text)))
                    {
                        Form.Goods.IsEnabled = true;
                    }
                }
                else if (PromoCount == PromomotionMode.Single)
                {
                    if (EmptyGrid())
                    {
                        Form.Bill.IsEnabled = true;
                    }
                }
            }
        }
        /// <summary>
        ///  unit click 
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">鼠标事件 </param>
        /// <returns></returns>
        internal void DoUnameClick(object sender, EventArgs e)
        {
            // Changes a lower-grid row's unit: needs a row with a non-empty code on an editable
            // bill. Products with "ptypetype" 0 open the unit picker; others are only re-stored
            // into resultList.
            IHashObject rowdata = Form.Grid.SelectedRowData;
            if (isNull(rowdata)) { return; }
            if (billCurrentState == BillCurrentState.ReadOnly)
            {
                return;
            }
            rowdata = Form.Grid.SelectedRowData;
            if (string.IsNullOrEmpty(rowdata.GetValue<string>("pusercode")))
            {
                return;
            }
            if (rowdata.GetValue<int>("ptypetype", 0) == 0)
            {
                BillPtypeUnitAction action = new BillPtypeUnitAction();
                action.PageParams["ptypeid"] = rowdata["ptypeid"];
                action.PageParams["pfullname"] = rowdata["pfullname"];
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject rowdata1 = action.Form.Grid.SelectedRowData;
                    // A zero or missing unit rate closes the picker and raises an error before the
                    // row is touched. Otherwise unit name, code and rate are written, the grid row
                    // refreshed and the gifts re-stored into resultList.
                    if (rowdata1.GetValue<decimal>("urate", 0) <= 0)
                    {
                        action.Form.Close();
                        UIUtils.CheckError(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
                        return;
                    }
                    int ucode = rowdata1.GetValue<int>("ucode", 0);
                    rowdata["uname"] = rowdata1["unit1"];
                    rowdata["ucode"] = ucode;
                    rowdata["unit"] = ucode;
                    rowdata["unitrate"] = rowdata1["urate"];
                    Form.Grid.ModifySelectedRowData(rowdata);
                    SaveToRecord();
                    this.saveTag = true;
                };
            }
            else
            {
                SaveToRecord();
            }
        }
        #endregion
        #region 临时数据保存类
        /// <summary>
        /// 刷新下表体数据
        /// </summary>
        /// <param name="UpRowindex">上表行索引</param>
        private void ReadFromRecord(int UpRowindex)
        {
            // Shows the gifts of one upper row in the lower grid. Clones are bound, so lower-grid
            // edits reach resultList only through SaveToRecord.
            IHashObjectList tables = new HashObjectList();
            if (resultList.Count == 0)
            {
                // DoSelectionBeforeChanged is detached around each data-source change, so a
                // selection change caused by rebinding cannot run SaveToRecord and rewrite
                // resultList in the middle of the swap.
                Form.Grid.SelectionBeforeChanged -= DoSelectionBeforeChanged;
                Form.Grid.DataSource = null;
                Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;
            }
            foreach (IHashObject item in resultList)
            {
                if (item.GetValue<int>("upindex", 0) == UpRowindex)
                {
                    tables.Add(item.Clone());
                }
            }
            Form.Grid.SelectionBeforeChanged -= DoSelectionBeforeChanged;
            Form.Grid.DataSource = tables;
            Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;
        }
        /// <summary>
        /// 临时保存表格数据
        /// </summary>
        private void SaveToRecord()
        {
            // Replaces every entry of the remembered upper row with copies of the lower grid's
            // current rows. With no remembered row (0, as in whole-bill mode) it only deletes,
            // which drops entries that have no upper row, such as gifts loaded for a whole-bill
            // bill; the grid itself still holds those.
            for (int i = resultList.Count - 1; i >= 0; i--)
            {
                if (resultList[i].GetValue<int>("upindex").Equals(tmpGridUpindex))
                {
                    resultList.Remove(resultList[i]);
                }
            }
            IList tmp1 = CarpaClient.Common.SalesCommon.SaveData(this.Form.Grid, DoSelectionBeforeChanged);
            if (tmpGridUpindex == 0)
            {
                return;
            }
            // Copies skip empty rows. Each keeps the upper row's "dlyorder", gets its position in
            // the SaveData result as "rowid" and the upper number as "upindex"; a blank row
            // returned between A and B gives A rowid 0 and B rowid 2.
            for (int i = 0; i < tmp1.Count; i++)
            {
                IHashObject recoder = new HashObject();
                recoder = ((IHashObject)tmp1[i]).Clone() as IHashObject;
                if (isNull(recoder))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(recoder.GetValue<string>("pusercode")) && string.IsNullOrEmpty(recoder.GetValue<string>("pfullname")))
                {
                    continue;
                }
                recoder["dlyorder"] = isNull(tmpGridData) ? string.Empty : tmpGridData.GetValue<string>("dlyorder", string.Empty);
                recoder["rowid"] = i;
                recoder["upindex"] = tmpGridUpindex;
                resultList.Add(recoder);

            }
        }
        /// <summary>
        /// 判断赠品列表是否存在
        /// </summary>
        /// <param name="upindex">上表索引</param>
        /// <param name="rowid">下表索引</param>
        /// <returns>存在返回true，不存在返回false</returns>
        private bool isInResult(int upindex, int rowid, ref int index)
        {
            // Finds the first gift with the given upper number and row position and returns its
            // list index through index; the scan stops at the first empty entry.
            foreach (IHashObject item in resultList)
            {
                if (isNull(item))
                {
                    break;
                }
                if (item.GetValue<int>("upindex").Equals(upindex)
                    && item.GetValue<int>("rowid").Equals(rowid))
                {
                    index = resultList.IndexOf(item);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 修改赠品结果集行号顺序
        /// </summary>
        /// <param name="UpRowindex">上表索引</param>
        /// <param name="dlyorder">单号</param>
        private void SetResultDlyOrder(int UpRowindex, int dlyorder)
        {
            // Writes the order number of a freshly saved condition row onto all of its gifts.
            foreach (IHashObject item in resultList)
            {
                if (item.GetValue<int>("upindex", 0) == UpRowindex)
                {
                    item["dlyorder"] = dlyorder;
                }
            }
        }

        /// <summary>
        /// 处理表格开始编辑事件
        /// </summary>	
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象</param>
        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Remembers the edited column for CheckGridCanEdit. For the lower grid it also
            // remembers the current upper row as SaveToRecord's target, except during
            // DoSelectionChanged's flush, and in single-item mode refuses gift edits when no upper
            // product is selected.
            columnsDataFiled = e.Column.DataField;
            if (((sender as XWGrid)).Name == "Grid")
            {
                if (isSaveUpIndex)
                {
                    tmpGridData = Form.GridUp.SelectedRowData;
                    tmpGridUpindex = isNull(Form.GridUp.SelectedRowData) ? 0 : Form.GridUp.SelectedRowData.GetValue<int>("upnumber", 0);
                }
                IHashObject upData = Form.GridUp.SelectedRowData;
                if (PromoCount.Equals(PromomotionMode.Single) && isNull(upData))
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 处理合计值改变事件
        /// </summary>	
        /// <param name="sender">事件触发器</param>
        /// <param name="e">事件触发器控制的对象</param>
        internal void DoTotalChange(object sender, EventArgs e)
        {
            // For a new bill, empty grids with Total blank or 0 re-enable the single-item radio,
            // and any row disables it. Only bills that are not new are marked changed here.
            if (EmptyGrid())
            {
                if (Form.Total.Text == "0" || string.IsNullOrEmpty(Form.Total.Text))
                {
                    if (billOpenState == BillOpenState.New)
                    {
                        Form.Goods.IsEnabled = true;
                    }
                }
            }
            else
            {
                Form.Goods.IsEnabled = false;
            }
            if (billOpenState != BillOpenState.New)
            {
                this.saveTag = true;
            }
        }
        /// <summary>
        /// 处理合计按键事件
        /// </summary>	
        /// <param name="sender">事件触发器</param>
        /// <param name="e">按键事件</param>
        internal void DoTotalKeyPress(object sender, Galbenia.Windows.Controls.KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// total控件输入回车事件
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">键盘事件</param>
        internal void DoTotalKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in Total locks the mode radios once the grids have rows.
            if (!EmptyGrid())
            {
                LockRadio();
            }
        }
        #endregion
        #region 模态联想
        /// <summary>
        /// 绑定引擎
        /// </summary>
        private void RegisterModeEvent()
        {
            // Each product code or name column in both grids sends Enter in its selector to
            // TcSearch and the selector's search callback to UpdateTcMode; a missing column is
            // skipped.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                GraspXWSelectorColumn pusercode = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                (pusercode.Selector as GraspSelector).AfterEnterPress = TcSearch;
                (pusercode.Selector as GraspSelector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(pusercode, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                GraspXWSelectorColumn pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                (pfullname.Selector as GraspSelector).AfterEnterPress = TcSearch;
                (pfullname.Selector as GraspSelector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(pfullname, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.GridUp, "pusercode"))
            {
                GraspXWSelectorColumn pusercode = Form.GridUp.Columns["pusercode"] as GraspXWSelectorColumn;
                (pusercode.Selector as GraspSelector).AfterEnterPress = TcSearch;
                (pusercode.Selector as GraspSelector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(pusercode, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.GridUp, "pfullname"))
            {
                GraspXWSelectorColumn pfullname = Form.GridUp.Columns["pfullname"] as GraspXWSelectorColumn;
                (pfullname.Selector as GraspSelector).AfterEnterPress = TcSearch;
                (pfullname.Selector as GraspSelector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(pfullname, isEnterPrice);
                };
            }
        }
        /// <summary>
        /// 更改成本算法
        /// </summary>
        /// <param name="column">列</param>
        /// <param name="isEnterPrice">是否成本核算</param>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            bool rowIsrowNull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                // Product columns default to key search. An empty row adds the multi-insert and
                // import units to the column's mode and a filled row removes them. With
                // isEnterPrice set, the code column searches by barcode with BaseUnit 2 and the
                // name column by full name.
                column.SearchType = (int)GraspControls.Enums.ProductPrimaryColumn.pKey;
                if (rowIsrowNull)
                {
                    column.Mode.Units.Add(SelectorUnit.BillPromotionsMultiInsert);
                    column.Mode.Units.Add(SelectorUnit.ImportToxls);
                    column.Mode.Units.Add(SelectorUnit.BillPtypeImportxls);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.BillPromotionsMultiInsert);
                    column.Mode.Units.Remove(SelectorUnit.ImportToxls);
                    column.Mode.Units.Remove(SelectorUnit.BillPtypeImportxls);
                }
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = (int)GraspControls.Enums.ProductPrimaryColumn.boarCode;
                        column.BaseUnit = 2;
                    }
                    else
                        column.SearchType = (int)GraspControls.Enums.ProductPrimaryColumn.pFullName;
                }
            }
        }
        /// <summary>
        /// 单品表格可选择单位
        /// </summary>
        private void ChangeGridUpSelectMult()
        {
            if (Form.GridUp.SelectedRowData != null)
            {
                // An empty selected upper row allows import and batch mode; a filled one removes
                // the import units and leaves batch mode.
                if (string.IsNullOrEmpty(Form.GridUp.SelectedRowData.GetValue<string>("pfullname")) && string.IsNullOrEmpty(Form.GridUp.SelectedRowData.GetValue<string>("pusercode")))
                {
                    ptypeUpMode.Units.Add(SelectorUnit.ImportToxls);
                    multUpFlag = true;
                }
                else
                {
                    bool flage1 = true;
                    bool flage2 = true;
                    bool flage3 = true;
                    multUpFlag = false;
                    // Remove is repeated until neither call reports a removal, so copies left by
                    // repeated Adds are all taken out.
                    while (flage1)
                    {
                        flage2 = ptypeUpMode.Units.Remove(SelectorUnit.BillPtypeImportxls);
                        flage3 = ptypeUpMode.Units.Remove(SelectorUnit.ImportToxls);
                        flage1 = flage2 || flage3;
                    }
                }

            }
            else
            {
                // With no selected row both import units are added and batch mode is on.
                ptypeUpMode.Units.Add(SelectorUnit.ImportToxls);
                ptypeUpMode.Units.Add(SelectorUnit.BillPtypeImportxls);
                multUpFlag = true;
            }
        }
        /// <summary>
        /// 整单表格可选择单位
        /// </summary>
        private void ChangeGridSelectMult()
        {
            // Lower-grid version of ChangeGridUpSelectMult, working on ptypeMode and multFlag.
            if (Form.Grid.SelectedRowData != null)
            {
                if (string.IsNullOrEmpty(Form.Grid.SelectedRowData.GetValue<string>("pfullname")) && string.IsNullOrEmpty(Form.Grid.SelectedRowData.GetValue<string>("pusercode")))
                {
                    ptypeMode.Units.Add(SelectorUnit.ImportToxls);
                    multFlag = true;
                }
                else
                {
                    bool flage1 = true;
                    bool flage2 = true;
                    bool flage3 = true;
                    multFlag = false;
                    while (flage1)
                    {
                        flage2 = ptypeMode.Units.Remove(SelectorUnit.BillPtypeImportxls);
                        flage3 = ptypeMode.Units.Remove(SelectorUnit.ImportToxls);
                        flage1 = flage2 || flage3;
                    }
                }
            }
            else
            {
                ptypeMode.Units.Add(SelectorUnit.ImportToxls);
                ptypeMode.Units.Add(SelectorUnit.BillPtypeImportxls);
                multFlag = true;
            }
        }
        /// <summary>
        /// 商品联想入口
        /// </summary>
        /// <param name="edit">控件</param>
        /// <param name="data">数据</param>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // Applies one row found by Enter in a product selector. isWillDelete is cleared while
            // the row is applied, so DoGridChange's deferred deletion path is skipped for it.
            isWillDelete = false;
            XWGrid grid = (XWGrid)edit.Grid;
            IHashObjectList tableList = new HashObjectList();
            tableList.Add(data);
            AfterPTypeSelector(tableList, grid);
            // The import units are updated after the row is applied, so AfterPTypeSelector used
            // the batch flag left by the previous selection.
            if (grid.Name == "GridUp")
            {
                ChangeGridUpSelectMult();
            }
            else
            {
                ChangeGridSelectMult();
            }
            this.saveTag = true;
            this.isWillDelete = true;
            // Lower-grid changes are stored into resultList at once. Focus then moves, after
            // pending dispatcher work, to the quantity column of the upper row or the value-added
            // column of the lower row.
            if (((System.Windows.FrameworkElement)grid).Name == "Grid")
                SaveToRecord();
            if (grid.Name == "GridUp")
            {
                this.Form.GridUp.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Form.GridUp.FocusSelectedRowColumn("qty");
                }));
            }
            else
            {
                this.Form.Grid.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Form.Grid.FocusSelectedRowColumn("addtotal");
                }));
            }
        }
        /// <summary>
        /// 商品选择窗口返回选择后的事件响应
        /// </summary>
        /// <param name="sender">事件触发器</param>
        /// <param name="e">选择结果</param>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Applies the rows returned by the product selector page, filtered by
            // SalesCommon.GetOnlyChiled, then stores lower-grid gifts, moves focus to the next
            // column at once and updates the import units.
            XWGrid grid = (XWGrid)e.Edit.Grid;
            IHashObjectList tableList = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            tableList = SalesCommon.GetOnlyChiled(tableList);
            AfterPTypeSelector(tableList, grid);
            if (((System.Windows.FrameworkElement)grid).Name == "Grid")
            {
                this.SaveToRecord();
            }
            if (grid.Name == "GridUp")
            {
                this.Form.GridUp.FocusSelectedRowColumn("qty");
            }
            else
            {
                Form.Grid.FocusSelectedRowColumn("addtotal");
            }

            if (grid.Name == "GridUp")
            {
                ChangeGridUpSelectMult();
            }
            else
            {
                ChangeGridSelectMult();
            }
            this.saveTag = true;
        }


        /// <summary>
        /// 返回之后处理各个方面的细节
        /// </summary>
        /// <param name="data"></param>
        /// <param name="grid"></param>
        internal void AfterPTypeSelector(IList data, XWGrid grid)
        {
            //去掉table中为空行和总计行
            data = GetList(data);
            //判断是否选择了数据
            if (data == null || data.Count == 0)
            {
                // Blank rows were already removed by GetList; nothing picked means nothing to do.
                return;
            }
            // In batch mode every returned product is considered: products with a non-zero
            // "costmode" are collected for error messages, products with "sonnum" 0 become new
            // rows appended from the current row, and any others are skipped.
            if ((multFlag && ((System.Windows.FrameworkElement)grid).Name == "Grid") || (multUpFlag && ((System.Windows.FrameworkElement)grid).Name == "GridUp"))
            {
                HashObjectList addList = new HashObjectList();
                HashObjectList errorList = new HashObjectList();
                foreach (IHashObject item in data)
                {
                    if (item.GetValue<int>("costmode") != 0)
                    {
                        IHashObject returndata = new HashObject();
                        returndata["pfullname"] = item.GetValue<string>("pfullname", string.Empty);
                        errorList.Add(returndata);
                        continue;
                    }
                    if (item.GetValue<int>("sonnum") == 0)
                    {
                        IHashObject newItem = ToNewRow(item);
                        addList.Add(newItem);
                    }
                }
                AddGridData(addList, grid);
                // The errors are shown one after another, each message opening the next when
                // closed.
                ShowError(errorList, 0);
            }
            else
            {
                //选择了一行和当前行的证件类型相同就不再考虑下面的赋值了
                if (((grid.SelectedRowData.GetValue<string>("ptypeid", string.Empty) == (data[0] as HashObject).GetValue<string>("ptypeid", string.Empty))
                    && (grid.SelectedRowData.GetValue<string>("ucode", string.Empty) == (data[0] as HashObject).GetValue<string>("ucode", string.Empty))))
                {
                    // Outside batch mode only the first returned product is used, and nothing
                    // changes when it has the same product and unit code as the selected row.
                    return;
                }
                // Upper-grid rows are converted without a new number and keep the selected row's
                // "upnumber" and quantity, so the gifts already linked to that row stay linked.
                // Lower-grid rows keep the row's value-added amount and gift quantity.
                IHashObject newItem = ToNewRow(data[0] as HashObject, grid.Name == "GridUp");
                // A product with a non-zero "costmode" is refused with an alert and the row stays
                // as it was.
                if (newItem.GetValue<int>("costmode") != 0)
                {
                    UIUtils.CheckAlert(true, string.Format("商品【{0}】是非移动加权平均成本算法的商品！\nPOS促销单不支持非移动加权平均成本算法的商品！", newItem.GetValue<string>("pfullname", string.Empty)));
                    return;
                }
                if (grid.Name == "GridUp")
                {
                    newItem["qty"] = grid.SelectedRowData.GetValue<decimal>("qty", 0);
                    newItem["upnumber"] = grid.SelectedRowData.GetValue<decimal>("upnumber");
                }
                else
                {
                    //表格赋值
                    newItem["addtotal"] = grid.SelectedRowData.GetValue<decimal>("addtotal", 0);
                    newItem["giftqty"] = grid.SelectedRowData.GetValue<decimal>("giftqty", 0);
                }
                grid.ModifySelectedRowData(newItem);
            }
            // DoGridChange then marks the bill changed and flushes both grids.
            EventArgs click = new EventArgs();
            this.DoGridChange(grid, click);
        }

        private void ShowError(HashObjectList errorList, int rowCount)
        {
            // rowCount is the index of the error to show; each closed message calls this again
            // with the next index, so three errors give three messages in order and the call with
            // index 3 shows nothing.
            if (errorList.Count - 1 >= rowCount)
            {
                string message = string.Format("商品【{0}】是非移动加权平均成本算法的商品！\nPOS促销单不支持非移动加权平均成本算法的商品！", errorList[rowCount].GetValue<string>("pfullname", string.Empty));
                Galbenia.Windows.Common.MessageBox.Show(message, () =>
                {
                    ShowError(errorList, rowCount + 1);
                });
            }
        }
        #endregion
        #region 其他方法
        /// <summary>
        /// 把返回的商品行数据转换成本窗口所需的行数据形式
        /// </summary>
        /// <param name="row">source</param>
        /// <returns></returns>
        private IHashObject ToNewRow(IHashObject row,bool modifyFlag = false)
        {
            // A row without a product id gives an empty row. Otherwise the selector fields are
            // mapped to this page's keys; a missing unit code is stored as unit "0", and
            // "dlyorder" starts at 0 until a save or SaveToRecord fills it.
            string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
            IHashObject newItem = new HashObject();
            if (string.IsNullOrEmpty(ptypeid))
            {
                return newItem;
            }
            newItem["ptypeid"] = ptypeid;
            newItem["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
            newItem["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
            newItem["ptypetype"] = row.GetValue<string>("ptypetype");
            newItem["unitrate"] = row.GetValue<string>("urate");
            newItem["pgmancode"] = row.GetValue<string>("capgmancode");
            newItem["snmancode"] = row.GetValue<string>("casnmancode");
            newItem["unit"] = row.GetValue<string>("ucode", "") == "" ? "0" : row.GetValue<string>("ucode", "");
            newItem["dlyorder"] = 0;
            newItem["ucode"] = row.GetValue<int>("ucode");
            // The unit name comes from the product's unit info for the unit code; spec and model
            // come from the product cache.
            newItem["uname"] = ClientBillUtils.GetUnitBaseInfo("name", newItem.GetValue<string>("ptypeid"), newItem.GetValue<int>("ucode"));
            newItem["standard"] = string.IsNullOrEmpty(ptypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "standard");
            newItem["type"] = string.IsNullOrEmpty(ptypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "type");
            newItem["costmode"] = row.GetValue<int>("costmode");
            
            // New upper rows take the next upNumber; with modifyFlag the caller keeps the row's
            // existing number instead.
            if (!modifyFlag)
            {
                newItem["upnumber"] = this.upNumber;
                upNumber++;
            }
            return newItem;
        }
        /// <summary>
        /// 添加表格数据行
        /// </summary>
        /// <param name="list">新的数据集</param>
        /// <param name="grid">添加表格</param>
        internal void AddGridData(IList list, XWGrid grid)
        {
            // Writes the rows into the grid from the selected row downward.
            // Form.IsTemporaryDisabled is set for the duration and cleared again if the grid
            // refuses to append, before that exception is rethrown.
            if (list.Count == 0)
            {
                return;
            }
            Form.IsTemporaryDisabled = true;
            int index = grid.SelectedRowIndex;
            foreach (IHashObject row in list)
            {
                try
                {
                    grid.CheckCanAppend();
                }
                catch (System.Exception)
                {
                    Form.IsTemporaryDisabled = false;
                    throw;
                }
                // Marks products without a code, which the before-change handlers keep instead of
                // deleting.
                row["pusercodeempty"] = (row["pusercode"].ToString() == string.Empty);
                // A row is written while the index is below the grid's last row, or at the last
                // row when that is the final allowed row; an index at the cap stops the batch. For
                // the lower grid (cap 20) starting at row 18 with 20 rows, three products fill
                // rows 18 and 19 and the third stops the loop.
                int maxrow = (((System.Windows.FrameworkElement)grid).Name == "Grid") ? downGridMaxRow : upGridMaxRow;
                if (index >= maxrow)
                {
                    break;
                }
                else if (index < maxrow && index < grid.RowCount - 1)
                {
                    grid.ModifyRowData(index, row, true);
                }
                else if (index == maxrow - 1 && index == grid.RowCount - 1)
                {
                    grid.ModifyRowData(index, row, true);
                }
                // Rows without a code are stored into resultList at once.
                if (row["pusercode"].ToString() == string.Empty)
                {
                    this.SaveToRecord();
                }
                index++;
                this.saveTag = true;
            }
            Form.IsTemporaryDisabled = false;
        }
        #endregion
        #region 窗体保存
        /// <summary>
        /// 窗体关闭前的数据保存处理公共方法
        /// </summary>
        internal void DoFormCloseing(object sender, CancelEventArgs e)
        {
            // The default close is always cancelled and the page closes itself with Close(true).
            // It closes without asking when nothing changed, the bill is read-only or it has no
            // rows.
            e.Cancel = true;
            Form.Grid.Focus();
            Form.GridUp.Focus();
            if ((!saveTag) || billCurrentState == BillCurrentState.ReadOnly || EmptyGrid())
            {
                Form.Close(true);
                return;
            }
            string text = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
            string[] messageShow = new string[] { "保存单据(S)", "放弃退出(C)" };
            // Button 0 validates and saves, closing in SaveToSettle's callback; button 1 closes
            // without saving; any other result, such as the ESC named in the prompt, leaves the
            // page open with focus on the warehouse.
            GraspMessageBox.Ask(text, "单据提示", messageShow, MsgBoxTypeEnum.OKCancel, 0, true, new MessageBoxAskClosedHandler((result) =>
            {
                if (result == 0)
                {
                    if (!CheckBill())
                    {
                        return;
                    }
                    CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "保存单据", "");
                    SaveToSettle(true, false);
                }
                else if (result == 1)
                {
                    Form.Close(true);
                }
                else
                {
                    Form.Ktype.Focus(true);
                }
            }));
        }
        #endregion
        /// <summary>
        /// 帮助按钮事件响应
        /// </summary>
        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens the help topic named after the page title.
            HelpOcx ocx = new HelpOcx();
            ocx.UseHelpChm(Form.Title);
        }

        #region 按钮可见性
        /// <summary>
        /// 新增,修改按钮可见性。
        /// </summary>
        protected void ReportPrintLimit()
        {
            // Nothing changes for users who pass print permission 702; otherwise the limit helper
            // is applied with printing off and export flagged on.
            bool printLimit = LimitUtils.Limit(702, OperatorLimit.Print, 0);
            if (printLimit)
            {
                return;
            }
            PrintAndExportLimit limitForm = new PrintAndExportLimit(this.Form);
            limitForm.IsExport = true;
            limitForm.IsPrint = printLimit;
            limitForm.XWPrintAllow();
            limitForm.GridAllowExport();
            limitForm.VisiblePannel();
        }
        #endregion
    }
   #endregion
}
