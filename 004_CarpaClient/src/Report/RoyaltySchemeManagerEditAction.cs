/*
 * Runs the edit page for a royalty scheme: a header of scheme fields, a tier grid of lower and
 * upper limits that each carry a rate or a fixed amount, and two grids listing the employees and
 * products the scheme covers. Initialize reads the page parameters, fills the pick-up mode list by
 * scheme kind, locks controls for read-only viewing and builds the tier columns for the stored
 * mode; changing the mode later clears the selection grids and rebuilds those columns. Selector
 * callbacks add employee or product rows, and the emultFlag and pmultFlag fields, set when grid
 * selection changes, decide between appending many rows and replacing one. Field, grid and
 * selector changes set isChange, which FormClosing reads before closing. Saving cleans the tier
 * rows, validates them locally and through the service, saves the head, and then saves every tier
 * row under the code the head save returns.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaClient.Tc;
using System;
using System.Collections;
using CarpaClient.Vch;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Report
{
    /// <summary>
    /// 提成方案编辑
    /// </summary>
    public class RoyaltySchemeManagerEditAction : PageAction<RoyaltySchemeManagerEditForm, CarpaServer.Report.Proxy.RoyaltySchemeManagerEditServiceProxy>
    {
        /// <summary>
        /// Read from the "status" page parameter in iniForm; New, Edit and Read decide which
        /// defaults are filled in and which controls stay enabled. After a successful save, New
        /// combined with SysCon.SameBillContinue resets the form for another entry instead of
        /// closing it.
        /// </summary>
        private CarpaServer.Common.Proxy.NormaleStatus status;//当前单据状态
        /// <summary>
        /// Read from the "schemestatus" page parameter; it decides which pick-up mode items are
        /// offered and how a stored pick-up mode number maps back to a list index when the scheme
        /// is only viewed.
        /// </summary>
        private CarpaServer.Common.Proxy.RoyaltySchemeStatus schemeStatus;//提成方案的状态
        /// <summary>
        /// Data field of the tier grid cell most recently put into edit, recorded by
        /// DoCellBeginEdit and compared with "comment" in DoCommentsEnterPress.
        /// </summary>
        private string columnsName = string.Empty;//提成格columns的名称
        /// <summary>
        /// Set to true by the field, grid and selector change handlers and cleared only when a save
        /// continues with a fresh entry; while it is false, FormClosing closes without asking.
        /// </summary>
        private bool isChange; //数据有没有发生变化
        /// <summary>
        /// Selector mode for the product grid; DoFormLoading fills its units and assigns it to both
        /// the code column and the name column of GridPtype.
        /// </summary>
        GraspControls.Tc.SelectorMode ptypeMode = new GraspControls.Tc.SelectorMode();//商品选择器模式
        /// <summary>
        /// Selector mode for the employee grid, assigned by DoFormLoading to both GridEtype
        /// selector columns; ChangeSelectMult adds and removes units on it as the selected row
        /// changes.
        /// </summary>
        GraspControls.Tc.SelectorMode etypeMode = new GraspControls.Tc.SelectorMode();//职员选择器模式
        /// <summary>
        /// Set by ChangeSelectMult; true makes AfterETypeSelector append every new employee from
        /// the selected row downward, false makes it replace only the selected row with the first
        /// record.
        /// </summary>
        bool emultFlag;//职员编码是否多选
        /// <summary>
        /// Set to true by ChangeSelectMult whenever a grid other than GridEtype changes selection;
        /// AfterPTypeSelector reads it the same way AfterETypeSelector reads emultFlag.
        /// </summary>
        bool pmultFlag;//商品编码是否多选
        public RoyaltySchemeManagerEditAction(RoyaltySchemeManagerEditForm form) : base(form)
        { }

        public RoyaltySchemeManagerEditAction() : base()
        { }

        /// <summary>
        /// The tier grid columns loaded with this layout are replaced by CreateColumns, which first
        /// copies their widths, so the layout columns serve as the width source for the rebuilt
        /// ones.
        /// </summary>
        protected override RoyaltySchemeManagerEditForm CreateForm()
        {
            return  GamlReader.LoadForm<RoyaltySchemeManagerEditForm>("Report/RoyaltySchemeManagerEdit.gaml");
        }

        /// <summary>
        /// base.Initialize runs first so Form and PageParams are ready; iniForm must run before the
        /// grid's Loaded event fires, because in Read mode it lowers DefaultRowCount, which limits
        /// how many blank rows DoLoaded adds.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Column positions stay fixed; CreateColumns copies and restores widths by position.
            Form.Grid.AllowReorder = false;
            Form.limit.Value = CarpaServer.Common.Proxy.OperatorLimit.GreaterThanOrEqual;//设置比较符为大于等于
            Form.limittype.Value = CarpaServer.Common.Proxy.OperatorLimit.Less; //设置比较符为小于
            Form.Etype.Change += new EventHandler(DoEtypeChange);
            iniForm();
            // RegisterModeEvent hooks only selector columns that already exist in GridPtype when
            // it runs; a missing column is skipped rather than failing.
            RegisterModeEvent();
            // Every row delete raised by the tier grid itself is cancelled; DoClickRow removes the
            // selected row of the current tab and tops the grid back up to its default row count.
            Form.Grid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(DoSelectedRowDeleting);
            Form.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
            //写入日志
            CarpaClient.Common.BusinessComm.WriteLog("提成方案", "查看", "", 0);
        }

        /// <summary>
        /// Pads the tier grid with blank rows up to DefaultRowCount; e.g. with 2 saved rows and a
        /// default of 5, three rows are added, and in Read mode (default 1) nothing is added once a
        /// row exists.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            IList data = Form.Grid.SaveData();
            for (int i = data.Count; i < Form.Grid.DefaultRowCount; i++)
            {
                IHashObject dr = new HashObject();
                // Padding rows carry only lowerlimit 0, so CheckGrid and ConvertGrid treat them as
                // empty because every field they test is zero or blank.
                dr["lowerlimit"] = 0;
                data.Add(dr);
            }
            // Assigning the padded list back as the data source is what puts the added rows on
            // screen.
            Form.Grid.DataSource = data;
        }

        /// <summary>
        /// 初始化form
        /// </summary>
        private void iniForm()
        {
            // Both statuses come from the caller's page parameters; there is no fallback value
            // given, so they take whatever GetValue yields for a missing key.
            schemeStatus = this.PageParams.GetValue<CarpaServer.Common.Proxy.RoyaltySchemeStatus>("schemestatus");
            status = this.PageParams.GetValue<CarpaServer.Common.Proxy.NormaleStatus>("status");
            // Columns are built from the stored mode (0 when the parameter is absent) before the
            // mode list gets its items, so an opened scheme shows its own tier layout even when
            // the list is disabled.
            CreateColumns(this.PageParams.GetValue<int>("pickupmode", 0));

            // Each item's Value carries the mode number that CreateColumns, SaveData and CheckData
            // use, while its index depends on which items were added; for
            // ArchivesCollectionRoyaltyScheme, Value "2" sits at index 0. Any other scheme status
            // adds no items.
            switch (schemeStatus)
            {//按销售方案类型来添加下拉框内item
                case CarpaServer.Common.Proxy.RoyaltySchemeStatus.SalesRoyaltyScheme:
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售数量提成", Value = "0" });
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售金额提成", Value = "1" });
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按职员销售金额提成", Value = "2" });
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按职员销售回款提成", Value = "3" });
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售毛利提成", Value = "4" });
                    break;
                case CarpaServer.Common.Proxy.RoyaltySchemeStatus.MerchandisePurchaseRoyaltyScheme:
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售数量提成", Value = "0" });
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售金额提成", Value = "1" });
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售毛利提成", Value = "4" });
                    break;
                case CarpaServer.Common.Proxy.RoyaltySchemeStatus.ArchivesCollectionRoyaltyScheme:
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按职员销售金额提成", Value = "2" });
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按职员销售回款提成", Value = "3" });
                    Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售毛利提成", Value = "4" });
                    break;
            }
            // A new scheme gets its maker employee, dates and maker name filled in; Edit and Read
            // keep what the form already holds.
            if (status == CarpaServer.Common.Proxy.NormaleStatus.New)
            {
                //设置头工号和头姓名为登陆该单据的操作员  
                string userid = CarpaClient.UserInfo.UserID;//从全局性的UserInfo对象里获得当前用户的UserID
                if (userid != "00000")//若不是管理员，显示该用户的职员档案
                    CarpaClient.Common.ReportCommon.SetSelectorEditName(Form.Etype, userid, "e");//d+表示查部门，e+表示员工，l+表示法人
                // Begin and end dates both start as today, so the check that the begin date is not
                // after the end date passes until the user edits them.
                Form.ChangeData.Text = DateTime.Now.Date.ToShortDateString();
                Form.EndData.Text = Form.BeginDate.Text = DateTime.Now.ToShortDateString();
                // The maker name comes from the "cfullname" page parameter when one is passed and
                // non-empty, otherwise from the logged-in user's name.
                Form.Fullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("cfullname")) ? CarpaClient.UserInfo.UserName : PageParams.GetValue<string>("cfullname");
            }
            
            // In Edit the mode stays locked so the existing tier rows keep their meaning; the
            // stored mode number is used directly as the list index.
            if (status == CarpaServer.Common.Proxy.NormaleStatus.Edit)
            {
                Form.PickUpMode.IsEnabled = false;
                Form.PickUpMode.SelectedIndex = this.PageParams.GetValue<int>("pickupmode", 0);
            }
            // Read disables every header field plus Save and RowDelete, and makes all three grids
            // read-only.
            if (status == CarpaServer.Common.Proxy.NormaleStatus.Read)
            {
                Form.Etype.IsEnabled = false;
                Form.Number.IsEnabled = false;
                Form.PlannName.IsEnabled = false;
                Form.BeginDate.IsEnabled = false;
                Form.EndData.IsEnabled = false;
                Form.ChangeData.IsEnabled = false;
                Form.Fullname.IsEnabled = false;
                Form.PickUpMode.IsEnabled = false;
                Form.Comment.IsEnabled = false;
                Form.Summary.IsEnabled = false;
                Form.Save.IsEnabled = false;
                Form.RowDelete.IsEnabled = false;
                // Worked mapping: ArchivesCollectionRoyaltyScheme offers values 2, 3, 4 at indexes
                // 0, 1, 2, so stored 3 becomes index 1; MerchandisePurchaseRoyaltyScheme offers 0,
                // 1, 4 at indexes 0, 1, 2, so only stored 4 is shifted to 2 while 0 and 1 stay;
                // any other scheme uses the number unchanged.
                int num = this.PageParams.GetValue<int>("pickupmode", 0);
                //由于类型为"按商品采购方案为1"，
                //              "按职员收款方案为2"
                //              所以在为查看状态时，按照方案的类型，选择相应的项，这里需要对pickupmode进行处理
                Form.PickUpMode.SelectedIndex = (schemeStatus == CarpaServer.Common.Proxy.RoyaltySchemeStatus.ArchivesCollectionRoyaltyScheme) ? (num - 2) :
                                                    ((schemeStatus == CarpaServer.Common.Proxy.RoyaltySchemeStatus.MerchandisePurchaseRoyaltyScheme && num == 4) ? (num - 2) : num);

                // With one default row, a read-only grid shows only its data rows and at most one
                // blank row.
                Form.Grid.IsReadOnly = true;
                Form.Grid.DefaultRowCount = 1;
                Form.GridEtype.IsReadOnly = true;
                Form.GridEtype.DefaultRowCount = 1;
                Form.GridPtype.IsReadOnly = true;
                Form.GridPtype.DefaultRowCount = 1;
            }
        }

        /// <summary>
        /// 创建业绩表
        /// </summary>
        /// <param name="pickupmode">模式</param>
        private void CreateColumns(int pickupmode)
        {
            // Widths are saved by position before Clear so the rebuilt columns keep the previous
            // sizes; mode 0 builds six columns and modes 1 to 4 build four each.
            DataGridLength[] dataGridLengths = new DataGridLength[Form.Grid.Columns.Count];
            for (int i=0;i<Form.Grid.Columns.Count;i++)
            {
                dataGridLengths[i] = Form.Grid.Columns[i].Width;
            }
            Form.Grid.Columns.Clear();
            // The comment column is the last column in every mode; its Enter handler lets
            // DoCommentsEnterPress stop Enter on an empty last row.
            Column commentColumn = HHColumn.MemoColumnWithLength("备注", "comment", true, false, 250);
            TextColumn textColumn = commentColumn as TextColumn;
            textColumn.EnterPress += new EventHandler<TextColumnEnterPressEventArgs>(DoCommentsEnterPress);
            // This rate column is shared by modes 1 to 4 and has no change handler; mode 0 builds
            // its own rate column wired to DOPickUpRateChange. Rates are limited to 0 to 100 with
            // two decimals.
            XWNumberColumn pickupRate = (XWNumberColumn)HHColumn.BillCentRateColumn("提成比率(%)", "pickuprate", true, false);
            pickupRate.MaxValue = 100;
            pickupRate.DecimalPrecision = 5;
            pickupRate.DecimalScale = 2;
            pickupRate.MinValue = 0;
            // An unknown mode falls to default, adds no columns and leaves the report name and tab
            // visibility as they were.
            switch (pickupmode)
            {
                case 0://按商品销售数量提成
                    // Tab visibility follows the mode: the product tab shows for modes 0, 1 and 4
                    // and the employee tab for 2, 3 and 4, the same modes for which SaveData
                    // collects ptypeids and etypeids.
                    Form.GridEtypePlan.IsVisible = false;
                    Form.GridPtypePlan.IsVisible = true;
                    Form.PrintReport.ReportName = "商品销售数量提成方案";
                    // The quantity columns allow nine integer digits plus DitDefInfo.DitTotal
                    // decimals of precision, cap values at GetMaxValue(DitDefInfo.DitQty) and
                    // forbid negatives.
                    XWNumberColumn lpcolumn = (XWNumberColumn)HHColumn.BillQtyColumn("销售数量下限", "lowerlimit", true, false);
                    lpcolumn.NumberType = NumberType.Qty;
                    lpcolumn.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    lpcolumn.MaxValue = GetMaxValue(DitDefInfo.DitQty);
                    lpcolumn.MinValue = 0;
                    Form.Grid.Columns.Add(lpcolumn);
                    XWNumberColumn hpcolumn = (XWNumberColumn)HHColumn.BillQtyColumn("销售数量上限", "highlimit", true, false);
                    hpcolumn.NumberType = NumberType.Qty;
                    hpcolumn.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    hpcolumn.MaxValue = GetMaxValue(DitDefInfo.DitQty);
                    hpcolumn.MinValue = 0;
                    Form.Grid.Columns.Add(hpcolumn);
                    XWNumberColumn pqtyColumn = (XWNumberColumn)HHColumn.BillQtyColumn("销售数量", "saleqty", true, false);
                    pqtyColumn.NumberType = NumberType.Qty;
                    pqtyColumn.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    pqtyColumn.MaxValue = GetMaxValue(DitDefInfo.DitQty);
                    pqtyColumn.MinValue = 0;
                    // Both saleqty and pickuptotal raise DoQtyChange while the rate column raises
                    // DOPickUpRateChange, so a mode 0 tier stays either rate-based or
                    // amount-per-quantity based, never both.
                    pqtyColumn.Change += new EventHandler<ColumnChangeEventArgs>(DoQtyChange);
                    Form.Grid.Columns.Add(pqtyColumn);
                    // Money columns use DitDefInfo.DitTotal for their scale, their precision and
                    // the cap from GetMaxValue.
                    XWNumberColumn pickupmoney = (XWNumberColumn)HHColumn.BillTotalColumn("提成金额(元)", "pickuptotal", true, false);
                    pickupmoney.DecimalScale = DitDefInfo.DitTotal;
                    pickupmoney.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    pickupmoney.MaxValue = GetMaxValue(DitDefInfo.DitTotal);
                    pickupmoney.MinValue = 0;
                    pickupmoney.Change += new EventHandler<ColumnChangeEventArgs>(DoQtyChange);
                    Form.Grid.Columns.Add(pickupmoney);
                    XWNumberColumn pricknum = (XWNumberColumn)HHColumn.BillCentRateColumn("提成比率(%)", "pickuprate", true, false);
                    pricknum.MaxValue = 100;
                    pricknum.DecimalPrecision = 5;
                    pricknum.DecimalScale = 2;
                    pricknum.MinValue = 0;
                    pricknum.Change += new EventHandler<ColumnChangeEventArgs>(DOPickUpRateChange);
                    Form.Grid.Columns.Add(pricknum);
                    Form.Grid.Columns.Add(commentColumn);
                    break;
                // Modes 1 to 4 share one shape (lower limit, upper limit, rate, comment) and
                // differ only in captions, report name and which selection tab is visible.
                case 1://按商品销售金额提成
                    Form.GridEtypePlan.IsVisible = false;
                    Form.GridPtypePlan.IsVisible = true;
                    Form.PrintReport.ReportName = "商品销售金额提成方案";
                    XWNumberColumn lpcolumn2 = (XWNumberColumn)HHColumn.BillTotalColumn("销售金额下限", "lowerlimit", true, false);
                    lpcolumn2.DecimalScale = DitDefInfo.DitTotal;
                    lpcolumn2.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    lpcolumn2.MaxValue = GetMaxValue(DitDefInfo.DitTotal);
                    lpcolumn2.MinValue = 0;
                    Form.Grid.Columns.Add(lpcolumn2);
                    XWNumberColumn hpcolumn2 = (XWNumberColumn)HHColumn.BillTotalColumn("销售金额上限", "highlimit", true, false);
                    hpcolumn2.DecimalScale = DitDefInfo.DitTotal;
                    hpcolumn2.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    hpcolumn2.MaxValue = GetMaxValue(DitDefInfo.DitTotal);
                    hpcolumn2.MinValue = 0;
                    Form.Grid.Columns.Add(hpcolumn2);
                    Form.Grid.Columns.Add(pickupRate);
                    Form.Grid.Columns.Add(commentColumn);
                    break;
                case 2://按职员销售金额提成
                    Form.GridEtypePlan.IsVisible = true;
                    Form.GridPtypePlan.IsVisible = false;
                    Form.PrintReport.ReportName = "职员销售金额提成方案";
                    XWNumberColumn lpcolumn3 = (XWNumberColumn)HHColumn.BillTotalColumn("销售金额下限", "lowerlimit", true, false);
                    lpcolumn3.DecimalScale = DitDefInfo.DitTotal;
                    lpcolumn3.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    lpcolumn3.MaxValue = GetMaxValue(DitDefInfo.DitTotal);
                    lpcolumn3.MinValue = 0;
                    Form.Grid.Columns.Add(lpcolumn3);
                    XWNumberColumn hpcolumn3 = (XWNumberColumn)HHColumn.BillTotalColumn("销售金额上限", "highlimit", true, false);
                    hpcolumn3.DecimalScale = DitDefInfo.DitTotal;
                    hpcolumn3.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    hpcolumn3.MaxValue = GetMaxValue(DitDefInfo.DitTotal);
                    hpcolumn3.MinValue = 0;
                    Form.Grid.Columns.Add(hpcolumn3);
                    Form.Grid.Columns.Add(pickupRate);
                    Form.Grid.Columns.Add(commentColumn);
                    break;
                case 3://按职员销售回款提成
                    Form.GridEtypePlan.IsVisible = true;
                    Form.GridPtypePlan.IsVisible = false;
                    Form.PrintReport.ReportName = "职员销售回款提成方案";
                    XWNumberColumn lpcolumn4 = (XWNumberColumn)HHColumn.BillTotalColumn("销售回款下限", "lowerlimit", true, false);
                    lpcolumn4.DecimalScale = DitDefInfo.DitTotal;
                    lpcolumn4.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    lpcolumn4.MaxValue = GetMaxValue(DitDefInfo.DitTotal);
                    lpcolumn4.MinValue = 0;
                    Form.Grid.Columns.Add(lpcolumn4);
                    XWNumberColumn hpcolumn4 = (XWNumberColumn)HHColumn.BillTotalColumn("销售回款上限", "highlimit", true, false);
                    hpcolumn4.DecimalScale = DitDefInfo.DitTotal;
                    hpcolumn4.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    hpcolumn4.MaxValue = GetMaxValue(DitDefInfo.DitTotal);
                    hpcolumn4.MinValue = 0;
                    Form.Grid.Columns.Add(hpcolumn4);
                    Form.Grid.Columns.Add(pickupRate);
                    Form.Grid.Columns.Add(commentColumn);
                    break;
                case 4://按商品销售毛利提成
                    // Mode 4 shows both selection tabs, and SaveData collects both the product and
                    // the employee id lists for it.
                    Form.GridEtypePlan.IsVisible = true;
                    Form.GridPtypePlan.IsVisible = true;
                    Form.PrintReport.ReportName = "销售毛利提成方案";
                    XWNumberColumn lpcolumn5 = (XWNumberColumn)HHColumn.BillTotalColumn("销售毛利下限", "lowerlimit", true, false);
                    lpcolumn5.DecimalScale = DitDefInfo.DitTotal;
                    lpcolumn5.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    lpcolumn5.MaxValue = GetMaxValue(DitDefInfo.DitTotal);
                    lpcolumn5.MinValue = 0;
                    Form.Grid.Columns.Add(lpcolumn5);
                    XWNumberColumn hpcolumn5 = (XWNumberColumn)HHColumn.BillTotalColumn("销售毛利上限", "highlimit", true, false);
                    hpcolumn5.DecimalScale = DitDefInfo.DitTotal;
                    hpcolumn5.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                    hpcolumn5.MaxValue = GetMaxValue(DitDefInfo.DitTotal);
                    hpcolumn5.MinValue = 0;
                    Form.Grid.Columns.Add(hpcolumn5);
                    Form.Grid.Columns.Add(pickupRate);
                    Form.Grid.Columns.Add(commentColumn);
                    break;
                default:
                    break;
            }
            // Example: leaving mode 0 (six columns) for mode 1 (four) restores the first four
            // saved widths and returns at i = 4; going from four columns to six leaves columns
            // five and six at their default width.
            for (int i = 0; i < dataGridLengths.Length; i++)
            { //将新的Column的宽度设置为原本的宽度
                if (Form.Grid.Columns.Count <= i)
                {
                    return;
                }
                Form.Grid.Columns[i].Width = dataGridLengths[i];
            }
        }
        /// <summary>
        ///  输入小数计算出保留小数点后result个9最大的值
        /// </summary>
        /// <param name="ditDef">保留小数位数</param>
        /// <returns>最大的值</returns>
        private decimal GetMaxValue(int ditDef)
        {
            // Builds nine integer nines plus ditDef decimal nines, e.g. ditDef 2 gives "999999999"
            // + "." + "99", i.e. 999999999.99; the integer part is always nine digits.
            string intstr = "999999999";
            string dit = "";
            for (int i = 0; i < ditDef; i++)
            {
                dit += "9";
            }
            return Convert.ToDecimal(intstr + "." + dit);
        }

        internal void DoCommentsEnterPress(object sender, TextColumnEnterPressEventArgs e)
        {
            // Only an Enter on the last row is examined; on any other row the press goes ahead
            // unchanged.
            if (Form.Grid.SelectedRowIndex < Form.Grid.RowCount - 1)
            { //判断当前光标行是不是最后一行，不是则返回
                return;
            }
            IHashObject data = Form.Grid.SelectedRowData;
            // Limits are read as strings so an unset cell is told apart from a cell holding 0; a
            // missing selected row counts as both limits empty.
            string lowerlimit = data == null ? string.Empty : data.GetValue<string>("lowerlimit", string.Empty);//获得当前行的下限值
            string highlimit = data == null ? string.Empty : data.GetValue<string>("highlimit", string.Empty);//获得当前行的上限值
            // Enter is cancelled only when the cell in edit is the comment column and the last row
            // has neither limit set; an empty last row with a limit entered is not blocked.
            if (columnsName == "comment" && string.IsNullOrEmpty(lowerlimit) && string.IsNullOrEmpty(highlimit))
            {//如果当前行上下限都为空且当前列为备注列，取消回车
                e.Cancel = true;
            }
        }
        internal void DoSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //表格默认行数表格取消开单删除行的操作
            e.Cancel = true;
        }
        /// <summary>
        /// 计提方式为按销售数量时,提成金额与提成比率只能有一个被录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DOPickUpRateChange(object sender, ColumnChangeEventArgs e)
        {
            // Runs when the mode 0 rate cell changes; a row without data is ignored.
            IHashObject data = (IHashObject)e.RowData;
            if (data == null)
                return;
            // Mode is read from the list's Value, not its index. Example: saleqty 10 is set and
            // the user types rate 5, so the rate is reset to 0, the row is written back and an
            // alert is shown.
            if (Convert.ToInt32(Form.PickUpMode.Value) == 0)
            {
                if (data.GetValue<decimal>("saleqty", 0) != 0 || data.GetValue<decimal>("pickuptotal", 0) != 0)//若销售数量和提成金额有值
                {
                    if (data.GetValue<decimal>("pickuprate", 0) != 0)//如果提成比率有值
                    {
                        data["pickuprate"] = 0;//清空提成比率
                        // ModifyRowData writes the changed row back at the same index so the
                        // cleared rate appears in the grid.
                        Form.Grid.ModifyRowData(e.RowIndex, data, true);
                        UIUtils.CheckAlert(true, "销售数量和提成金额同时为空时，才能录入提成比率。");
                    }
                }
            }
        }
        /// <summary>
        /// 销售数量和提成金额任意一个录入，需要将提成比率清为空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // The reverse of DOPickUpRateChange: with rate 5 already set, typing saleqty 10 resets
            // both saleqty and pickuptotal to 0 and alerts. It is attached only to the mode 0
            // columns, so it makes no mode check of its own.
            IHashObject data = (IHashObject)e.RowData;
            if (data == null)
                return;
            if (data.GetValue<decimal>("pickuprate", 0) != 0)//如果提成比率有值
            {
                if (data.GetValue<decimal>("saleqty", 0) != 0 || data.GetValue<decimal>("pickuptotal", 0) != 0)//若销售数量和提成金额有值
                {
                    data["saleqty"] = 0;//清空销售数量
                    data["pickuptotal"] = 0;//清空提成金额
                    Form.Grid.ModifyRowData(e.RowIndex, data, true);
                    UIUtils.CheckAlert(true, "提成比率为空时，才能录入销售数量和提成金额。");
                }
            }
        }

        internal void DoPickUpModeChange(object sender, EventArgs e)
        {
            // Both selection grids are emptied because the new mode decides which of them SaveData
            // reads; the tier grid only has its columns rebuilt.
            Form.GridPtype.Clear();
            Form.GridEtype.Clear();
            CreateColumns(Convert.ToInt32(Form.PickUpMode.Value));
            // When another tab is open, the view returns to the first tab and focuses the tier
            // grid.
            if (Form.Pages.SelectedTabIndex != 0)
            {
                Form.Pages.SelectedTabIndex = 0;
                Form.Grid.Focus();
            }
        }

        /// <summary>
        /// The grid is chosen from the open tab's name; an unknown tab name does nothing. Example:
        /// default 5, five rows, row 2 selected; after the delete four rows remain, a row is
        /// inserted at index 4, and the cursor goes back to row 2.
        /// </summary>
        internal void DoClickRow(object sender, EventArgs e)
        {
            GraspGrid grid;
            switch (Form.Pages.SelectedTab.Name)
            {
                case "GridPlan":
                    grid = Form.Grid;
                    break;
                case "GridEtypePlan":
                    grid = Form.GridEtype;
                    break;
                case "GridPtypePlan":
                    grid = Form.GridPtype;
                    break;
                default:
                    grid = null;
                    break;
            }
            if (grid == null)
            {
                return;
            }
            int defaultrow = grid.DefaultRowCount;
            int select = grid.SelectedRowIndex;
            grid.DeleteSelectedRow();
            if (grid.RowCount < defaultrow)
            {
                grid.GridInsertRowAt(defaultrow - 1);
                grid.SelectedRowIndex = select; //设置光标行
            }
        }

        internal void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The window's own close is always cancelled; closing happens through Form.Close(true)
            // once the user has decided.
            e.Cancel = true;
            if (isChange == false)
            {
                Form.Close(true);
                return;
            }
            string message = "请选择对本方案的处理，按《ESC》键放弃本次处理！";
            string[] buttons = new string[] { "保存单据(S)", "废弃退出(C)" };
            // Button index 0 saves, 1 closes without saving, and any other result, such as leaving
            // with Esc, keeps the form open with focus on the number field. Saving closes the form
            // only when it succeeds and does not continue with a new entry.
            GraspMessageBox.Ask(message, "单据提示", buttons, MsgBoxTypeEnum.MRB, 0, true, delegate(int result)
            {
                if (result == 0)
                {
                    SaveData();
                    
                }
                else if (result == 1)
                {
                    Form.Close(true);
                }
                else
                {
                    Form.Number.Focus(true);
                }
            });
        }
        /// <summary>
        /// 统一保存单据
        /// </summary>
        private void SaveData()
        {
            // Tier rows go through two filters: a row holding exactly two keys, one of them
            // comment, is dropped here, then ConvertGrid keeps only rows with a non-zero number or
            // a non-empty comment.
            IList l = Form.Grid.SaveData();
            // 过滤明细表无效数据行,包括空行和只有序号的行
            for (int i = l.Count - 1; i >= 0; i--)
            {
                IHashObject row = (IHashObject)l[i];
                if (row.Count == 2 && row.ContainsKey("comment"))
                {
                    l.RemoveAt(i);
                }
            }
            IList gridDataList = ConvertGrid(l);
            IHashObject data = Form.SaveData();
            string ptyperowno = string.Empty;
            string etyperowno = string.Empty;
            // Mode 0, 1 and 4 schemes save product ids and mode 2, 3 and 4 schemes save employee
            // ids; the list the mode does not use is saved as an empty string.
            int mode = Convert.ToInt32(Form.PickUpMode.Value);
            if (mode == 0 || mode == 1 || mode == 4)
                ptyperowno = GetTypeid(Form.GridPtype.SaveData(), "p");
            if (mode == 2 || mode == 3 || mode == 4)
                etyperowno = GetTypeid(Form.GridEtype.SaveData(), "e");
            // changedate is always set to today's date here, whatever the form's date field holds.
            data["changedate"] = DateTime.Now.ToShortDateString();
            data["pickupmode"] = Form.PickUpMode.Value;
            data["ptypeids"] = ptyperowno;
            data["etypeids"] = etyperowno;
            // When validation fails nothing is sent to the service, and the form stays open.
            if (CheckData(gridDataList, data) == false)//数据验证
            {
                return;
            }
            CarpaClient.Common.BusinessComm.WriteLog("提成方案", "保存单据", "", 0);
            //判断自动摘要 
            if (CarpaClient.SysCon.AutoSummary && string.IsNullOrEmpty(data.GetValue<string>("summary")))
            {
                data["summary"] = GetSummary(gridDataList, data);
            }
            // SaveHead answers through a callback: a negative value is an error code, anything
            // else is the code of the saved head.
            this.Service.SaveHead(data, delegate(int rowno)
            {
                if (rowno < 0)//跳出保存该单据的执行
                {
                    switch (rowno)
                    {
                        case -4:
                            UIUtils.CheckAlert(true, "提成方案名称已经存在，请修改！");
                            break;
                        case -5:
                            UIUtils.CheckAlert(true, "提成方案编号已经存在，请修改！");
                            break;
                        case -6:
                            UIUtils.CheckAlert(true, "保存失败，制定人信息已经被删除或分类！");
                            break;
                        case -7:
                            UIUtils.CheckAlert(true, "有效日期在基本信息选择范围内有重复值,请修改！");
                            break;
                        case -8://提成方案的商品分类与基本信息中选择的商品分类不一致
                            UIUtils.CheckAlert(true, "提成方案的类型与基本信息中选择的类型不一致,请修改！");
                            break;
                        default:
                            // Codes other than -4 to -8, and any other negative value, show a
                            // generic failure; every error path then focuses the number field and
                            // saves no tier rows.
                            UIUtils.CheckError(true, "保存失败，请梢后重试！");
                            break;
                    }
                    Form.Number.Focus(true);
                    return;
                }
                // BeforeSave is called with the new code before any tier row is saved; each row is
                // then stamped with that code and saved one at a time in grid order.
                int vchcode = Convert.ToInt32(rowno);
                this.Service.BeforeSave(vchcode);
                foreach (IHashObject row in gridDataList)
                {   //改变明细表的主表编码，该编码与本表的vchcode一致
                    row["vchcode"] = vchcode;
                    //保存明细表
                    this.Service.Save(row);
                }
                // A new scheme with SysCon.SameBillContinue on resets for the next entry: grids
                // and fields are cleared, the number is advanced from the saved one through
                // IncUserCode, the mode list is re-enabled on the saved mode, and isChange is
                // cleared so closing the fresh form does not prompt.
                if (status == CarpaServer.Common.Proxy.NormaleStatus.New && CarpaClient.SysCon.SameBillContinue)
                {
                    Form.Grid.Clear();
                    Form.GridEtype.Clear();
                    Form.GridPtype.Clear();
                    if (Form.Pages.SelectedTabIndex != 0)
                    {
                        Form.Pages.SelectedTabIndex = 0;
                    }
                    Form.PlannName.Text = string.Empty;
                    Form.ChangeData.Text = Form.EndData.Text = Form.BeginDate.Text = DateTime.Now.ToShortDateString();
                    Form.Etype.Text = string.Empty;
                    Form.Etype.Value = null;
                    Form.Fullname.Text = CarpaClient.UserInfo.UserName;
                    Form.Comment.Text = string.Empty;
                    Form.Summary.Text = string.Empty;
                    Form.Number.Text = GetBasicInformation.IncUserCode(data.GetValue<string>("number", ""), true, false);
                    Form.PickUpMode.SelectedIndex = data.GetValue<int>("pickupmode", 0);
                    Form.PickUpMode.IsEnabled = true;
                    isChange = false;
                    Form.Number.Focus(true);
                }
                else
                {
                    Form.Close(true);//关闭保存成功的窗体
                }
            });
        }
        /// <summary>
        /// 得到单据明细表表格中的编码
        /// </summary>
        /// <param name="list">明细类型数据源</param>
        /// <param name="type">表明为那种类型的编码</param>
        /// <returns>编码</returns>
        private string GetTypeid(IList list, string type)
        {
            // Joins the non-empty ids under the key type + "typeid" with commas, e.g. type "p" and
            // rows "A", "", "B" give "A,B"; with no ids the result is an empty string.
            string value = string.Empty;
            string key = type + "typeid";
            foreach (IHashObject row in list)
            {
                string typeid = row.GetValue<string>(key, string.Empty);
                if (!string.IsNullOrEmpty(typeid))
                {
                    value = value + typeid + ",";
                }
            }
            if (!string.IsNullOrEmpty(value))
            {
                // Drops the comma added after the last id.
                return value.Substring(0, value.Length - 1);
            }
            return value;
        }

        /// <summary>
        /// 组织摘要
        /// </summary>
        /// <param name="list">提成明细表数据</param>
        /// <param name="data">提成主表数据</param>
        /// <returns>摘要</returns>
        private string GetSummary(IList list, IHashObject data)
        {
            // Builds the summary from the first tier row only: if that row has neither limit it
            // stops with an empty string, otherwise it formats that row's sentence by mode and
            // returns at once.
            string summary = string.Empty;
            foreach (IHashObject row in list)
            {
                if (string.IsNullOrEmpty(row.GetValue<string>("lowerlimit", "")) && string.IsNullOrEmpty(row.GetValue<string>("highlimit", "")))
                    break;
                switch (data.GetValue<int>("pickupmode"))
                {
                    case 0://按商品销售数量提成
                        // Mode 0 uses the rate sentence when saleqty is 0 and the per-quantity
                        // amount sentence otherwise, matching the rule that a tier has either a
                        // rate or a quantity with an amount.
                        if (row.GetValue<decimal>("saleqty", 0) == 0)
                        {
                            summary = string.Format("销售数量从{0}到{1}时则提成比率{2}%", row.GetValue<decimal>("lowerlimit", 0).ToString("g0"), row.GetValue<decimal>("highlimit",0).ToString("g0"), row.GetValue<decimal>("pickuprate",0).ToString("g0"));
                        }
                        else
                        {
                            summary = string.Format("销售数量从{0}到{1}时，每销售{2}个数量，则提成{3}元。", row.GetValue<decimal>("lowerlimit", 0).ToString("g0"), row.GetValue<decimal>("highlimit",0).ToString("g0"), row.GetValue<decimal>("saleqty", 0).ToString("g0"), row.GetValue<decimal>("pickuptotal",0).ToString("g0"));
                        }
                        break;
                    // Modes 1 and 2 share the sales amount sentence; mode 3 speaks of payments
                    // collected and mode 4 of gross profit, each with the row's lower limit, upper
                    // limit and rate.
                    case 1://按商品销售金额提成
                    case 2://按职员销售金额提成
                        summary = string.Format("销售金额从{0}到{1}时则提成比率{2}%", row.GetValue<decimal>("lowerlimit", 0).ToString("g0"), row.GetValue<decimal>("highlimit", 0).ToString("g0"), row.GetValue<decimal>("pickuprate", 0).ToString("g0"));
                        break;
                    case 3://按职员销售回款提成
                        summary = string.Format("销售回款从{0}到{1}时则提成比率{2}%", row.GetValue<decimal>("lowerlimit", 0).ToString("g0"), row.GetValue<decimal>("highlimit", 0).ToString("g0"), row.GetValue<decimal>("pickuprate", 0).ToString("g0"));
                        break;
                    case 4://按商品销售毛利提成
                        summary = string.Format("销售毛利从{0}到{1}时则提成比率{2}%", row.GetValue<decimal>("lowerlimit", 0).ToString("g0"), row.GetValue<decimal>("highlimit", 0).ToString("g0"), row.GetValue<decimal>("pickuprate", 0).ToString("g0"));
                        break;
                }
                return summary;
            }
            return summary;
        }

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="list">需要验证的数据源</param>
        /// <param name="data">主表数据源 </param>
        /// <returns>bool</returns>
        private bool CheckData(IList list, IHashObject data)
        {
            #region 数据验证
            // Header checks come first: begin date not after end date and a non-empty number; each
            // CheckError call is given its condition and message.
            UIUtils.CheckError(Form.BeginDate.Date > Form.EndData.Date, "开始日期不能大于结束日期！");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Number.Text), "提成方案编号不能为空，请修改！");
            // An empty name shows a message whose callback puts focus back on the name field, and
            // validation stops with false.
            if (string.IsNullOrEmpty(Form.PlannName.Text))
            {
                MessageBox.Show("提成方案名称不能为空，请修改！", () => { Form.PlannName.Focus(true); });
                return false;
            }
            // The tier grid takes focus so that moving SelectedRowIndex below places the cursor on
            // the row being checked.
            Form.Grid.Focus();
            UIUtils.CheckError(list == null || list.Count == 0, "请输入提成数据！");
            #region 提成数据逐行验证
            string selectrows = string.Empty;//选中的行数
            string downs = string.Empty;//下限值
            string ups = string.Empty;//上限值
            foreach (IHashObject row in list)
            {
                // Rows carry a zero-based "__rowIndex"; one is added for display. Two rows with
                // limits 0 to 100 and 100 to 200 build lineNo ",1,2", down ",0,100" and up
                // ",100,200", each with a leading comma.
                decimal index = row.GetValue<decimal>("__rowIndex") + 1;
                selectrows = selectrows + ',' + index;
                Form.Grid.SelectedRowIndex = row.GetValue<int>("__rowIndex");
                downs = downs + ',' + row.GetValue<decimal>("lowerlimit");
                ups = ups + ',' + row.GetValue<decimal>("highlimit");
                // Each row needs both limits and a lower limit strictly below the upper, e.g. 100
                // and 100 fails.
                UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("lowerlimit", "0")) || string.IsNullOrEmpty(row.GetValue<string>("highlimit")), "请输入提成上下限值！");
                UIUtils.CheckError(row.GetValue<decimal>("lowerlimit") >= row.GetValue<decimal>("highlimit"), "下限值必须小于上限值！");
                if (Convert.ToInt32(Form.PickUpMode.Value) == 0)
                {
                    // In mode 0 a tier without a rate must have a non-zero saleqty and a non-zero
                    // pickuptotal.
                    if (row.GetValue<decimal>("pickuprate", 0) == 0)
                    {
                        UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("saleqty")) || row.GetValue<decimal>("saleqty") == 0 || row.GetValue<decimal>("pickuptotal")==0 || string.IsNullOrEmpty(row.GetValue<string>("pickuptotal")), "当提成比率为空时,销售数量与提成金额不能为空或零！");
                    }
                }
                else
                {
                    // Modes 1 to 4 need a non-zero rate on every tier.
                    UIUtils.CheckError(row.GetValue<decimal>("pickuprate") == 0 || string.IsNullOrEmpty(row.GetValue<string>("pickuprate")), "提成比率不能为空或零！");
                }
                // The quantity step cannot exceed the tier span, e.g. limits 0 and 10 with saleqty
                // 12 fails; rows without saleqty read it as 0 and pass.
                UIUtils.CheckError(row.GetValue<decimal>("highlimit", 0) - row.GetValue<decimal>("lowerlimit", 0) < row.GetValue<decimal>("saleqty", 0), "销售数量不能大于上下限差值!");

            }
            #endregion
            #region 提成数据整体数据验证
            // The joined strings go to CheckSave, which answers -1 for a row whose lower limit
            // exceeds its upper and -2 for gaps or overlaps between tiers, with linecode naming
            // the row.
            IHashObject value = new HashObject();
            value["lineNo"] = selectrows;
            value["down"] = downs;
            value["up"] = ups;
            value["netline"] = 0;
            IHashObject returndata = this.Service.CheckSave(value);//判断该数据的上下限值是否合理
            UIUtils.CheckError(returndata.GetValue<int>("returnvalue", 0) == -1, string.Format("该提成方案中的第{0}行下限值大于上限值。", Convert.ToInt32(returndata.GetValue<decimal>("linecode", 0))));
            UIUtils.CheckError(returndata.GetValue<int>("returnvalue", 0) == -2, string.Format("该提成方案中的第{0}行上下限起始信息中有数据断层或数据交叉，请重新录入。", Convert.ToInt32(returndata.GetValue<decimal>("linecode", 0))));
            #endregion
            #region
            // Each product id is checked through the service in order: classified, deleted,
            // stopped; the first hit focuses the tier grid, reports the product row number and
            // returns false.
            IList ptypelist = Form.GridPtype.SaveData();
            foreach (IHashObject row in ptypelist)
            {
                if (row != null)
                {
                    int linenum = row.GetValue<int>("__rowIndex") + 1;
                    if (!string.IsNullOrEmpty(row.GetValue<string>("ptypeid", string.Empty)))
                    {
                        if (this.Service.Ischeckcalss("P", row.GetValue<string>("ptypeid", string.Empty)))
                        {
                            Form.Grid.Focus();
                            UIUtils.CheckError(true, string.Format("第{0}行的商品已经被分类，不能保存！", linenum));
                            return false;

                        }
                        else if (this.Service.Ischeckdel("P", row.GetValue<string>("ptypeid", string.Empty)))
                        {
                            Form.Grid.Focus();
                            UIUtils.CheckError(true, string.Format("第{0}行的商品已经被删除，不能保存！", linenum));
                            return false;

                        }
                        else if (this.Service.Ischeckisstop("P", row.GetValue<string>("ptypeid", string.Empty)))
                        {
                            Form.Grid.Focus();
                            UIUtils.CheckError(true, string.Format("第{0}行的商品已经被停用，不能保存！", linenum));
                            return false;
                        }
                    }
                }
            }
            // Employee ids get the same three checks with type "E".
            IList etypelist = Form.GridEtype.SaveData();
            foreach (IHashObject row in etypelist)
            {
                if (row != null)
                {
                    int linenum = row.GetValue<int>("__rowIndex") + 1;
                    if (!string.IsNullOrEmpty(row.GetValue<string>("etypeid", string.Empty)))
                    {
                        if (this.Service.Ischeckcalss("E", row.GetValue<string>("etypeid", string.Empty)))
                        {
                            Form.Grid.Focus();
                            UIUtils.CheckError(true, string.Format("第{0}行的职员已经被分类，不能保存！", linenum));
                            return false;

                        }
                        else if (this.Service.Ischeckdel("E", row.GetValue<string>("etypeid", string.Empty)))
                        {
                            Form.Grid.Focus();
                            UIUtils.CheckError(true, string.Format("第{0}行的职员已经被删除，不能保存！", linenum));
                            return false;
                        }
                        else if (this.Service.Ischeckisstop("E", row.GetValue<string>("etypeid", string.Empty)))
                        {
                            Form.Grid.Focus();
                            UIUtils.CheckError(true, string.Format("第{0}行的职员已经被停用，不能保存！", linenum));
                            return false;
                        }
                    }
                }
            }
            #endregion
            #endregion
            return true;
        }

        /// <summary>
        /// Marks the scheme as edited so FormClosing asks before closing; the other field handlers
        /// below do only the same.
        /// </summary>
        internal void DoNumberChange(object sender, EventArgs e)
        {
            isChange = true;
        }

        internal void DoPlannNameChange(object sender, EventArgs e)
        {
            isChange = true;
        }

        internal void DoBeginDateChange(object sender, EventArgs e)
        {
            isChange = true;
        }

        internal void DoEndDateChange(object sender, EventArgs e)
        {
            isChange = true;
        }

        internal void DoEtypeChange(object sender, EventArgs e)
        {
            isChange = true;
        }

        internal void DoCommentChange(object sender, EventArgs e)
        {
            isChange = true;
        }

        internal void DoSummaryChange(object sender, EventArgs e)
        {
            isChange = true;
        }

        /// <summary>
        /// The mode list is enabled only while CheckGrid finds no value entered in the tier grid,
        /// so the mode cannot switch once a tier holds data.
        /// </summary>
        internal void DoGridChange(object sender, EventArgs e)
        {
            IList list = Form.Grid.SaveData();
            Form.PickUpMode.IsEnabled = CheckGrid(list);
            isChange = true;
        }
        /// <summary>
        /// 判断单据明细表表格是否全为空
        /// </summary>
        /// <param name="list">表格数据源</param>
        /// <returns>全为空返回true否则返回false</returns>
        private bool CheckGrid(IList list)
        {
            // Returns true when every row has zero limits, quantity, amount and rate and an empty
            // comment; a null list also counts as empty. The first row with any value returns
            // false at once.
            bool ischange = true;
            if (list == null) return ischange;//如果数据为空，返回默认
            foreach (IHashObject row in list)
            {
                if (row.GetValue<decimal>("lowerlimit", 0) != 0)
                {
                    ischange = false;
                }
                if (row.GetValue<decimal>("highlimit", 0) != 0)
                {
                    ischange = false;
                }
                if (row.GetValue<decimal>("saleqty", 0) != 0)
                {
                    ischange = false;
                }
                if (row.GetValue<decimal>("pickuptotal", 0) != 0)
                {
                    ischange = false;
                }
                if (row.GetValue<decimal>("pickuprate", 0) != 0)
                {
                    ischange = false;
                }
                if (!string.IsNullOrEmpty(row.GetValue<string>("comment", "")))
                {
                    ischange = false;
                }
                if (!ischange)
                {
                    return ischange;
                }
            }
            return ischange;
        }

        /// <summary>
        /// 将数据全为空的行置为空行
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private IList ConvertGrid(IList list)
        {
            // Example: rows (0, 100, rate 5), (all zero, empty comment) and (only comment "x")
            // keep the first and third; the returned list is a new HashObjectList holding the same
            // row objects.
            IList returnList = new HashObjectList();
            foreach (IHashObject row in list)
            {
                if (row.GetValue<decimal>("lowerlimit", 0) != 0 || row.GetValue<decimal>("highlimit", 0) != 0 || row.GetValue<decimal>("saleqty", 0) != 0 || row.GetValue<decimal>("pickuptotal", 0) != 0 || !string.IsNullOrEmpty(row.GetValue<string>("comment", "")) || row.GetValue<decimal>("pickuprate", 0) != 0)
                {
                    returnList.Add(row);
                }
            }
            return returnList;
        }



        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens the help topic for this page.
            HelpOcx help = new HelpOcx();
            help.UseHelpChm("提成方案管理");
        }

        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Recorded so DoCommentsEnterPress knows which column was being edited when Enter was
            // pressed.
            string name = e.Column.DataField;
            columnsName = name;
        }

        internal void DoSave(object sender, EventArgs e)
        {
            SaveData();
        }
        /// <summary>
        /// 对表格进行查找模式的初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            // Both selector modes start with the same seven units; ChangeSelectMult and
            // UpdateTcMode later add and remove units as rows are selected and selectors open.
            ptypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pbarcode);
            ptypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Psell);
            ptypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pmeasure);
            ptypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pproducer);
            ptypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Psort);
            ptypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pcolor);
            ptypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Psize);

            etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pbarcode);
            etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Psell);
            etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pmeasure);
            etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pproducer);
            etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Psort);
            etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pcolor);
            etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Psize);
            // The hidden key column holds etypeid, the value GetTypeid joins into etypeids and
            // CheckData sends to the service; the code and name columns next to it are what the
            // user picks with.
            XWBaseInfoColumn etypecolumn = new XWBaseInfoColumn()
            {
                TypeName = "etype",
                DataField = "etypeid",
                DisplayFields = "",
                DisableFields = "eusercode,efullname",
                IsReadOnly = true,
                OnlyExpandVisible = true
            };
            Form.GridEtype.Columns.Add(etypecolumn);
            GraspXWSelectorColumn eusercodecolumn = new GraspXWSelectorColumn
            {
                TypeName = "etype",
                Caption = "职员编号",
                DataField = "eusercode"
            };
            // Both employee selector columns send a pick from the selector window to
            // ETcSelectorSelected and an Enter in the editor to ETcSearch.
            eusercodecolumn.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(ETcSelectorSelected);
            ((GraspSelector)eusercodecolumn.Selector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(ETcSearch);
            Form.GridEtype.Columns.Add(eusercodecolumn);
            GraspXWSelectorColumn efullnamecolumn = new GraspXWSelectorColumn
            {
                TypeName = "etype",
                Caption = "职员名称",
                DataField = "efullname"
            };
            efullnamecolumn.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(ETcSelectorSelected);
            ((GraspSelector)efullnamecolumn.Selector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(ETcSearch);
            Form.GridEtype.Columns.Add(efullnamecolumn);

            // The product grid is built the same way, with ptypeid as the hidden key and pusercode
            // and pfullname as selector columns.
            XWBaseInfoColumn ptypecolumn = new XWBaseInfoColumn()
            {
                TypeName = "ptype",
                DataField = "ptypeid",
                DisplayFields = "",
                DisableFields = "pusercode,pfullname",
                IsReadOnly = true,
                OnlyExpandVisible = true
            };
            Form.GridPtype.Columns.Add(ptypecolumn);
            GraspXWSelectorColumn pusercodecolumn = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                Caption = "商品编号",
                DataField = "pusercode"
            };
            pusercodecolumn.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(PTcSelectorSelected);
            ((GraspSelector)pusercodecolumn.Selector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(PTcSearch);
            Form.GridPtype.Columns.Add(pusercodecolumn);
            GraspXWSelectorColumn pfullnamecolumn = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                Caption = "商品名称",
                DataField = "pfullname"
            };
            pfullnamecolumn.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(PTcSelectorSelected);
            ((GraspSelector)pfullnamecolumn.Selector).AfterEnterPress = new GraspSelector.AfterSelectorEnterPress(PTcSearch);
            // After all four selector columns are added, each is found by data field and given its
            // grid's mode field, so unit changes on ptypeMode or etypeMode reach both columns of
            // that grid.
            Form.GridPtype.Columns.Add(pfullnamecolumn);

            ((Form.GridEtype.FindColumn("eusercode")) as GraspXWSelectorColumn).Mode = etypeMode;
            ((Form.GridEtype.FindColumn("efullname")) as GraspXWSelectorColumn).Mode = etypeMode;
            ((Form.GridPtype.FindColumn("pusercode")) as GraspXWSelectorColumn).Mode = ptypeMode;
            ((Form.GridPtype.FindColumn("pfullname")) as GraspXWSelectorColumn).Mode = ptypeMode;
        }
        /// <summary>
        /// 商品选择前清空商品选择器数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGridPtypeSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Before the product selection changes, a row missing either its code or its name is
            // emptied in place.
            DataGrid control = sender as DataGrid;
            IHashObject data = control.SelectedRowData;
            if (data == null || data.Count == 0) { return; }
            string pusercode = data.GetValue<string>("pusercode");
            string pfullname = data.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
            {
                data.Clear();
                control.ModifySelectedRowData(data);
            }
        }

        /// <summary>
        /// 商品选择器Form查找后传值回来
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="data"></param>
        private void PTcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // A single Enter result is wrapped in a list so the same AfterPTypeSelector path
            // serves both Enter and the selector window; the list first goes through
            // SalesCommon.GetOnlyChiled.
            IHashObjectList theResult = new HashObjectList();
            theResult.Add(data);
            theResult = CarpaClient.Common.SalesCommon.GetOnlyChiled(theResult);
            AfterPTypeSelector(theResult);
            isChange = true;
        }


        /// <summary>
        /// 职员选择器Form回车后传值回来
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="data"></param>
        public void ETcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // Employee counterpart of PTcSearch, ending in AfterETypeSelector.
            IHashObjectList theResult = new HashObjectList();
            theResult.Add(data);
            theResult = CarpaClient.Common.SalesCommon.GetOnlyChiled(theResult);
            AfterETypeSelector(theResult);
            isChange = true;
        }
        /// <summary>
        /// eusercode和efullname的临时选择器被点击需要清空选择器数据的函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ETcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The picked rows come from the selector window's action, which must be a
            // TcBasePageAction, via its ReturnRowDataList.
            IHashObjectList theResult = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            theResult = CarpaClient.Common.SalesCommon.GetOnlyChiled(theResult);
            AfterETypeSelector(theResult);
            isChange = true;
        }
        /// <summary>
        /// pusercode和pfullname的临时选择器被点击需要清空选择器数据的函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PTcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Product counterpart of ETcSelectorSelected.
            IHashObjectList theResult = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            theResult = CarpaClient.Common.SalesCommon.GetOnlyChiled(theResult);
            AfterPTypeSelector(theResult);
            isChange = true;
        }
        /// <summary>
        /// 选择器回车和查找Form回车后调用的函数
        /// </summary>
        /// <param name="data"></param>
        internal void AfterETypeSelector(IList data)
        {
            // The current grid rows are read before the empty check so duplicates can be compared
            // against them.
            IList gridData = Form.GridEtype.SaveData();
            if (data == null || data.Count == 0) { return; }
            IHashObject theData;
            // Multi mode example: the grid holds E1 and E1, E2, E3 are picked, where E3 has sonnum
            // 2; E1 is skipped as a duplicate, E3 because sonnum is not 0, and only E2 is written
            // from the selected row down.
            if (emultFlag)
            {
                HashObjectList theResult = new HashObjectList();
                foreach (IHashObject ho in data)
                {
                    bool theBool = true;
                    foreach (IHashObject ih in gridData)
                    {
                        if (ho.GetValue<string>("etypeid", string.Empty) == ih.GetValue<string>("etypeid", string.Empty))
                        {
                            theBool = false;
                            break;
                        }
                    }
                    if (theBool && ho.GetValue<int>("sonnum") == 0)
                    {
                        IHashObject theRow = ToEtypeNewRow(ho);
                        theResult.Add(theRow);
                    }
                }
                AddGridData(theResult, Form.GridEtype);
            }
            else
            {
                // Single mode uses only the first record: if its id is already in the grid nothing
                // changes, otherwise it replaces the selected row; sonnum is not checked here.
                foreach (IHashObject ih in gridData)
                {
                    if (((HashObject)data[0]).GetValue<string>("etypeid", string.Empty) == ih.GetValue<string>("etypeid", string.Empty))
                    {
                        return;
                    }
                }
                theData = ToEtypeNewRow((HashObject)data[0]);
                Form.GridEtype.ModifySelectedRowData(theData);
            }
        }
        /// <summary>
        /// 选择器回车和查找Form回车后调用的函数
        /// </summary>
        /// <param name="data"></param>
        internal void AfterPTypeSelector(IList data)
        {
            // Product counterpart of AfterETypeSelector, keyed on ptypeid and driven by pmultFlag.
            IList gridData = Form.GridPtype.SaveData();
            if (data == null || data.Count == 0) { return; }
            IHashObject theData;
            if (pmultFlag)
            {
                HashObjectList theResult = new HashObjectList();
                foreach (IHashObject ho in data)
                {
                    bool theBool = true;
                    foreach (IHashObject ih in gridData)
                    {
                        if (ho.GetValue<string>("ptypeid", string.Empty) == ih.GetValue<string>("ptypeid", string.Empty))
                        {
                            theBool = false;
                            break;
                        }
                    }
                    if (theBool && ho.GetValue<int>("sonnum") == 0)
                    {
                        IHashObject theRow = ToPtypeNewRow(ho);
                        theResult.Add(theRow);
                    }
                }
                AddGridData(theResult, Form.GridPtype);
            }
            else
            {
                foreach (IHashObject ih in gridData)
                {
                    if (((HashObject)data[0]).GetValue<string>("ptypeid", string.Empty) == ih.GetValue<string>("ptypeid", string.Empty))
                    {
                        return;
                    }
                }
                theData = ToPtypeNewRow((HashObject)data[0]);
                Form.GridPtype.ModifySelectedRowData(theData);
            }

        }
        /// <summary>
        /// 需要加入表格行数据源
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private IHashObject ToPtypeNewRow(IHashObject row)
        {
            // Copies only the id, name and code into a fresh row; missing values become empty
            // strings.
            IHashObject data = new HashObject();
            data["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
            data["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
            data["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
            return data;
        }

        /// <summary>
        /// 将获得的单行数据组合成为一个表格行数据源
        /// </summary>
        /// <param name="row">需要添加的单行数据</param>
        /// <returns>cardbind</returns>
        private IHashObject ToEtypeNewRow(IHashObject row)
        {
            // An empty id returns an empty row; otherwise name and code are looked up in the base
            // info cache by id rather than taken from the picked record.
            IHashObject data = new HashObject();
            string etypeidStr = row.GetValue<string>("etypeid", string.Empty);
            if (string.IsNullOrEmpty(etypeidStr)) return data;
            data["etypeid"] = etypeidStr;
            data["efullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeidStr, "efullname").ToString();
            data["eusercode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeidStr, "eusercode").ToString();
            return data;
        }
        /// <summary>
        /// Grid添加数据函数
        /// </summary>
        /// <param name="list"></param>
        internal void AddGridData(IList list, DataGrid grid)
        {
            // Writes records into consecutive rows from the selected row. Example: selected row 3
            // of 5 and four records write rows 3 and 4, then the loop stops when currentRow
            // reaches 5; later records are not added.
            if (list.Count == 0) return;
            // The form is marked disabled while rows are written and released on both the normal
            // and the exception path.
            Form.IsTemporaryDisabled = true;
            int currentRow = grid.SelectedRowIndex;
            foreach (IHashObject ih in list)
            {
                try
                {
                    // When CheckCanAppend throws, the disabled flag is cleared before the
                    // exception is rethrown, so the form is not left disabled.
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    Form.IsTemporaryDisabled = false;
                    throw;
                }
                if (currentRow >= grid.RowCount)
                {
                    break;
                }
                if (currentRow < 500 && currentRow < grid.RowCount - 1)
                {
                    grid.ModifyRowData(currentRow, ih, true);
                }
                else if (currentRow == 499 && currentRow == grid.RowCount - 1)
                {
                    grid.ModifyRowData(currentRow, ih, true);
                }
                else
                {
                    grid.ModifyRowData(currentRow, ih, true);
                }
                currentRow++;
            }
            Form.IsTemporaryDisabled = false;
        }
        /// <summary>
        /// 选择者选择前清除选择之前的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Works for both selection grids, choosing the "e" or "p" field prefix from the grid
            // name.
            DataGrid control = sender as DataGrid;
            IHashObject data = control.SelectedRowData;
            if (data == null || data.Count == 0) { return; }
            string type = control.Name == "GridEtype" ? "e" : "p";
            string usercode = data.GetValue<string>(type + "usercode");
            string fullname = data.GetValue<string>(type + "fullname");
            // With both code and name empty the row is cleared in place; with only one of them
            // empty the row is deleted and a blank row is inserted at the end, keeping the row
            // count unchanged.
            if (string.IsNullOrEmpty(usercode) && string.IsNullOrEmpty(fullname))
            {//如果usercode和fullname都为空，那么清除选择器数据
                data.Clear();
                control.ModifySelectedRowData(data);
            }
            else if (string.IsNullOrEmpty(usercode) || string.IsNullOrEmpty(fullname))
            {//如果usercode和fullname中有一个为空，那么删除该行
                control.DeleteSelectedRow();
                control.InsertRowData(control.RowCount - 1, null);
            }
        }
        /// <summary>
        /// 将书记模式的Selector的事件函数绑定
        /// </summary>
        /// <returns></returns>
        private void RegisterModeEvent()
        {
            // Only the product grid's code and name columns are hooked; each selector's
            // selectorCollForTc callback passes its column and the Enter flag to UpdateTcMode.
            if (ClientBillUtils.GridColumnIsExist(Form.GridPtype, "pusercode"))
            {
                GraspXWSelectorColumn pusercodeSelectorColumn = Form.GridPtype.Columns["pusercode"] as GraspXWSelectorColumn;
                var selector = (CarpaClient.Tc.GraspSelector)pusercodeSelectorColumn.Selector;

                selector.selectorCollForTc += (isEnterPrice) =>
                {
                    this.UpdateTcMode(pusercodeSelectorColumn, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.GridPtype, "pfullname"))
            {
                GraspXWSelectorColumn pfullnameSelectorColumn = Form.GridPtype.Columns["pfullname"] as GraspXWSelectorColumn;
                var selector = (CarpaClient.Tc.GraspSelector)pfullnameSelectorColumn.Selector;

                selector.selectorCollForTc += (isEnterPrice) =>
                {
                    this.UpdateTcMode(pfullnameSelectorColumn, isEnterPrice);
                };
            }
        }
        /// <summary>
        /// 将按职员的收款方案和按商品的购买方案的设计成收银选择模式
        /// </summary>
        /// <param name="column">商品选择器或者职员选择器</param>
        /// <param name="isEnterPrice">判断是否从按回车键弹出选择器</param>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // For product columns the search type is reset to 0 on every call, then set to 10
            // (with BaseUnit 2) for the code column or 20 for the name column when the selector
            // opened on Enter.
            if (column.OwningGrid.Name == "GridPtype")
            {
                bool isAllNull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");

                if (column.DataField == "pfullname" || column.DataField == "pusercode")
                {
                    column.SearchType = 0;
                    // When GetRowIsNull reports the row's name and code as empty, the standard,
                    // barcode and measure units are added to the shared mode; otherwise they are
                    // removed.
                    if (isAllNull)
                    {
                        column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Pstandard);
                        column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Pbarcode);
                        column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Pmeasure);
                    }
                    else
                    {
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.Pstandard);
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.Pbarcode);
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.Pmeasure);
                    }
                    if (isEnterPrice)
                    {
                        if (column.DataField == "pusercode")
                        {
                            column.SearchType = 10;
                            column.BaseUnit = 2;
                        }
                        else
                        {
                            column.SearchType = 20;
                        }
                    }
                }

            }
            else
            {
                // Other grids use the b-prefixed fields and toggle only the standard and barcode
                // units.
                bool isAllNull = ClientBillUtils.GetRowIsNull(column, "bfullname", "busercode");

                if (column.DataField == "bfullname" || column.DataField == "busercode")
                {
                    if (isAllNull)
                    {
                        column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Pstandard);
                        column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Pbarcode);
                    }
                    else
                    {
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.Pstandard);
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.Pbarcode);
                    }
                }

            }
        }
        /// <summary>
        /// 表格选择范围变动后的响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // Selection changes on either selection grid go to ChangeSelectMult, which sets the
            // multi-select flags before the next selector pick.
            DataGrid control = sender as DataGrid;
            ChangeSelectMult(control);
        }
        /// <summary>
        /// 判断选中的是哪一个表的行数据，此方法是为了给临时选择器赋值用类型
        /// </summary>
        /// <param name="grid">判断是哪一个表格选中</param>
        private void ChangeSelectMult(DataGrid grid)
        {
            // An empty employee row switches to multi-add and adds the barcode unit; a filled row
            // switches to single replace; with no selected row both units are added and multi-add
            // is on.
            if (grid.Name == "GridEtype")
            {
                if (grid.SelectedRowData != null)
                {
                    if (string.IsNullOrEmpty(grid.SelectedRowData.GetValue<string>("efullname")) && string.IsNullOrEmpty(grid.SelectedRowData.GetValue<string>("eusercode")))
                    {
                        etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pbarcode);
                        emultFlag = true;
                    }
                    else
                    {
                        bool e;
                        bool s;
                        bool mul = true;
                        emultFlag = false;
                        // Remove takes out one occurrence per call and earlier Add calls can leave
                        // several copies, so the loop repeats while either removal still succeeds.
                        while (mul)
                        {
                            s = etypeMode.Units.Remove(GraspControls.Tc.SelectorUnit.Pmeasure);
                            e = etypeMode.Units.Remove(GraspControls.Tc.SelectorUnit.Pbarcode);
                            mul = s ? true : e;
                        }
                    }
                }
                else
                {
                    etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pbarcode);
                    etypeMode.Units.Add(GraspControls.Tc.SelectorUnit.Pmeasure);
                    emultFlag = true;
                }
            }
            else
            {
                // Any grid other than GridEtype always sets product multi-add on.
                pmultFlag = true;
            }
        }
    }
}
