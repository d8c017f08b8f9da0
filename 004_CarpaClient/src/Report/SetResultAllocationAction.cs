/*
 * Lets the user split a sales document's figures across employees, either as one pooled total for
 * the whole document or product by product, and saves the split through
 * SetResultAllocationServiceProxy. Initialize reads the document's goods from ServerContext and
 * builds tmpGoods, the reference totals that every ratio edit, selector return and remainder fix
 * multiplies or compares against. DoFormLoading builds the grid columns, which differ by mode.
 * Ratio, selector and row-change handlers then keep each row's quantity, amount and profit equal
 * to its share of those totals, and record edits in isChange. On OK or close, CheckSave validates
 * the rows and flattens them into SaveList, and SaveData joins SaveList into separator-delimited
 * strings for the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using GraspControls;
using GraspControls.Tc;
using CarpaServer.GoodsDistribution.Proxy;

namespace CarpaClient.Report
{
	/// <summary>
	/// 业绩分配操作类
	/// </summary>
    public class SetResultAllocationAction : PageAction<SetResultAllocationForm, SetResultAllocationServiceProxy>
    {
        #region 变量集

        /// <summary>
        /// Set by grid edits, ratio changes, selector returns and batch fills, and read by
        /// DoFormCloseing to decide whether to ask about unsaved changes.
        /// </summary>
        private bool isChange;
        /// <summary>
        /// Employee selector settings, passed as Mode to both employee columns in DoFormLoading;
        /// DoGridSelectionChanged later adds or removes units from it depending on the selected
        /// row.
        /// </summary>
        private SelectorMode etypeMode = new SelectorMode();
        /// <summary>
        /// Product selector settings, passed as Mode to both product columns in per-item mode and
        /// adjusted by DoGridSelectionChanged in the same way as etypeMode.
        /// </summary>
        private SelectorMode ptypeMode = new SelectorMode();
        /// <summary>
        /// Reference totals built once by GetmpGoods: one row per goods line in per-item mode, or a
        /// single summed row with no ptypeid in whole-bill mode.
        /// </summary>
        IList tmpGoods = new HashObjectList();//临时的单据商品列表
        /// <summary>
        /// Replaced by CheckSave before each save and then read by SaveData to build the request
        /// strings.
        /// </summary>
        IList SaveList = new HashObjectList();
        /// <summary>
        /// Chooses how AfterETypeSelector applies a selection: true spreads the selected detail
        /// rows over consecutive grid rows, false replaces only the selected row.
        /// </summary>
        private bool emultFlag = false;       //true表示职员可以输入多种类型
        /// <summary>
        /// Chooses how AfterPTypeSelector applies a selection, with the same meaning as emultFlag.
        /// </summary>
        private bool pmultFlag = false;       //true表示商品可以输入多种类型
        /// <summary>
        /// The document's goods rows taken from ServerContext; source for tmpGoods, for the
        /// per-goods expansion in whole-bill saves and for the product checks in per-item saves.
        /// </summary>
        IList Goods;    //分配商品的列表
        /// <summary>
        /// Copied from the same page parameter that IsAllBill reads, and sent to the server as
        /// allocationtype.
        /// </summary>
        private int allocationtype=0;           //分配类型 0整单分配 1单品分配
        #endregion

        /// <summary>
        /// True when the page parameter resultallocationtype is 0 or missing (whole-bill
        /// allocation); any other value selects per-item allocation.
        /// </summary>
        private bool IsAllBill
        {
            // Read from PageParams on every access, so every handler below branches on the page's
            // current parameter value.
            get { return FormatData.GetHashObject<int>(PageParams, "resultallocationtype", 0) == 0; }
        }
        /// <summary>
        /// Each access creates a new proxy, so each call site in CheckSave works on its own
        /// instance.
        /// </summary>
        protected GoodsMultiCodeSetServiceProxy GoodsService { get { return new GoodsMultiCodeSetServiceProxy(); } }

        
        /// <summary>
        /// Taken from ServerContext in Initialize; none of the methods below read it afterwards.
        /// </summary>
        IHashObject PageDataSource;
        /// <summary>
        /// Document type and code from the page parameters; SaveData sends them to the server so it
        /// knows which document the allocation belongs to.
        /// </summary>
        string vchtype;
        string vchcode; 

        /// <summary>
        /// Wraps an existing form; the parameterless constructor relies on CreateForm to load one
        /// from GAML.
        /// </summary>
        public SetResultAllocationAction(SetResultAllocationForm form)
            : base(form)
        {
        }

        public SetResultAllocationAction()
        {
        }

        /// <summary>
        /// Loads the form layout from the GAML resource.
        /// </summary>
        protected override SetResultAllocationForm CreateForm()
        {
            return GamlReader.LoadForm<SetResultAllocationForm>("Report/SetResultAllocation.gaml");
        }
        
    	/// <summary>
    	/// 页面初始化
    	/// </summary>
    	public override void Initialize()
    	{
    	    base.Initialize();
            // Sets the form's limit fields before any data loads.
            Form.limit.Value = OperatorLimit.改价;
            Form.limittype.Value = OperatorLimit.金额;
            // Kept for SaveData; stays 0 (whole-bill) when the parameter is absent.
            allocationtype = FormatData.GetHashObject<int>(PageParams,"resultallocationtype",0);
            Goods = new HashObjectList();
            // Replaces the empty list created above with the goods that the calling page put in
            // ServerContext; if that entry is missing or not an IList, Goods becomes null and the
            // foreach in GetmpGoods will throw.
            Goods = this.ServerContext["ResultAllocationGoods"] as IList;
            PageDataSource = new HashObject();
            PageDataSource = this.ServerContext["PageDataSource"] as HashObject;
            // Must run after Goods is set and before any handler can fire, because every ratio
            // calculation reads tmpGoods.
            GetmpGoods();
            // Every grid edit marks the page as changed, so closing will prompt.
            this.Form.Grid.Change += DoGridChange;
            this.Form.Grid.SelectionChanged += DoGridSelectionChanged;
            // Before the selection moves away from a row, DoSelectionBeforeChanged removes or
            // tidies that row if it is incomplete.
            this.Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;
            // Missing parameters become empty strings and are sent as such in SaveData.
            vchtype = PageParams.GetValue<string>("vchtype", string.Empty);
            vchcode = PageParams.GetValue<string>("vchcode", string.Empty);
    	}

        /// <summary>
        /// 表格选中行改变回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoGridSelectionChanged(object sender, EventArgs e)
        {
            // Adjusts the selector that matches the mode: employees in whole-bill mode, products
            // in per-item mode.
            if (this.Form.Grid.SelectedRowData != null)
            {
                if (IsAllBill)
                {
                    // A row with neither employee name nor code is treated as a blank row where
                    // several employees can be picked at once.
                    if (string.IsNullOrEmpty(this.Form.Grid.SelectedRowData.GetValue<string>("efullname")) &&
                        string.IsNullOrEmpty(this.Form.Grid.SelectedRowData.GetValue<string>("eusercode")))
                    {
                        // Adds the SelectorUnit.缓存 unit back and enables multi-fill; this Add runs
                        // on every visit to a blank row, so the unit can appear more than once.
                        etypeMode.Units.Add(SelectorUnit.缓存);
                        emultFlag = true;
                        return;
                    }
                    else
                    {
                        // A row that already has an employee allows only a single choice, so
                        // multi-fill is turned off and the cache units are removed.
                        bool flag = true, b = true, c = true;
                        emultFlag = false;
                        // Remove takes out one occurrence at a time, so the loop repeats until
                        // neither unit is found; this clears the duplicates left by repeated Adds
                        // above.
                        while (flag)
                        {
                            b = etypeMode.Units.Remove(SelectorUnit.首次NULL从网络获取);
                            c = etypeMode.Units.Remove(SelectorUnit.缓存);
                            flag = b || c;
                        }
                    }
                }
                else
                {
                    // Same rule for products in per-item mode: a row with no product name and no
                    // product code enables multi-fill.
                    if (string.IsNullOrEmpty(this.Form.Grid.SelectedRowData.GetValue<string>("pfullname")) &&
                        string.IsNullOrEmpty(this.Form.Grid.SelectedRowData.GetValue<string>("pusercode")))
                    {
                        ptypeMode.Units.Add(SelectorUnit.缓存);
                        pmultFlag = true;
                        return;
                    }
                    else
                    {
                        // A row that already has a product gets single selection, and every copy
                        // of both cache units is removed as in the employee branch.
                        bool flag = true, b = true, c = true;
                        pmultFlag = false;
                        while (flag)
                        {
                            b = ptypeMode.Units.Remove(SelectorUnit.首次NULL从网络获取);
                            c = ptypeMode.Units.Remove(SelectorUnit.缓存);
                            flag = b || c;
                        }
                    }
                }
            }
            else
            {
                // With no row selected, both cache units come back and multi-fill is turned on for
                // the active selector.
                if (IsAllBill)
                {
                    etypeMode.Units.Add(SelectorUnit.缓存);
                    etypeMode.Units.Add(SelectorUnit.首次NULL从网络获取);
                    emultFlag = true;
                }
                else
                {
                    ptypeMode.Units.Add(SelectorUnit.缓存);
                    ptypeMode.Units.Add(SelectorUnit.首次NULL从网络获取);
                    pmultFlag = true;
                }
            }
        }
        /// <summary>
        ///获取临时的商品表格数据
        ///整单分配的原单据商品进行合计ptypeid=NULL
        /// </summary>
        private void GetmpGoods()
        {
            // In per-item mode each goods line is copied one to one, so later code can find a
            // product's reference totals by matching ptypeid.
            if (!IsAllBill)
            {
                foreach (IHashObject row in Goods)
                {
                    IHashObject r = new HashObject();
                    r["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
                    r["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
                    r["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
                    // Reference rows start at 100, meaning the full source quantity, amount and
                    // profit.
                    r["distributionratio"] =100;
                    // Values are copied as strings; readers convert them back with
                    // FormatData.GetHashObject<decimal>.
                    r["saleqty"] = row.GetValue<string>("saleqty", string.Empty);
                    r["saletotal"] = row.GetValue<string>("saletotal", string.Empty);
                    r["salelv"] = row.GetValue<string>("salelv", string.Empty);
                    tmpGoods.Add(r);
                }
            }
            else
            {
                // In whole-bill mode all goods lines are summed into one row; for example goods
                // with saleqty 3 and 5 give a single reference row with saleqty 8. Missing values
                // count as 0.
                double total_qty = 0, total_total = 0, total_lv = 0;
                foreach (IHashObject row in Goods)
                {
                    total_qty += FormatData.GetHashObject<double>(row, "saleqty", 0);
                    total_total += FormatData.GetHashObject<double>(row, "saletotal", 0);
                    total_lv += FormatData.GetHashObject<double>(row, "salelv", 0);

                }
                // The summed row has no ptypeid, and DoDistributionratioChange reads it as
                // tmpGoods[0].
                IHashObject r = new HashObject();
                r["distributionratio"] = 100;
                r["saleqty"] = total_qty;
                r["saletotal"] = total_total;
                r["salelv"] = total_lv;
                tmpGoods.Add(r);
            }
        }
        /// <summary>
        /// 表格修改回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoGridChange(object sender, EventArgs e)
        {
            // Any cell edit counts as a change for the close prompt.
            this.isChange = true;
        }
    	/// <summary>
    	/// 页面加载回调
    	/// </summary>
    	/// <param name="sender"></param>
    	/// <param name="e"></param>
    	internal void DoFormLoading(object sender, EventArgs e)
    	{
            // Picks the grid configuration by mode: 1182 for whole-bill, 1181 for per-item.
            Form.Grid.ConfigID = IsAllBill ? 1182 : 1181;
            //商品选择器
            ptypeMode.Units.Add(SelectorUnit.缓存); //本地缓存数据查询
            // The product selector gets its full unit set here; DoGridSelectionChanged later adds
            // and removes only the cache units.
            ptypeMode.Units.Add(SelectorUnit.压缩上传);  //压缩上传数据查询
            ptypeMode.Units.Add(SelectorUnit.首次NULL从网络获取);//首次NULL从网络获取
            ptypeMode.Units.Add(SelectorUnit.本次查询从网络获取);//每次查询从网络获取
            ptypeMode.Units.Add(SelectorUnit.明细批量选单);    //批量明细输入
            ptypeMode.Units.Add(SelectorUnit.本地缓存分页);//本地缓存分页
            ptypeMode.Units.Add(SelectorUnit.窗体);
            ptypeMode.Units.Add(SelectorUnit.精确选择);
            //职员选择器
            if (IsAllBill)
            {
                // Only whole-bill mode starts the employee selector with the cache units; in
                // per-item mode they are added when a blank row is selected or when no row is
                // selected.
                etypeMode.Units.Add(SelectorUnit.缓存); //本地缓存数据查询
                etypeMode.Units.Add(SelectorUnit.压缩上传);  //压缩上传数据查询
                etypeMode.Units.Add(SelectorUnit.首次NULL从网络获取);//首次NULL从网络获取
            }
            // These units apply to the employee selector in both modes.
            etypeMode.Units.Add(SelectorUnit.本次查询从网络获取);//每次查询从网络获取
            etypeMode.Units.Add(SelectorUnit.明细批量选单);    //批量明细输入
            etypeMode.Units.Add(SelectorUnit.本地缓存分页);//本地缓存分页
            etypeMode.Units.Add(SelectorUnit.窗体);

            // Product columns exist only in per-item mode; in whole-bill mode rows carry only an
            // employee and the share figures.
            if (!IsAllBill)
            {

                // 商品ID
                this.Form.Grid.Columns.Add(new XWBaseInfoColumn { TypeName = "ptype", DataField = "ptypeid", DisplayFields = "", DisableFields = "pusercode,pfullname", IsReadOnly = true, OnlyExpandVisible = true });
                //商品编号
                XWSelectorColumn col = new GraspXWSelectorColumn { TypeName = "ptype", Caption = "商品编号", DataField = "pusercode", Mode = ptypeMode };
                // Enter in the selector calls TcPSearch, and a pick from the selector window calls
                // TcPSelectorSelected.
                Form.Grid.Columns.Add(col);
                ((GraspSelector)col.Selector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(this.TcPSearch);
                col.SelectorSelected += TcPSelectorSelected;
                //商品名称
                XWSelectorColumn col1 = new GraspXWSelectorColumn { TypeName = "ptype", Caption = "商品名称", DataField = "pfullname", Mode = ptypeMode };
                ((GraspSelector)col1.Selector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(this.TcPSearch);
                // The name column is skipped when tabbing, so keyboard entry moves from product
                // code to the next field.
                col1.IsTabStop = false;
                Form.Grid.Columns.Add(col1);
                col1.SelectorSelected += TcPSelectorSelected;
            }

            //职员ID
            Form.Grid.Columns.Add(new XWBaseInfoColumn { TypeName = "etype", DataField = "etypeid", DisplayFields = "", DisableFields = "eusercode,efullname", IsReadOnly = true, OnlyExpandVisible = true });
            // 员工编号            
            XWSelectorColumn col2 = new GraspXWSelectorColumn { TypeName = "etype", Caption = "职员编号", DataField = "eusercode", Mode = etypeMode };
            // The employee code and name columns share the same handlers, so picking by either
            // fills the row the same way.
            col2.SelectorSelected += TcESelectorSelected;
            Form.Grid.Columns.Add(col2);
            ((GraspSelector)col2.Selector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(this.TcESearch);
            // 员工名称
            XWSelectorColumn col3 = new GraspXWSelectorColumn { TypeName = "etype", Caption = "职员名称", DataField = "efullname", Mode = etypeMode };
            col3.SelectorSelected += TcESelectorSelected;
            // Tabbing skips the employee name column, just as it skips the product name column.
            col3.IsTabStop = false;
            ((GraspSelector)col3.Selector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(this.TcESearch);
            Form.Grid.Columns.Add(col3);
            //分配比例
            XWNumberColumn col4 = (XWNumberColumn)HHColumn.BillCentRateColumn("分配比例(%)", "distributionratio", true, false);
            // Ratios are percentages, limited to 0 to 100 per row; totals across rows are checked
            // in DoDistributionratioChange and CheckSave.
            col4.MaxValue = 100;
            col4.MinValue = 0;
            // Each ratio edit recalculates the row's quantity, amount and profit.
            col4.Change += DoDistributionratioChange;
            Form.Grid.Columns.Add(col4);
            //销售数量
            Form.Grid.Columns.Add(HHColumn.QtyColumn("销售数量", "saleqty", true, true));
            //销售金额 
            Form.Grid.Columns.Add(HHColumn.TotalColumn("销售金额", "saletotal", true, true));
            //销售毛利 
            Form.Grid.Columns.Add(HHColumn.TotalColumn("销售毛利", "salelv", true, true));
            //20131119 表格销售毛利价格列，根据机构配置控制显示
            if (!LimitUtils.Limit(403, OperatorLimit.金额, FilterStatus.None))
            {
                // When LimitUtils.Limit returns false for 403 with the 金额 limit, the profit column
                // shows *** in place of its values.
                Form.Grid.Columns["salelv"].ReplaceText = "***";
            }
    	}
        #region Toolbar Click

        /// <summary>
        /// 职员本地查询
        /// </summary>
        /// <param name="edit">选择器控件</param>
        /// <param name="data">返回数据</param>
        private void TcESearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // In whole-bill mode the selected row is replaced by a row that holds only the
            // employee fields, so any ratio and figures already in it are dropped.
            if (IsAllBill)
            {
                // ToNewRow fills the name and code from the base-info cache using etypeid; with no
                // etypeid the row comes back empty.
                IHashObject row = ToNewRow(data);
                Form.Grid.ModifySelectedRowData(row);
            }
            else
            {
                // In per-item mode an employee can only be attached to a row that already has a
                // product; the employee fields are merged into it and the rest of the row is kept.
                IHashObject tmpdata = ToNewRow(data);
                IHashObject selectedData = Form.Grid.SelectedRowData;

                // Rows without a product return early, so nothing changes and focus and isChange
                // are left alone.
                if (null == selectedData || string.IsNullOrEmpty(selectedData.GetValue<string>("ptypeid", string.Empty)))
                {
                    return;
                }
                tmpdata.CopyTo(selectedData);

                Form.Grid.ModifySelectedRowData(selectedData);
            }

            //强制刷新
            Form.Grid.Dispatcher.BeginInvoke(() =>
            {
                // Queued through the dispatcher so focus moves to the ratio cell after the grid
                // has applied the row update.
                Form.Grid.FocusSelectedRowColumn("distributionratio");
            });
            isChange = true;
        }
        /// <summary>
        /// 商品本地查询
        /// </summary>
        /// <param name="edit">选择器控件</param>
        /// <param name="data">返回数据</param>
        private void TcPSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // The selector data is written into the selected row; with no selection a detached
            // HashObject is used, so the figures below are computed but apply to no existing row.
            IHashObject row = data;
            IHashObject selectedData = Form.Grid.SelectedRowData;
            if (selectedData == null)
            {
                selectedData = new HashObject();
            }
            row.CopyTo(selectedData);
            //查找total行 当查找条件相同时赋值到当前行中
            var ptypeid = selectedData.GetValue<string>("ptypeid", string.Empty);
            // The row's own ratio decides the share: a row with ratio 50 and a reference saletotal
            // of 120 gets saletotal 60, and a missing ratio gives 0.
            var distributionratio = FormatData.GetHashObject<decimal>(selectedData, "distributionratio", 0);
            // The ratio is turned into a fraction, so 25 becomes 0.25.
            var tmpdistributionratio = distributionratio == 0 ? 0 : (distributionratio / 100);

            // Each reference row with this ptypeid sets the share; with no match the figures
            // carried over from the selector data stay as they are.
            foreach (IHashObject tmp in tmpGoods)
            {
                if (ptypeid == tmp.GetValue<string>("ptypeid", string.Empty))
                {
                    // A zero fraction writes 0 directly; otherwise the product goes through
                    // FormatQty or FormatTotal so it matches the grid's rounding.
                    selectedData["saleqty"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatQty(FormatData.GetHashObject<decimal>(tmp, "saleqty", 0) * tmpdistributionratio);
                    selectedData["saletotal"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(tmp, "saletotal", 0) * tmpdistributionratio);
                    selectedData["salelv"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(tmp, "salelv", 0) * tmpdistributionratio);
                }
            }
            
            //强制刷新
            this.Form.Grid.ModifySelectedRowData(selectedData);
            //重新计算分配数量
            Calculation();
            // Calculation then moves any rounding remainder onto the selected row when this
            // product's ratios reach 100.
            isChange = true;
        }
        /// <summary>
        /// 分配比例输入后，对数量金额等进行计算
        /// 金额计算公式为（单行金额=xx_total*分配系数）
        /// 数量计算公式为（单行数量=xx_qty*分配系数）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoDistributionratioChange(object sender, ColumnChangeEventArgs e)
        {
            // Runs when a ratio cell changes: recomputes the row's share from the reference
            // totals, then, if the ratios in scope add up to exactly 100, puts the leftover
            // rounding onto the selected row.
            IHashObject selectedData = e.RowData as IHashObject;
            if (null == selectedData || selectedData.Count == 0)
            {
                return;
            }
            // Empty and negative values are ignored and leave the row unchanged; 0 is accepted and
            // zeroes the figures.
            if (null == e.Value)
            {
                return;
            }
            var tmpdistributionratio = Convert.ToDecimal(e.Value);
            if (tmpdistributionratio < 0)
            {
                return;
            }

            // Marked as changed before the mode checks, so a cancelled edit still counts as a
            // change for the close prompt.
            isChange = true;

            // Percent to fraction, for example 40 becomes 0.4.
            tmpdistributionratio = tmpdistributionratio == 0 ? 0 : (tmpdistributionratio / 100);
            var etypeid = selectedData.GetValue<string>("etypeid", string.Empty);
            if (IsAllBill)
            {
                // In whole-bill mode a ratio needs an employee on the row; without one the edit is
                // cancelled.
                if (string.IsNullOrEmpty(etypeid))
                {
                    e.Cancel = true;
                    return;
                }
                // Whole-bill mode has exactly one reference row, the summed one from GetmpGoods;
                // with saletotal 500 and ratio 40 the row gets 200.
                var tmp = tmpGoods[0] as IHashObject;
                selectedData["saleqty"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatQty(FormatData.GetHashObject<decimal>(tmp, "saleqty", 0) * tmpdistributionratio);
                selectedData["saletotal"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(tmp, "saletotal", 0) * tmpdistributionratio);
                selectedData["salelv"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(tmp, "salelv", 0) * tmpdistributionratio);
                Form.Grid.ModifySelectedRowData(selectedData);

            }
            else
            {
                // In per-item mode a ratio needs a product on the row; without one the edit is
                // cancelled.
                var ptypeid = selectedData.GetValue<string>("ptypeid", string.Empty);
                if (string.IsNullOrEmpty(ptypeid))
                {
                    e.Cancel = true;
                    return;
                }
                // Finds the reference row for this product and applies the share; the first match
                // wins.
                foreach (IHashObject row in tmpGoods)
                {
                    if (ptypeid == row.GetValue<string>("ptypeid", string.Empty))
                    {
                        selectedData["saleqty"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatQty(FormatData.GetHashObject<decimal>(row, "saleqty", 0) * tmpdistributionratio);
                        selectedData["saletotal"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(row, "saletotal", 0) * tmpdistributionratio);
                        selectedData["salelv"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(row, "salelv", 0) * tmpdistributionratio);
                        Form.Grid.ModifySelectedRowData(selectedData);
                        break;
                    }
                }
            }

            //记录已分配数量
            decimal totaldisratio = 0, totalqty = 0, totalmoney = 0, totalprofit = 0;
            decimal linqty = 0, linmoney = 0, linprofit = 0;
            // Whole-bill mode sums every grid row, because all rows share the single reference
            // total.
            if (IsAllBill)
            {
                totaldisratio = totalqty = totalmoney = totalprofit = 0;
                // SaveData supplies the rows used for the totals; when they add up to 100 the
                // selected row takes the difference between the reference total and the summed
                // shares.
                foreach (IHashObject row in Form.Grid.SaveData())
                {
                    totaldisratio += FormatData.GetHashObject<decimal>(row, "distributionratio", 0);
                    totalqty += FormatData.GetHashObject<decimal>(row, "saleqty", 0);
                    totalmoney += FormatData.GetHashObject<decimal>(row, "saletotal", 0);
                    totalprofit += FormatData.GetHashObject<decimal>(row, "salelv", 0);
                }
                // The adjustment is made only when the ratios add up to exactly 100; at 99 or 101
                // the rows keep their plain rounded shares.
                if (totaldisratio == 100)
                {
                    //如果分配满100，将未分配的数量金额毛利补到当前行中
                    linqty = FormatData.FormatQty(FormatData.GetHashObject<decimal>(tmpGoods[0] as IHashObject, "saleqty", 0) - totalqty);
                    // For example, if the formatted amounts add up to 99.99 against a reference of
                    // 100.00, 0.01 is added to the selected row, so the rows add up exactly.
                    linmoney = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(tmpGoods[0] as IHashObject, "saletotal", 0) - totalmoney);
                    linprofit = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(tmpGoods[0] as IHashObject, "salelv", 0) - totalprofit);
                    // The remainder goes onto the selected row even though it is summed across all
                    // rows.
                    IHashObject gridseldata = Form.Grid.SelectedRowData;
                    gridseldata["saleqty"] = FormatData.GetHashObject<decimal>(gridseldata, "saleqty", 0) + linqty;
                    gridseldata["saletotal"] = FormatData.GetHashObject<decimal>(gridseldata, "saletotal", 0) + linmoney;
                    gridseldata["salelv"] = FormatData.GetHashObject<decimal>(gridseldata, "salelv", 0) + linprofit;
                    Form.Grid.ModifySelectedRowData(gridseldata);
                }
            }
            else
            {
                // Per-item mode works per product: only rows with the edited row's ptypeid take
                // part in the sum and the remainder.
                var ptypeid = selectedData.GetValue<string>("ptypeid", string.Empty);
                if (string.IsNullOrEmpty(ptypeid))
                {
                    e.Cancel = true;
                    return;
                }
                // Source totals for this product, taken from the matching reference row in the
                // loop below; they stay 0 if no reference row matches.
                decimal lttotalqty = 0, lttotalmoney = 0, lttotalprofit = 0;
                // Finds the reference totals for this product and writes the row's share again, as
                // above, so the sum below sees it.
                foreach (IHashObject row in tmpGoods)
                {
                    if (ptypeid == row.GetValue<string>("ptypeid", string.Empty))
                    {
                        lttotalqty = FormatData.GetHashObject<decimal>(row, "saleqty", 0);
                        lttotalmoney = FormatData.GetHashObject<decimal>(row, "saletotal", 0);
                        lttotalprofit = FormatData.GetHashObject<decimal>(row, "salelv", 0);
                        selectedData["saleqty"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatQty(FormatData.GetHashObject<decimal>(row, "saleqty", 0) * tmpdistributionratio);
                        selectedData["saletotal"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(row, "saletotal", 0) * tmpdistributionratio);
                        selectedData["salelv"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(row, "salelv", 0) * tmpdistributionratio);
                        Form.Grid.ModifySelectedRowData(selectedData);
                        break;
                    }
                }
                // Sums ratio and figures over this product's rows only; other products' rows do
                // not affect this product's 100% check.
                foreach (IHashObject row in Form.Grid.SaveData())
                {
                    if (ptypeid == row.GetValue<string>("ptypeid", string.Empty))
                    {
                        totaldisratio += FormatData.GetHashObject<decimal>(row, "distributionratio", 0);
                        totalqty += FormatData.GetHashObject<decimal>(row, "saleqty", 0);
                        totalmoney += FormatData.GetHashObject<decimal>(row, "saletotal", 0);
                        totalprofit += FormatData.GetHashObject<decimal>(row, "salelv", 0);
                    }
                }
                //确认每种商品分配比例是否分配完成100%
                //如果分配满100，将未分配的数量金额毛利补到当前行中
                if (totaldisratio == 100)
                {
                    // When this product's ratios reach 100, the gap between its source totals and
                    // the summed rows is added to the selected row.
                    linqty = FormatData.FormatQty(lttotalqty - totalqty);
                    linmoney = FormatData.FormatTotal(lttotalmoney - totalmoney);
                    linprofit = FormatData.FormatTotal(lttotalprofit - totalprofit);

                    IHashObject gridseldata = Form.Grid.SelectedRowData;
                    gridseldata["saleqty"] = FormatData.GetHashObject<decimal>(gridseldata, "saleqty", 0) + linqty;
                    gridseldata["saletotal"] = FormatData.GetHashObject<decimal>(gridseldata, "saletotal", 0) + linmoney;
                    gridseldata["salelv"] = FormatData.GetHashObject<decimal>(gridseldata, "salelv", 0) + linprofit;
                    Form.Grid.ModifySelectedRowData(gridseldata);
                }
            }
        }
        /// <summary>
        /// 职员选择返回
        /// </summary>
        public void TcESelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // In whole-bill mode the picked employees, after SalesCommon.GetOnlyChiled filters
            // them, go to AfterETypeSelector, which fills one row or many depending on emultFlag.
            if (IsAllBill)
            {
                // The picked rows are read from the selector form's action, which is cast to
                // TcBasePageAction.
                IHashObjectList rows = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
                rows = SalesCommon.GetOnlyChiled(rows);
                AfterETypeSelector(rows);
            }
            else
            {
                // In per-item mode only the first pick is used, and only when the selected row
                // already has a product.
                IHashObjectList rows = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
                // Assumes at least one returned row; the fields of rows[0] are copied into the
                // selected row and its other values are kept.
                IHashObject row = rows[0] as HashObject;
                IHashObject selectedData = Form.Grid.SelectedRowData;

                if (null == selectedData || string.IsNullOrEmpty(selectedData.GetValue<string>("ptypeid", string.Empty)))
                {
                    return;
                }
                row.CopyTo(selectedData);

                Form.Grid.ModifySelectedRowData(selectedData);
            }

            // After an employee is chosen, focus moves to the ratio so entry can continue there.
            this.Form.Grid.FocusSelectedRowColumn("distributionratio");
            isChange = true;
    
        }
        /// <summary>
        /// 商品选择返回
        /// </summary>
        public void TcPSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Returns early when the selector gives no rows.
            IHashObjectList rows = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            if (null == rows || rows.Count == 0)
            {
                return;
            }
            // SalesCommon.GetOnlyChiled filters the returned rows before any figures are computed.
            rows = SalesCommon.GetOnlyChiled(rows);
            foreach (var row in rows)
            {
                // A null row ends the whole handler, so rows after it are not processed and no
                // grid update happens.
                if (null == row)
                {
                    return;
                }
                //查找total行 当查找条件相同时赋值到当前行中
                var ptypeid = row.GetValue<string>("ptypeid", string.Empty);
                // The ratio is read from the picked row itself; a row without one gets 0 figures.
                var distributionratio = FormatData.GetHashObject<decimal>(row, "distributionratio", 0);
                var tmpdistributionratio = distributionratio == 0 ? 0 : (distributionratio / 100);
                // Figures are zeroed first, so a product with no reference row in tmpGoods is
                // added with zeros rather than with values left over from the selector.
                row["saleqty"] = 0;
                row["saletotal"] = 0;
                row["salelv"] = 0;
                // The first reference row with a matching ptypeid sets the share, with the same
                // formatting as in DoDistributionratioChange.
                foreach (IHashObject tmp in tmpGoods)
                {
                    if (ptypeid == tmp.GetValue<string>("ptypeid", string.Empty))
                    {
                        row["saleqty"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatQty(FormatData.GetHashObject<decimal>(tmp, "saleqty", 0) * tmpdistributionratio);
                        row["saletotal"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(tmp, "saletotal", 0) * tmpdistributionratio);
                        row["salelv"] = tmpdistributionratio == 0 ? 0 : FormatData.FormatTotal(FormatData.GetHashObject<decimal>(tmp, "salelv", 0) * tmpdistributionratio);
                        break;
                    }
                }
            }
            // pmultFlag decides whether these rows fill consecutive grid rows or replace only the
            // selected one.
            AfterPTypeSelector(rows);

            // Focus moves to the employee code, the next thing to enter in a per-item row.
            this.Form.Grid.FocusSelectedRowColumn("eusercode");
            isChange = true;
        }
        #endregion  
        #region Cellchange

        /// <summary>
        /// 重新计算已分配数量
        /// </summary>
        private void Calculation()
        {
            //记录已分配数量
            foreach (IHashObject tmp in Form.Grid.SaveData())
            {
                // Repeats the per-product remainder step for each product in the grid; rows with
                // the same ptypeid are summed again on each pass.
                var ptypeid = tmp.GetValue<string>("ptypeid", string.Empty);
                decimal totaldisratio = 0, totalqty = 0, totalmoney = 0, totalprofit = 0, linqty = 0, linmoney = 0, linprofit = 0;
                // Source totals for the current row's product; they stay 0 when no reference row
                // matches, for example a row with no product.
                decimal ltqty = 0, ltmoney = 0, ltprofit = 0;

                // This loop sets ltqty, ltmoney and ltprofit from the tmpGoods row of this
                // ptypeid. The remainder below is measured against those values.
                foreach (IHashObject tmp1 in this.tmpGoods)
                {
                    if (ptypeid != tmp1.GetValue<string>("ptypeid", string.Empty))
                    {
                        continue;
                    }
                    ltqty = FormatData.GetHashObject<decimal>(tmp1, "saleqty", 0);
                    ltmoney = FormatData.GetHashObject<decimal>(tmp1, "saletotal", 0);
                    ltprofit = FormatData.GetHashObject<decimal>(tmp1, "salelv", 0);
                    break;
                }
                // Sums ratio and figures over all rows that share this ptypeid.
                foreach (IHashObject row in Form.Grid.SaveData())
                {
                    if (ptypeid == row.GetValue<string>("ptypeid", string.Empty))
                    {
                        totaldisratio += FormatData.GetHashObject<decimal>(row, "distributionratio", 0);
                        totalqty += FormatData.GetHashObject<decimal>(row, "saleqty", 0);
                        totalmoney += FormatData.GetHashObject<decimal>(row, "saletotal", 0);
                        totalprofit += FormatData.GetHashObject<decimal>(row, "salelv", 0);
                    }
                }

                // On an exact 100 total, the gap is added to the selected row, which may not be
                // the row this pass is about.
                if (totaldisratio == 100)
                {
                    // For example, a reference saleqty of 10 against a summed 9.99 adds 0.01 to
                    // the selected row.
                    linqty = FormatData.FormatQty(ltqty - totalqty);
                    linmoney = FormatData.FormatTotal(ltmoney - totalmoney);
                    linprofit = FormatData.FormatTotal(ltprofit - totalprofit);

                    // The selected row is read again and written back on each pass where the sum
                    // reaches 100.
                    IHashObject selectedData = Form.Grid.SelectedRowData;
                    selectedData["saleqty"] = FormatData.GetHashObject<decimal>(selectedData, "saleqty", 0) + linqty;
                    selectedData["saletotal"] = FormatData.GetHashObject<decimal>(selectedData, "saletotal", 0) + linmoney;
                    selectedData["salelv"] = FormatData.GetHashObject<decimal>(selectedData, "salelv", 0) + linprofit;
                    Form.Grid.ModifySelectedRowData(selectedData);
                }
            }
        }

        #endregion
        #region 功能实现模块

        /// <summary>
        /// 员工多选操作
        /// </summary>
        internal void AfterETypeSelector(IList data)
        {
            // Returns early for null or empty selections.
            if (data == null || data.Count == 0)
            {
                return;
            }
            // Multi-fill keeps only rows whose sonnum is 0, turns each into an employee-only row
            // and writes them into the grid from the selected row downward.
            if (emultFlag)
            {
                HashObjectList rows = new HashObjectList();
                foreach (IHashObject row in data)
                {
                    if (row.GetValue<int>("sonnum") == 0)   //判断是否明细 明细则填入
                    {
                        IHashObject tmp = ToNewRow(row);
                        rows.Add(tmp);
                    }
                }
                AddGridData(rows);
            }
            else
            {
                // Single mode uses the first selected row, reduced to employee fields, which
                // replaces the whole selected row.
                IHashObject row = ToNewRow(data[0] as HashObject);
                Form.Grid.ModifySelectedRowData(row);
            }
        }
        /// <summary>
        /// 商品多选操作
        /// </summary>
        internal void AfterPTypeSelector(IList data)
        {
            // Returns early for null or empty selections.
            if (data == null || data.Count == 0)
            {
                return;
            }
            // Multi-fill keeps only rows with sonnum 0 and passes them as they are, including the
            // figures TcPSelectorSelected computed.
            if (pmultFlag)
            {
                HashObjectList rows = new HashObjectList();
                foreach (IHashObject row in data)
                {
                    if (row.GetValue<int>("sonnum") == 0)   //判断是否明细 明细则填入
                    {
                        rows.Add(row);
                    }
                }
                AddGridData(rows);
            }
            else
            {
                // Single mode takes the first row as is and replaces the selected grid row with
                // it.
                IHashObject row = data[0] as HashObject;
                Form.Grid.ModifySelectedRowData(row);
            }
        }
        /// <summary>
        /// 职员行转换
        /// </summary>
        /// <param name="row">需要转换的行</param>
        /// <returns>转换后的row</returns>
        private IHashObject ToNewRow(IHashObject row)
        {
            // Builds a row with only etypeid, efullname and eusercode, with the names looked up in
            // the client base-info cache by type etype.
            IHashObject tmp = new HashObject();
            string newTypeid = row.GetValue<string>("etypeid", string.Empty);
            // With no etypeid the empty row is returned; writing it to the grid clears the
            // selected row.
            if (!string.IsNullOrEmpty(newTypeid))
            {
               tmp["etypeid"] = newTypeid;
               // ToString is called on the cache result directly, so a value missing from the
               // cache would throw here.
               tmp["efullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", newTypeid, "efullname").ToString();
               tmp["eusercode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", newTypeid, "eusercode").ToString();
            }
            // The ratio and figures are not copied, so callers that write this row to the grid
            // lose them on that row.
            return tmp;
        }
        /// <summary>
        /// 添加表格数据
        /// </summary>
        /// <param name="list"></param>
        internal void AddGridData(IList list)
        {
            #region 批量输入
            // Writes the rows into the grid one by one, starting at the selected row and moving
            // down.
            if (list.Count == 0)
            {
                return;
            }
            // The form is disabled while the batch runs and enabled again at the end, or before
            // the exception is rethrown.
            Form.IsTemporaryDisabled = true;
            // Writing starts at the selected row, so earlier rows are never touched.
            int index = Form.Grid.SelectedRowIndex;
            foreach (IHashObject row in list)
            {
                try
                {
                    // CheckCanAppend runs before each row is written; if it throws, the form is
                    // enabled again and the exception is passed on, leaving the rows already
                    // written in place.
                    Form.Grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    Form.IsTemporaryDisabled = false;
                    throw;
                }
                // Stops once the index passes the last grid row, so leftover selections are
                // dropped rather than appended.
                if (index >= Form.Grid.RowCount)
                {
                    break;
                }
                // Each branch calls ModifyRowData with the same arguments, so every row in range
                // is written the same way whatever its index.
                if (index < 500 && index < Form.Grid.RowCount - 1)
                {
                    Form.Grid.ModifyRowData(index, row, true);
                }
                else if (index == 499 && index == Form.Grid.RowCount - 1)
                {
                    Form.Grid.ModifyRowData(index, row, true);
                }
                else
                {
                    Form.Grid.ModifyRowData(index, row, true);
                }
                // The batch counts as a change for the close prompt.
                isChange = true;    //修改时间状态为 未保存
                index++;
            }
            Form.IsTemporaryDisabled = false;
            #endregion
        }
        /// <summary>
        /// Runs before the selection leaves a row and cleans up a row left incomplete.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject gridrow = Form.Grid.SelectedRowData;
            // Returns early when there is no row or the row is empty.
            if (null == gridrow || gridrow.Count == 0)
            {
                return;
            }
            //职员为空 则删除该行
            var eusercode = gridrow.GetValue<string>("eusercode", string.Empty);
            var efullname = gridrow.GetValue<string>("efullname", string.Empty);
            if (IsAllBill)
            {
                // In whole-bill mode a row is deleted unless it has both employee code and
                // employee name.
                if (string.IsNullOrEmpty(eusercode) || string.IsNullOrEmpty(efullname))
                {
                    Form.Grid.DeleteSelectedRow();
                    return;
                }
            }
            else
            {
                // In per-item mode the product decides whether the row stays: it is deleted unless
                // it has both product code and product name.
                var pusercode = gridrow.GetValue<string>("pusercode", string.Empty);
                var pfullname = gridrow.GetValue<string>("pfullname", string.Empty);
                //商品为空 则删除该行
                if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
                {
                    Form.Grid.DeleteSelectedRow();
                    return;
                }
                //职员为空的行将职员ID等字段置空
                if (string.IsNullOrEmpty(eusercode) || string.IsNullOrEmpty(efullname))
                {
                    // A row that keeps its product but has only part of an employee loses all
                    // employee fields, so no stale etypeid stays behind.
                    gridrow["eusercode"] = string.Empty;
                    gridrow["efullname"] = string.Empty;
                    gridrow["etypeid"] = string.Empty;

                    Form.Grid.ModifySelectedRowData(gridrow);
                }
            }
        }
        /// <summary>
        /// 保存操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOk(object sender, EventArgs e)
        {
            // OK runs the same save path as the save choice in the close prompt.
            SaveData();
        }
        /// <summary>
        /// Runs CheckSave to validate the rows and fill SaveList, turns SaveList into parallel
        /// delimited strings, and sends them with the document keys in one request.
        /// </summary>
        private void SaveData()
        {
            //保存前数据合法性验证
            CheckSave();
            // Request header: document code, document type and allocation mode.
            IHashObject d = new HashObject();
            d["vchcode"] = vchcode;
            d["vchtype"] = vchtype;
            d["allocationtype"] = allocationtype;
            #region 构造传出参数过程
            string etypeid = string.Empty;
            string ptypeid = string.Empty;
            string dissaleqty = string.Empty;
            string rowid = string.Empty;
            string distributionratio = string.Empty;
            string saleqty = string.Empty;
            string saletotal = string.Empty;
            string salelv = string.Empty;
            // The row counter starts at 0, so rowid numbers the entries 0, 1, 2 in SaveList order.
            int rid = 0;
            // Each field gets its own string with the separator after every value, the last one
            // included, so the n-th part of each string belongs to the n-th SaveList entry; two
            // entries give two parts in each string.
            foreach (IHashObject row in SaveList)
            {
                // A value that contains the separator itself would shift the parts of that field's
                // string.
                rowid = rowid + (rid++) + "ǎǒǜ";
                etypeid = etypeid + row.GetValue<string>("etypeid", string.Empty) + "ǎǒǜ";
                ptypeid = ptypeid + row.GetValue<string>("ptypeid", string.Empty) + "ǎǒǜ";
                distributionratio = distributionratio + row.GetValue<string>("distributionratio", string.Empty) + "ǎǒǜ";
                saleqty = saleqty + row.GetValue<string>("saleqty", string.Empty) + "ǎǒǜ";
                saletotal = saletotal + row.GetValue<string>("saletotal", string.Empty) + "ǎǒǜ";
                salelv = salelv + row.GetValue<string>("salelv", string.Empty) + "ǎǒǜ";

            }
            // The joined strings are sent under the same field names as the row keys.
            d["rowid"] = rowid;
            d["etypeid"] = etypeid;
            d["ptypeid"] = ptypeid;
            d["distributionratio"] = distributionratio;
            d["saleqty"] = saleqty;
            d["saletotal"] = saletotal;
            d["salelv"] = salelv;
            #endregion 
            // The callback receives an integer result; a nonzero result goes to UIUtils.CheckError
            // with the save-failed message.
            Service.SaveResultAllocation(d, (int result) =>
            {
                UIUtils.CheckError(result != 0, "保存失败,请稍后重试！");

                // Writes a log entry with the form title, then closes the form with Close(true),
                // the same call the close handler uses.
                CarpaClient.Common.BusinessComm.WriteLog(this.Form.Title, "保存单据", string.Empty, 0);
                Form.Close(true);

            });
            
        }
        /// <summary>
    	/// 保存前的检查
    	/// </summary>
        private void CheckSave()
        {
            // Validates the grid rows and builds SaveList; each failing rule is passed to
            // UIUtils.CheckError with a message that names the grid row by its __rowIndex plus 1.
            IList rows = Form.Grid.SaveData();
            decimal total = 0;
            // SaveList is rebuilt on every call, so repeated saves do not pile up entries.
            SaveList = new HashObjectList();
            // Whole-bill mode splits each employee's ratio across every goods line of the
            // document.
            if (IsAllBill)
            {
                #region 职员明细分配
                //全部单据时
                foreach (IHashObject row in rows)
                {
                    if (row != null)
                    {
                        IHashObject r = new HashObject();

                        // __rowIndex is zero-based, so one is added for the row number in the
                        // messages.
                        int rowindex = row.GetValue<int>("__rowIndex") + 1;
                        var tmpetypeid = row.GetValue<string>("etypeid", string.Empty);
                        // Each row's employee is checked on the server twice, for a classification
                        // and for a deletion, using type code E and a new proxy for each call.
                        UIUtils.CheckError(GoodsService.Ischeckcalss("E", tmpetypeid), string.Format("第{0}行的职员已经被分类，不能保存！", rowindex));
                        UIUtils.CheckError(GoodsService.Ischeckdel("E", tmpetypeid), string.Format("第{0}行的职员已经被删除，不能保存！", rowindex));
                        r["etypeid"] = tmpetypeid; 
                        // Each row needs a ratio other than 0.
                        var distributionratio = FormatData.GetHashObject<decimal>(row, "distributionratio",0);
                        UIUtils.CheckError(distributionratio == 0, string.Format("第{0}行分配比例为0，无法保存！", row.GetValue<int>("__rowIndex") + 1));
                        // One employee row becomes one SaveList entry per goods line; with 3 goods
                        // lines and 2 employees, SaveList gets 6 entries.
                        foreach (IHashObject tmp in Goods)
                        {
                            IHashObject type = new HashObject();
                            r.CopyTo(type);
                            type["ptypeid"] = tmp["ptypeid"];
                            type["pfullname"] = tmp["pfullname"];
                            type["distributionratio"] = distributionratio;
                            // Shares are plain ratio/100 products with no formatting or remainder
                            // fix, so saved figures can differ from the rounded values shown in
                            // the grid; ratio 40 on saletotal 250 gives 100.
                            type["saleqty"] = FormatData.GetHashObject<decimal>(tmp, "saleqty", 0) * distributionratio / 100;
                            type["saletotal"] = FormatData.GetHashObject<decimal>(tmp, "saletotal", 0) * distributionratio / 100;
                            type["salelv"] = FormatData.GetHashObject<decimal>(tmp, "salelv", 0) * distributionratio / 100;
                            SaveList.Add(type);
                        }
                        // Running total of ratios over all non-null rows.
                        total += distributionratio;
                    }
                }
                // The ratios must add up to 100; a total of 0, which occurs with no rows, passes
                // this check.
                UIUtils.CheckError(total != 0 && total != 100, string.Format("分配比例不为100不能保存!"));
                #endregion 
            }
            else
            {
                #region 原单分明细尾数分配
                //原单分明细时
                IList ltget = new HashObjectList();
                // Builds ltget, one entry per distinct ptypeid in Goods, to hold that product's
                // ratio total; later duplicates in Goods are skipped.
                foreach (IHashObject row in Goods)
                {
                    bool exists = false;
                    foreach (IHashObject lt0 in ltget)
                    {
                        if (lt0.GetValue<string>("ptypeid", string.Empty) == row.GetValue<string>("ptypeid", string.Empty))
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (exists)
                    {
                        continue;
                    }
                    // Only ptypeid and pfullname are copied; the ratio starts missing and is read
                    // as 0.
                    IHashObject lt = new HashObject();
                    lt["ptypeid"] = row["ptypeid"];
                    lt["pfullname"]=row["pfullname"];
                    ltget.Add(lt);
                }
                // Each row must have an employee, a ratio other than 0 and a product before it is
                // merged into SaveList.
                foreach (IHashObject row in rows)
                {
                    if (row != null)
                    {
                        bool flag = false;
                        // Row number for the messages, as in the whole-bill branch.
                        int rowindex = row.GetValue<int>("__rowIndex") + 1;
                        var ptypeid = row.GetValue<string>("ptypeid", string.Empty);
                        var etypeid = row.GetValue<string>("etypeid", string.Empty);
                        //判单数据合法性和可以操作性
                        UIUtils.CheckError(string.IsNullOrEmpty(etypeid), string.Format("第{0}行未录入职员 不能保存！", rowindex));
                        // The employee checks match the whole-bill branch.
                        UIUtils.CheckError(GoodsService.Ischeckcalss("E", etypeid), string.Format("第{0}行的职员已经被分类，不能保存！", rowindex));
                        UIUtils.CheckError(GoodsService.Ischeckdel("E", etypeid), string.Format("第{0}行的职员已经被删除，不能保存！", rowindex));
                        // A zero or missing ratio is rejected for the row.
                        var distributionratio = FormatData.GetHashObject<decimal>(row, "distributionratio", 0);
                        UIUtils.CheckError(distributionratio == 0, string.Format("第{0}行分配比例为0，无法保存！", rowindex));
                        //商品为空时 返回错误
                        UIUtils.CheckError(string.IsNullOrEmpty(ptypeid), string.Format("第{0}行商品为空，无法保存！", rowindex));
                        #region 数据交换
                        //1、如果商品和职员相同则将比例累计在同一行中，
                        //2、如果职员和商品有一个不相等，这添加条目到记录中

                        foreach (IHashObject tmp in SaveList)
                        {
                            // Rows with the same product and the same employee merge into one
                            // SaveList entry, and the ratio, saleqty, saletotal and salelv of
                            // each such row are added to it.
                            if (ptypeid == tmp.GetValue<string>("ptypeid", string.Empty) && etypeid == tmp.GetValue<string>("etypeid", string.Empty))
                            {
                                // On a merge the figures are added unrounded; for example two rows
                                // of the same pair with ratios 30 and 20 become one entry with
                                // ratio 50.
                                flag = true;
                                tmp["distributionratio"] = FormatData.GetHashObject<decimal>(tmp, "distributionratio", 0) + distributionratio;
                                tmp["saleqty"] = FormatData.GetHashObject<decimal>(tmp, "saleqty", 0) + FormatData.GetHashObject<decimal>(row, "saleqty", 0);
                                tmp["saletotal"] = FormatData.GetHashObject<decimal>(tmp, "saletotal", 0) + FormatData.GetHashObject<decimal>(row, "saletotal", 0);
                                tmp["salelv"] = FormatData.GetHashObject<decimal>(tmp, "salelv", 0) + FormatData.GetHashObject<decimal>(row, "salelv", 0);
                                break;
                            }
                        }
                        //当flag是false时添加
                        if (!flag)
                        {
                            // First time a product and employee pair is seen: the row's ratio and
                            // figures are copied into a new SaveList entry.
                            IHashObject type = new HashObject();
                            type["ptypeid"] = ptypeid;
                            type["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
                            type["etypeid"] = etypeid;
                            type["distributionratio"] = distributionratio;
                            type["saleqty"] = row["saleqty"];
                            type["saletotal"] = row["saletotal"];
                            type["salelv"] = row["salelv"];
                            SaveList.Add(type);
                        }
                        //1、所有行的分配比例累计

                        foreach (IHashObject tmp in ltget)
                        {
                            // Adds the row's ratio to its product's running total in ltget; a
                            // product missing from Goods has no entry and is caught by the check
                            // after the loop.
                            if (tmp.GetValue<string>("ptypeid", string.Empty) == ptypeid)
                            {
                                // The first row for a product reads the missing total as 0.
                                decimal totals = FormatData.GetHashObject<decimal>(tmp, "distributionratio", 0);
                                tmp["distributionratio"] = totals + distributionratio;
                                break;
                            }
                        }
                        #endregion
                    }
                }
                //商品明细中是否有不存在的
                    foreach (IHashObject tmp in SaveList)
                    {
                        // Every product in SaveList must appear in the document's Goods, checked
                        // by ptypeid.
                        var ptypeid = tmp.GetValue<string>("ptypeid", string.Empty);
                        UIUtils.CheckError(!CheckPtypeInGoods(ptypeid), string.Format("当前单据不存在商品【{0}】，无法进行分配!", tmp.GetValue<string>("pfullname")));
                    }
                    // flags stays true only while every ltget total is 0; the first nonzero total
                    // sets it false and it then stays false.
                    bool flags = true;
                    //对是否有比例分配为0进行验证
                    foreach (IHashObject tmp in ltget)
                    {
                        if (flags)
                        {
                            // The assignment runs only while flags is true, so the result reflects
                            // whether all totals seen so far were 0.
                            flags = FormatData.GetHashObject<decimal>(tmp, "distributionratio", 0) == 0;
                        }
                    }
                    // Once any product has a ratio, every product of the document must total
                    // exactly 100; for example A at 60+40 with B at 0 fails on B.
                    if (!flags)
                        foreach (IHashObject tmp in ltget)
                        {
                            // When no product has any ratio, this per-product check is skipped.
                            decimal getdistributionratio = FormatData.GetHashObject<decimal>(tmp, "distributionratio", 0);
                            UIUtils.CheckError(getdistributionratio != 100, string.Format("商品【{0}】分配比例不为100不能保存!", tmp.GetValue<string>("pfullname")));
                        }
            #endregion
            }
         }

        /// <summary>
        /// 判断某商品是否存在商品主单中
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        private bool CheckPtypeInGoods(string ptypeid)
        {
            // Linear search of Goods by ptypeid; true as soon as one line matches.
            bool flag = false;
            foreach (IHashObject tmp in Goods)
            {
                if (tmp.GetValue<string>("ptypeid", string.Empty) == ptypeid)
                {
                    flag = true;
                    break;
                }
            }
            // False when Goods has no line with this ptypeid, including when Goods is empty.
            return flag;
        }
        #endregion
        #region 退出关闭模块
        /// <summary>
        /// 关闭时检查未保存订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFormCloseing(object sender, CancelEventArgs e)
        {
            // The close request is always cancelled here, and the form closes itself with
            // Close(true) only when nothing changed, when the user chooses discard, or when the
            // save callback runs.
            e.Cancel = true;
            Form.Grid.Focus();
            // With no recorded changes the form closes without asking.
            if (isChange == false)
            {
                Form.Close(true);
                return;
            }
            // Asks whether to save or discard; any other result, such as dismissing with ESC,
            // keeps the form open.
            const string msg = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
            // The button order matters: result 0 saves and result 1 discards.
            string[] buttons = new[] { ("保存单据(S)"), ("废弃退出(C)") };
            GraspMessageBox.Ask(msg, "单据提示", buttons, MsgBoxTypeEnum.Warning, 0, true, delegate(int result)
            {
                // Saving goes through SaveData, and the form closes from the service callback.
                if (result == 0)
                {
                    SaveData();
                }
                else if (result == 1)
                {
                    Form.Close(true);
                }
            });
        }
        #endregion



        #region 键盘事件

        /// <summary>
        /// 添加新的一行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoKeyInsert(object sender, EventArgs e)
        {
            //去除对确认按钮的选中焦点
            Form.Cancle.Focus();
            //强制刷新
            Form.Dispatcher.BeginInvoke(() =>
            {
                // Queued after focus moves to the cancel button, so the insert happens on the
                // grid's current selection.
                int i = Form.Grid.SelectedRowIndex;
                // An empty row is inserted at the selected index, which pushes the current row
                // down.
                Form.Grid.InsertRowData(i, new HashObject());
                // The selection is set back to the same index, which now holds the new empty row.
                Form.Grid.SelectedRowIndex = i;
                //资料表格选中当前行，可编辑 设置果焦点
                Form.Grid.Focus();
            });
        }
        #endregion
    }
}
