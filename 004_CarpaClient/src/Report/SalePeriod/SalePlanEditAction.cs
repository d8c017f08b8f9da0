/*
 * Runs a sales plan edit page whose grid rows each point at one kind of base record, picked by the
 * "saletype" page parameter (p, b, e, d or r). That letter rewires the grid columns, title,
 * permission limit and selector modes for that kind. The load handler reads the page status and
 * the sale type. Initialize then loads the period group fields, reshapes the columns and adds one
 * amount column per period. Picking a period group resets SPGVchCode and SPICount. These two
 * fields decide whether the grid can be edited and how many total_N columns exist. OK runs
 * CheckData and then SaveDate, which saves the header asynchronously and, in its callback, writes
 * each row and its per-period amounts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using CarpaClient.Common;
using GraspControls;
using CarpaClient.Tc;
using CarpaServer.Common;
using CarpaClient;
using CarpaServer.Service.Proxy;
using SelneFen.Report.SalePeriod;
using CarpaClient.Vch;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Report.SalePeriod
{
    /// <summary>
    /// Page action that binds SalePlanEditForm to SalePlanEditServiceProxy. Most of its handlers
    /// are internal, so the form can wire them up.
    /// </summary>
    public class SalePlanEditAction : PageAction<SalePlanEditForm, SalePlanEditServiceProxy>
    {
        /// <summary>
        /// Page mode read from the page parameters. Initialize and InitForm branch on New, Modify
        /// and Detail, and Detail locks every input.
        /// </summary>
        private NormaleStatus status;
        /// <summary>
        /// Static, so a single value is shared by every instance of this action. It holds the
        /// lower-case letter that prefixes the column names, such as "b" for "btypeid" and
        /// "busercode".
        /// </summary>
        public static string SaleType;

        /// <summary>
        /// Voucher code of the chosen period group. Zero means no group is chosen yet: the grid
        /// stays read-only and DoSelectorInit refuses to open a selector.
        /// </summary>
        private int SPGVchCode;
        /// <summary>
        /// Number of periods in the chosen group. It sets how many total_N columns are added,
        /// validated, saved and allotted.
        /// </summary>
        private int SPICount;
        /// <summary>
        /// Voucher code of the plan being edited, or zero for a new plan. It is sent with the group
        /// code when checking whether a row's record already sits in another plan.
        /// </summary>
        private int SalePlanVchCode;

        public SalePlanEditAction(SalePlanEditForm form)
            : base(form)
        {
        }

        public SalePlanEditAction()
        {
        }

        /// <summary>
        /// The layout comes from the gaml file; this action supplies only the behaviour.
        /// </summary>
        protected override SalePlanEditForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanEditForm>("Report/SalePeriod/SalePlanEdit.gaml");
        }

        /// <summary>
        /// Sets status and SaleType. Initialize, GetLimit and ModifyColumn all read these values,
        /// so this handler has to have run before them.
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            status = PageParams.GetValue<NormaleStatus>("status");
            // Lower-casing means "B" and "b" both match the lower-case comparisons used throughout
            // the class.
            SaleType = PageParams.GetValue<string>("saletype").ToLower();
            // Product plans keep the designed "ptypeid" column as it is. Any other type repoints
            // it; for example "e" gives DataField "etypeid", TypeName "etype" and DisableFields
            // "eusercode,efullname".
            if (SaleType != "p")
            {
                XWBaseInfoColumn baseInfoColumn = (XWBaseInfoColumn)((DataGrid)this.Form.MainGrid).FindColumn("ptypeid");
                baseInfoColumn.DataField = SaleType + "typeid";
                baseInfoColumn.TypeName = SaleType + "type";
                baseInfoColumn.DisableFields = SaleType + "usercode," + SaleType + "fullname";
            }
            ((XWGrid)this.Form.MainGrid).AllowExpression = false;
        }

        /// <summary>
        /// The order matters here. The group fields must be set before SetMainGridIsReadOnly reads
        /// SPGVchCode and before InitForm calls AddCol with SPICount.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // A new plan starts with no group, no periods and no voucher, which leaves the grid
            // read-only until a group is picked.
            if (status == NormaleStatus.New)
            {
                SPGVchCode = 0;
                SPICount = 0;
                SalePlanVchCode = 0;
            }
            // Modify and Detail reopen an existing plan, so the group, the period count and the
            // plan's voucher code come from the caller.
            if (status == NormaleStatus.Modify || status == NormaleStatus.Detail)
            {
                SPICount = base.PageParams.GetValue<int>("spicount");
                SPGVchCode = base.PageParams.GetValue<int>("planperiodgroup");
                SalePlanVchCode = base.PageParams.GetValue<int>("vchcode");
            }
            SetMainGridIsReadOnly();
            ModifyColumn();
            InitForm();
            // The limit combines the sale flag with a per-type flag, while limittype carries only
            // the sale flag.
            this.Form.limit.Value = GetLimit();
            this.Form.limittype.Value = OperatorLimit.LIMIT_SALE;
        }

        /// <summary>
        /// Maps the sale type to permission flags; for example "d" gives LIMIT_SALE |
        /// IS_DEPARTMENT. Any other letter falls to OperatorLimit.Null.
        /// </summary>
        private OperatorLimit GetLimit()
        {
            switch (SaleType.ToUpper())
            {
                case "P": return (OperatorLimit.LIMIT_SALE | OperatorLimit.IS_PRODUCT);
                case "B": return (OperatorLimit.LIMIT_SALE | OperatorLimit.IS_BUSINESS);
                case "E": return (OperatorLimit.LIMIT_SALE | OperatorLimit.IS_EMPLOYEE);
                case "D": return (OperatorLimit.LIMIT_SALE | OperatorLimit.IS_DEPARTMENT);
                case "R": return (OperatorLimit.LIMIT_SALE | OperatorLimit.IS_REGIONAL);
                default: return OperatorLimit.Null;

            }
        }

        /// <summary>
        /// The code and name selector columns are designed under product names and looked up by
        /// those names. They are then retargeted to the current type, so "r" turns them into
        /// "rusercode" and "rfullname" with TypeName "rtype".
        /// </summary>
        private void ModifyColumn()
        {
            GraspXWSelectorColumn codeColumn = (GraspXWSelectorColumn)((DataGrid)this.Form.MainGrid).FindColumn("pusercode");
            GraspXWSelectorColumn nameColumn = (GraspXWSelectorColumn)((DataGrid)this.Form.MainGrid).FindColumn("pfullname");
            codeColumn.TypeName = SaleType + "type";
            codeColumn.DataField = SaleType + "usercode";

            nameColumn.TypeName = SaleType + "type";
            nameColumn.DataField = SaleType + "fullname";

            // Product plans change only the grid config ID and keep the designed mode names and
            // captions.
            if (SaleType == "p")
            {
                ((DataGrid)this.Form.MainGrid).ConfigID = 1145;
            }
            // Each non-product type sets its own config ID, selector mode name and captions.
            // Department plans reuse the "bclassone" mode name as written.
            if (SaleType == "b")
            {
                ((DataGrid)this.Form.MainGrid).ConfigID = 1146;
                codeColumn.ModeName = "bclassone";
                codeColumn.Caption = "客户编号";

                nameColumn.ModeName = "bclassone";
                nameColumn.Caption = "客户名称";
            }
            else if (SaleType == "r")
            {
                ((DataGrid)this.Form.MainGrid).ConfigID = 1149;
                codeColumn.ModeName = "rclassone";
                codeColumn.Caption = "地区编号";

                nameColumn.ModeName = "rclassone";
                nameColumn.Caption = "地区名称";
            }
            else if (SaleType == "d")
            {
                ((DataGrid)this.Form.MainGrid).ConfigID = 1148;
                codeColumn.ModeName = "bclassone";
                codeColumn.Caption = "部门编号";

                nameColumn.ModeName = "bclassone";
                nameColumn.Caption = "部门名称";
            }
            else if (SaleType == "e")
            {
                ((DataGrid)this.Form.MainGrid).ConfigID = 1147;
                codeColumn.ModeName = "eclassone";
                codeColumn.Caption = "职员编号";

                nameColumn.ModeName = "eclassone";
                nameColumn.Caption = "职员名称";
            }

            // Must run after the DataField changes above, because RegisterModeEvent finds the
            // columns by SaleType + "usercode" and SaleType + "fullname".
            RegisterModeEvent();
        }

        /// <summary>
        /// Sets the title, sorting and the column precision, applies the per-status defaults and
        /// locks, and hooks the grid events.
        /// </summary>
        private void InitForm()
        {
            // The title comes from the sale type and is reused for the label and the printed
            // report name. An unknown type gives an empty title.
            this.Form.Title = GetPageTitle(SaleType);
            this.Form.lblTitle.Text = this.Form.Title;
            (this.Form.MainGrid).AllowSort = true;
            this.Form.PrintReport.ReportName = this.Form.Title;

            // The plan total column uses the system's total scale with precision 18, matching the
            // period columns that AddCol creates.
            XWNumberColumn totalCols = (this.Form.MainGrid).Columns["jhzetotal"] as XWNumberColumn;
            totalCols.DecimalScale = DitDefInfo.DitTotal;
            totalCols.DecimalPrecision = 18;

            // A new plan defaults to the first currency unit and to the current user as operator.
            if (status == NormaleStatus.New)
            {
                this.Form.CurrencyUnit.SelectedIndex = 0;
                // The operator value and text are set on the control and also written into the
                // form's data controller under the control's display and data fields. A user whose
                // ID is "00000" gets no default.
                if (status == NormaleStatus.New && UserInfo.UserID != "00000")
                {
                    this.Form.Etype.Value = UserInfo.UserID;
                    this.Form.Etype.Text = UserInfo.UserName;
                    this.Form.Etype.Form.DataController.SetValue(this.Form.Etype.DisplayField, UserInfo.UserName);
                    this.Form.Etype.Form.DataController.SetValue(this.Form.Etype.DataField, UserInfo.UserID);
                }
            }

            // Existing plans already know their period count, so the total_N columns are created
            // straight away.
            if (status == NormaleStatus.Modify || status == NormaleStatus.Detail)
            {
                AddCol(SPICount);
            }
            // Detail mode is view-only: every input and every action button is disabled.
            if (status == NormaleStatus.Detail)
            {
                this.Form.Comment.IsEnabled = false;
                this.Form.MainGrid.IsReadOnly = true;
                this.Form.PlanName.IsEnabled = false;
                this.Form.Etype.IsEnabled = false;
                this.Form.Department.IsEnabled = false;
                this.Form.CurrencyUnit.IsEnabled = false;
                this.Form.BtnOk.IsEnabled = false;
                this.Form.BtnSelectPlanPeriodGroup.IsEnabled = false;
                this.Form.kwDelete.IsEnabled = false;
                this.Form.PlanAllot.IsEnabled = false;

            }
            // Only employee plans show the department picker. The comment box grows by the
            // department's width plus 94 to fill the row.
            if (SaleType == "e")
            {
                this.Form.Department.IsVisible = true;
                // The widening runs on each Initialize call and adds to the comment box's current
                // width.
                this.Form.Comment.Width = this.Form.Comment.Width + this.Form.Department.Width + 94;
            }
            // Deleting rows through the grid is always cancelled; the kwDelete button clears a
            // row's data instead. AfterReset re-adds the period columns whenever the grid is
            // reset.
            this.Form.MainGrid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(Grid_SelectedRowDeleting);
            (this.Form.MainGrid).AfterReset += new EventHandler(DoAfterReset);
        }

        /// <summary>
        /// Cancelling every delete keeps the rows in place, so grid row indexes stay stable.
        /// </summary>
        void Grid_SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Maps a type letter, in either case, to its display caption. Unknown letters return an
        /// empty string, and GetPageTitle relies on that.
        /// </summary>
        private static string GetMode(string mode)
        {
            switch (mode.ToUpper())
            {
                case "P": return "商品";
                case "B": return "客户";
                case "E": return "职员";
                case "D": return "部门";
                case "R": return "地区";
            }
            return "";
        }

        /// <summary>
        /// For example "p" gives the product caption followed by the plan suffix. An unrecognised
        /// type yields string.Empty rather than a bare suffix.
        /// </summary>
        private static string GetPageTitle(string mode)
        {
            string modeName = GetMode(mode);
            if (String.IsNullOrEmpty(modeName))
            {
                return string.Empty;
            }
            else
            {
                return modeName + "销售计划";
            }
        }

        /// <summary>
        /// Saving happens only after every header and row check passes.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            if (!CheckData())
            {
                return;
            }
            SaveDate();
        }

        /// <summary>
        /// Keeps only the rows whose type-specific id, such as "etypeid", is non-empty. Three grid
        /// rows with one blank row give a list of two.
        /// </summary>
        private IList ConvertGrid(IList list)
        {
            // 去除grid中空白行，用于判断表体是否为空
            IList List = new HashObjectList();
            // The rows are the same objects as in the input list, so edits to them are seen by
            // both lists.
            foreach (IHashObject hashObject in list)
            {
                if (!String.IsNullOrEmpty(hashObject.GetValue<string>(SaleType + "typeid", "")))
                {
                    List.Add(hashObject);
                }
            }
            return List;
        }

        /// <summary>
        /// Checks the header first and then each row. It stops at the first failure, shows a
        /// message, moves focus to the offending input and returns false.
        /// </summary>
        private bool CheckData()
        {
            // 取表体数据
            IList gridData = this.Form.MainGrid.SaveData();
            // Blank rows are removed, so the checks below run only on rows with a record.
            gridData = this.ConvertGrid(gridData);

            #region 校验表头
            // Each message box callback runs when the box closes, so focus moves to the field only
            // after the user has read the message.
            if (String.IsNullOrEmpty(this.Form.PlanName.Text))
            {
                string msg = this.Form.PlanName.Label + "不能为空，请修改！";
                MessageBox.Show(msg, new MessageBoxShowClosedHandler((() =>
                {
                    this.Form.PlanName.Focus(true);
                })));
                return false;
            }
            // The period group is required because the period columns and SPICount depend on it.
            if (String.IsNullOrEmpty(this.Form.PlanPeriodGroup.Text))
            {
                string msg = this.Form.PlanPeriodGroup.Label + "不能为空，请修改！";
                MessageBox.Show(msg, new MessageBoxShowClosedHandler((() =>
                {
                    this.Form.PlanPeriodGroup.Focus(true);
                })));
                return false;
            }

            // 如果是修改，需要判断计划时段组是否已经被别人修改
            if (this.SPGVchCode > 0)
            {
                // 首先判断时段组是否已经被删除
                if (Service.CheckSalePlanGroupExist(SPGVchCode.ToString()))
                {
                    // When the service check on the group returns true, the columns are dropped
                    // and the group and grid are reset. The user must then pick a group again.
                    string msg1 = this.Form.PlanPeriodGroup.Label + "已经被删除,请重新选择!";
                    MessageBox.Show(msg1, new MessageBoxShowClosedHandler((() =>
                    {
                        // RemoveCol runs before SPICount is zeroed, so the current number of
                        // period columns is removed.
                        RemoveCol(SPICount);
                        SPGVchCode = 0;
                        SPICount = 0;
                        this.Form.PlanPeriodGroup.Text = "";
                        this.Form.MainGrid.Clear();
                        this.Form.MainGrid.IsReadOnly = true;
                        this.Form.PlanPeriodGroup.Focus(true);
                    })));
                    return false;
                }
                // 再判断时段个数是否已经被更改
                int spiCount_InDB = Service.GetSalePeriodItemCount(SPGVchCode.ToString());
                // For example, a local count of 4 against 6 on the server removes the 4 columns
                // and stores 6. SPGVchCode is kept, but the group text and the grid are cleared.
                if (spiCount_InDB != SPICount)
                {
                    string msg1 = this.Form.PlanPeriodGroup.Label + "已经被修改,请重新选择!";
                    MessageBox.Show(msg1, new MessageBoxShowClosedHandler((() =>
                    {
                        RemoveCol(SPICount);
                        SPICount = spiCount_InDB;
                        this.Form.PlanPeriodGroup.Text = "";
                        this.Form.MainGrid.Clear();
                        this.Form.MainGrid.IsReadOnly = true;
                        this.Form.PlanPeriodGroup.Focus(true);
                    })));
                    return false;
                }
            }

            // 如果是职员销售计划单，那么判断部门是否被删除
            if (SaleType == "e")
            {
                // The department check runs only for employee plans that have a department chosen.
                // A deleted department wins over a classified one, so only one message is shown.
                string dtypeid = this.Form.Department.Value.ToString();
                if (!string.IsNullOrEmpty(dtypeid))
                {
                    GetBasicInformationProxy infoProxy = new GetBasicInformationProxy();
                    // Both flags are fetched before either is used, so each check makes two
                    // service calls.
                    bool deleteFlag = infoProxy.CheckBaseDelete("D", dtypeid);
                    bool unionFlag = infoProxy.CheckBaseClass("D", dtypeid);
                    string msg = string.Empty;

                    if (deleteFlag)
                    {
                        msg = this.Form.Department.Label + "已经被删除,请重新选择!";
                    }
                    else if (unionFlag)
                    {
                        msg = this.Form.Department.Label + "已经被分类,请重新选择!";
                    }
                    if (!string.IsNullOrEmpty(msg))
                    {
                        MessageBox.Show(msg, new MessageBoxShowClosedHandler((() =>
                        {
                            this.Form.Department.Text = string.Empty;
                            this.Form.Department.Value = string.Empty;
                            this.Form.Department.Focus(true);
                        })));
                        return false;
                    }
                }

            }

            // 判断经手人是否已经被删除
            if (!String.IsNullOrEmpty(this.Form.Etype.Text))
            {
                // The operator is checked only when one is entered, using the same
                // deleted-before-classified order as the department.
                string basetypeid = this.Form.Etype.Value.ToString();
                GetBasicInformationProxy infoProxy = new GetBasicInformationProxy();
                bool deleteFlag = infoProxy.CheckBaseDelete("E", basetypeid);
                bool unionFlag = infoProxy.CheckBaseClass("E", basetypeid);
                string msg = string.Empty;

                if (deleteFlag)
                {
                    msg = this.Form.Etype.Label + "已经被删除,请重新选择!";
                }
                else if (unionFlag)
                {
                    msg = this.Form.Etype.Label + "已经被分类,请重新选择!";
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg, new MessageBoxShowClosedHandler((() =>
                    {
                        this.Form.Etype.Text = string.Empty;
                        this.Form.Etype.Value = string.Empty;
                        this.Form.Etype.Focus(true);
                    })));
                    return false;
                }
            }
            #endregion


            #region 校验表体数据
            // Runs after blank rows have been removed, so a grid holding only empty rows counts as
            // no data.
            UIUtils.CheckError(gridData == null || gridData.Count == 0, "请输入销售计划数据！");

            // A 1-based count of the rows already processed. It also serves as the start index of
            // the inner duplicate scan, which then covers only later rows.
            int rowCount = 0;

            foreach (IHashObject member in gridData)
            {
                // Messages and focus use the grid's own row index rather than the position in the
                // filtered list, because blank rows were removed. One is added to show 1-based row
                // numbers.
                int rowindex = member.GetValue<int>("__rowIndex");
                rowCount++;

                // 校验基本信息编号是否已经被删除
                String typeID = member.GetValue<String>(SaleType + "typeid");
                GetBasicInformationProxy infoProxy = new GetBasicInformationProxy();
                // The base checks take the upper-case type letter, while the column names use the
                // lower-case one.
                bool flag = infoProxy.CheckBaseDelete(SaleType.ToUpper(), typeID);
                if (flag)
                {
                    UIUtils.CheckError(true, "第" + (rowindex + 1).ToString() + "行中的基本信息已经被删除,请重新选择!");
                    this.Form.MainGrid.Focus();
                    this.Form.MainGrid.SetSelectedRowIndex(rowindex);
                    this.Form.MainGrid.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.Form.MainGrid.FocusSelectedRowColumn(SaleType + "usercode");
                    }));
                    return false;
                }
                // 校验基本信息编号是否已经被分类
                flag = infoProxy.CheckBaseClass(SaleType.ToUpper(), typeID);
                // A record that has become a class, rather than a leaf record, is rejected just
                // like a deleted one.
                if (flag)
                {
                    UIUtils.CheckError(true, "第" + (rowindex + 1).ToString() + "行中的基本信息已经被分类,请重新选择!");
                    this.Form.MainGrid.Focus();
                    this.Form.MainGrid.SetSelectedRowIndex(rowindex);
                    this.Form.MainGrid.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.Form.MainGrid.FocusSelectedRowColumn(SaleType + "usercode");
                    }));
                    return false;
                }


                // 校验表体基本信息已经在其他已保存的销售计划中存在
                string exist_billnames = Service.CheckSalePlanBaseInfoExist(SPGVchCode.ToString(), typeID, SaleType, SalePlanVchCode.ToString());
                // A non-empty result is shown in the message inside the brackets, as the names of
                // the other plans that already hold this record.
                if (!String.IsNullOrEmpty(exist_billnames))
                {
                    UIUtils.CheckError(true, "第" + (rowindex + 1).ToString() + "行中的基本信息已经中其他销售计划单【" + exist_billnames + "】中存在,请重新选择!");
                    this.Form.MainGrid.Focus();
                    this.Form.MainGrid.SetSelectedRowIndex(rowindex);
                    this.Form.MainGrid.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.Form.MainGrid.FocusSelectedRowColumn(SaleType + "usercode");
                    }));
                    return false;
                }

                // 校验基本信息不允许重复，但是可以相交
                for (int innerRowCount = rowCount; innerRowCount < gridData.Count; innerRowCount++)
                {
                    // Compares this row only with later rows, so each pair is checked once. With
                    // rows A, B, A, the first row finds the match at index 2 and reports both grid
                    // row numbers.
                    string innerTypeID = (gridData[innerRowCount] as IHashObject).GetValue<string>(SaleType + "typeid");
                    int innerRowindex = (gridData[innerRowCount] as IHashObject).GetValue<int>("__rowIndex");
                    if (typeID == innerTypeID)
                    {
                        UIUtils.CheckError(true, "第" + (rowindex + 1).ToString() + "行中的基本信息与第" + (innerRowindex + 1).ToString() + "行中的基本信息重复,请重新选择!");
                        this.Form.MainGrid.Focus();
                        this.Form.MainGrid.SetSelectedRowIndex(rowindex);
                        this.Form.MainGrid.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.Form.MainGrid.FocusSelectedRowColumn(SaleType + "usercode");
                        }));
                        return false;
                    }
                }


                // 校验“计划销量金额合计”
                decimal total_all = member.GetValue<decimal>("jhzetotal", 0);
                // A missing total reads as zero, so a row without a plan total fails here.
                if (total_all <= 0)
                {
                    UIUtils.CheckAlert(true, "第" + (rowindex + 1).ToString() + "行计划总额不能为零或负数,请输入！");
                    this.Form.MainGrid.Focus();
                    this.Form.MainGrid.SetSelectedRowIndex(rowindex);
                    this.Form.MainGrid.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.Form.MainGrid.FocusSelectedRowColumn("jhzetotal");
                    }));
                    return false;
                }

                // 校验分期计划数据
                decimal total = 0;
                // Every period column from total_1 to total_SPICount must be positive. A missing
                // value reads as zero and fails.
                for (int spCount = 1; spCount <= this.SPICount; spCount++)
                {
                    // sName is captured by the focus callback below, so focus lands on the failing
                    // period's column.
                    string sName = "total_" + spCount.ToString();

                    decimal spCountTotal = member.GetValue<decimal>(sName, 0);
                    if (spCountTotal <= 0)
                    {
                        UIUtils.CheckAlert(true, "第" + spCount.ToString() + "期计划金额不能为零或负数,请输入！");
                        this.Form.MainGrid.Focus();
                        this.Form.MainGrid.SetSelectedRowIndex(rowindex);
                        this.Form.MainGrid.Dispatcher.BeginInvoke(new Action(() =>
                       {
                           this.Form.MainGrid.FocusSelectedRowColumn(sName);
                       }));

                        return false;
                    }
                    else
                    {
                        total += spCountTotal;
                    }
                }
                // For example, a total of 1000 with periods 300, 300 and 400 passes, while 300,
                // 300, 300 fails. When SPICount is zero, total stays 0 and this check is skipped.
                if (total_all > 0 && total > 0 && total_all != total)
                {
                    UIUtils.CheckAlert(true, "计划总额应该等于各期计划金额之和,请重新输入！");
                    this.Form.MainGrid.Focus();
                    this.Form.MainGrid.SetSelectedRowIndex(rowindex);
                    this.Form.MainGrid.Dispatcher.BeginInvoke(new Action(() =>
                   {
                       this.Form.MainGrid.FocusSelectedRowColumn("jhzetotal");
                   }));
                    return false;
                }

            }

            #endregion

            return true;
        }

        /// <summary>
        /// The header is saved first. Rows and period amounts are written only inside the success
        /// callback, once the header's voucher code is known.
        /// </summary>
        private void SaveDate()
        {
            // 表体
            IList gridDataList = this.ConvertGrid(this.Form.MainGrid.SaveData());

            // 表头
            IHashObject sendHash = this.Form.SaveData();
            // These header fields are set explicitly on top of whatever the form's own SaveData
            // returned.
            sendHash["planname"] = this.Form.PlanName.Text;
            sendHash["planperiodgroup"] = this.SPGVchCode;
            sendHash["comment"] = this.Form.Comment.Text;
            sendHash["saletype"] = SaleType;
            sendHash["currencyunit"] = this.Form.CurrencyUnit.Value;

            // The callback receives an int: a negative value reports a failure and a non-negative
            // value is the new voucher code.
            Service.SaveHead(sendHash, new WebServiceSucceedEventHandler<int>(delegate(int rowno)
            {
                // Code -4 has a dedicated alert and any other negative value a generic error. In
                // both cases the form stays open with focus on the plan name.
                if (rowno < 0)
                {
                    switch (rowno)
                    {
                        case -4:
                            UIUtils.CheckAlert(true, "销售计划名称已经存在，请修改！");
                            break;
                        default:
                            UIUtils.CheckError(true, "保存失败，请梢后重试！");
                            break;
                    }
                    this.Form.PlanName.Focus(true);
                    return;
                }
                int Vchcode = rowno;
                // Called with the new voucher code before any row is saved.
                Service.BeforeSave(Vchcode);

                foreach (IHashObject gridMember in gridDataList)
                {
                    // Every row is stamped with the header's voucher code. Its type-specific id is
                    // copied to a generic "typeid", so "btypeid" is copied to "typeid" for
                    // customer plans.
                    gridMember["vchcode"] = Vchcode;
                    string typeid = gridMember.GetValue<string>(SaleType + "typeid");
                    // The row is sent with its total_N fields still present.
                    gridMember["typeid"] = typeid;
                    Service.Save(gridMember);

                    // 保存单据分期金额分布表
                    for (int c = 1; c <= gridMember.Count; c++)
                    {

                        // Probes total_1 upward, with the loop bounded by the number of fields in
                        // the row. Only positive amounts produce a period record, keyed by
                        // voucher, typeid and period number "ordid".
                        IHashObject planAllot = new HashObject();

                        String field = "total_" + c.ToString();
                        decimal total = gridMember.GetValue<decimal>(field);
                        // Periods whose amount is zero, or missing and read as zero, are not
                        // saved.
                        if (total > 0)
                        {
                            planAllot["vchcode"] = Vchcode;
                            planAllot["typeid"] = typeid;
                            planAllot["ordid"] = c;

                            planAllot["total"] = total;
                            Service.SaveSalePlanPeriodAmount(planAllot);
                        }

                    }
                }
                // Closes after all row and period saves have been issued.
                this.Form.Close(true);
            }));
        }

        /// <summary>
        /// Ensures columns total_1 to total_colCount exist. Existing ones are shown again and
        /// re-captioned, and missing ones are created, so colCount 3 gives three visible period
        /// columns.
        /// </summary>
        private void AddCol(int colCount)
        {
            for (int i = 1; i <= colCount; i++)
            {
                string sName = "total_" + i.ToString();
                Column defindClumn = ((DataGrid)this.Form.MainGrid).FindColumn(sName);
                // Reusing a found column keeps its settings; only visibility and caption are
                // reset.
                if (defindClumn == null)
                {
                    Column column = HHColumn.TotalColumn("第" + i.ToString() + "期金额", sName, true);
                    XWNumberColumn baseInfoColumn = (XWNumberColumn)column;
                    baseInfoColumn.DecimalScale = DitDefInfo.DitTotal;
                    baseInfoColumn.TypeName = "total";
                    baseInfoColumn.DecimalPrecision = 18;
                    baseInfoColumn.ShowCalculator = false;
                    baseInfoColumn.SummaryKind = ColumnSummaryKind.Amount;
                    ((DataGrid)this.Form.MainGrid).Columns.Add(baseInfoColumn);
                }
                else
                {
                    defindClumn.IsVisible = true;
                    defindClumn.Caption = "第" + i.ToString() + "期金额";
                }
            }
        }

        /// <summary>
        /// Removes the period columns from the highest number down to total_1. A name that is not
        /// found yields null.
        /// </summary>
        private void RemoveCol(int colCount)
        {
            for (int i = colCount; i >= 1; i--)
            {
                string sName = "total_" + i.ToString();
                Column defindClumn = ((DataGrid)this.Form.MainGrid).FindColumn(sName);
                ((DataGrid)this.Form.MainGrid).Columns.Remove(defindClumn);

                if (defindClumn != null)
                {
                    ((DataGrid)this.Form.MainGrid).Columns.Remove(defindClumn);
                }
            }
        }

        /// <summary>
        /// Counts the columns named total_i for i from 0 to the grid's column count minus one. Each
        /// name found adds one.
        /// </summary>
        private int GetTotalColCount()
        {
            int Total = 0;
            for (int i = 0; i <= ((DataGrid)this.Form.MainGrid).Columns.Count - 1; i++)
            {
                string name = "total_" + i.ToString();
                Column column = ((DataGrid)this.Form.MainGrid).FindColumn(name);
                if (column != null)
                {
                    Total++;
                }

            }
            return Total;
        }

        /// <summary>
        /// Opens the period group picker as a modal, then attaches the Ok handler. The handler
        /// applies the selected row's voucher code, period count and name.
        /// </summary>
        private void OpenSelectPlanPeriodGroup()
        {
            SelectPlanPeriodGroupAction action = new SelectPlanPeriodGroupAction();
            action.ExecuteModal();
            // The previous group's columns are removed before the new group's are added. The grid
            // is then cleared because old rows carry amounts for the old periods.
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object serder1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject SPGInfo = action.Form.grid.SelectedRowData;
                this.SPGVchCode = SPGInfo.GetValue<int>("vchcode");
                this.SPICount = SPGInfo.GetValue<int>("spicount");
                this.Form.PlanPeriodGroup.Value = SPGInfo.GetValue<string>("spgname");

                // For example, 4 old columns and a new group with 6 periods: the 4 are removed and
                // total_1 to total_6 are added.
                int ColCount = GetTotalColCount();
                if (ColCount > 0)
                {
                    RemoveCol(ColCount);
                }
                if (SPICount > 0)
                {
                    this.AddCol(SPICount);
                }

                // Clearing the grid and re-evaluating read-only makes the grid editable now that
                // SPGVchCode is set. Focus then moves to the operator.
                this.Form.MainGrid.Clear();
                this.SetMainGridIsReadOnly();
                this.Form.Etype.Focus();
            });
        }
        /// <summary>
        /// The local Service here is a separate SalePlanServiceProxy that hides the page's own
        /// service within this method.
        /// </summary>
        internal void DoSelectPlanPeriodGroup(object sender, EventArgs e)
        {
            // 查询是否已经建立销售时段组
            SalePlanServiceProxy Service = new SalePlanServiceProxy();
            // Picking a group needs at least one period group to exist on the server.
            int SPGCount = Service.GetSalePeriodGroupCount();
            UIUtils.CheckError(SPGCount == 0, "请先设置好销售时段组!");

            // 做过修改
            IList gridDataList = this.Form.MainGrid.SaveData();
            // Any row data means the user is asked to confirm, because choosing a group clears the
            // grid.
            if (gridDataList.Count > 0)
            {
                string msg = "修改计划时段后，表体数据将会被清空，是否要修改计划时段？";
                GraspMessageBox.Confirm(msg, new MessageBoxConfirmClosedHandler((OK) =>
                {
                    if (OK)
                    {
                        OpenSelectPlanPeriodGroup();
                    }
                }));
            }
            else
            {
                OpenSelectPlanPeriodGroup();
            }


        }

        /// <summary>
        /// A selected row that has lost its code or its name is cleared entirely, so half-filled
        /// rows do not linger.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.MainGrid.SelectedRowData;
            if (rowData == null || rowData.Count == 0) { return; }

            String basetypecode = rowData.GetValue<string>(SaleType + "usercode");
            String basetypeName = rowData.GetValue<string>(SaleType + "fullname");
            if (String.IsNullOrEmpty(basetypecode) || String.IsNullOrEmpty(basetypeName))
            {
                this.Form.MainGrid.ClearSelectedRowData();
            }
        }

        /// <summary>
        /// Re-applies the read-only rule after a department is chosen; that rule depends only on
        /// SPGVchCode.
        /// </summary>
        internal void dtypeTcSelectorSelected(object sender, EventArgs e)
        {
            SetMainGridIsReadOnly();
        }

        /// <summary>
        /// 职员销售计划,参数要设置
        /// </summary>
        private void SetTCParam()
        {
            // For employee plans, the department id is put into the "dtypeid" parameter of the
            // mode found for both the name and code selector columns.
            if (SaleType == "e")
            {
                GraspXWSelectorColumn col = this.Form.MainGrid.FindColumn("efullname") as GraspXWSelectorColumn;
                col.Mode = GraspSelectorManager.FindSelector(col.TypeName, col.ModeName);
                col.Mode.Param["dtypeid"] = this.Form.Department.Value.ToString();

                GraspXWSelectorColumn col2 = this.Form.MainGrid.FindColumn("eusercode") as GraspXWSelectorColumn;
                col2.Mode = GraspSelectorManager.FindSelector(col2.TypeName, col2.ModeName);
                col2.Mode.Param["dtypeid"] = this.Form.Department.Value.ToString();

            }
        }

        /// <summary>
        /// A selector opens only after a period group is chosen, and, for employee plans, only
        /// after a department is set.
        /// </summary>
        internal void DoSelectorInit(object sender, EventArgs e)
        {
            UIUtils.CheckError(SPGVchCode == 0, "请先选择计划时段！");
            if (SaleType == "e")
            {
                UIUtils.CheckError(this.Form.Department.Value.ToString() == string.Empty, "请先选择部门！");
            }
        }

        /// <summary>
        /// The grid is editable only while a period group is chosen; zero or a negative code locks
        /// it.
        /// </summary>
        private void SetMainGridIsReadOnly()
        {
            if (SPGVchCode > 0)
            {
                this.Form.MainGrid.IsReadOnly = false;
            }
            else
            {
                this.Form.MainGrid.IsReadOnly = true;
            }
        }

        internal void DoLostFocus(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Hooks bindDataSelf and selectorCollForTc on the code and name selector columns of the
        /// current type. Each hook is added only if that column exists in the grid.
        /// </summary>
        private void RegisterModeEvent()
        {
            string usercode = SaleType + "usercode";
            string fullname = SaleType + "fullname";
            // The captured column variable lets each selector update its own column's mode.
            if (ClientBillUtils.GridColumnIsExist(this.Form.MainGrid, usercode))
            {
                GraspXWSelectorColumn pusercode = this.Form.MainGrid.Columns[usercode] as GraspXWSelectorColumn;
                GraspSelector selector = pusercode.Selector as GraspSelector;
                selector.bindDataSelf += new GraspSelector.BindDataSelf(this.DoBindDataSelf);
                // 需要修改选择器的Mode
                (pusercode.Selector as GraspSelector).selectorCollForTc += new GraspSelector.SelectorCollForTc(delegate(bool isEnterPrice)
                {
                    this.UpdateTcMode(pusercode, isEnterPrice);
                });
            }
            if (ClientBillUtils.GridColumnIsExist(this.Form.MainGrid, fullname))
            {
                GraspXWSelectorColumn pfullname = this.Form.MainGrid.Columns[fullname] as GraspXWSelectorColumn;
                GraspSelector selector = pfullname.Selector as GraspSelector;
                selector.bindDataSelf += new GraspSelector.BindDataSelf(this.DoBindDataSelf);
                (pfullname.Selector as GraspSelector).selectorCollForTc += new GraspSelector.SelectorCollForTc(delegate(bool isEnterPrice)
                {
                    this.UpdateTcMode(pfullname, isEnterPrice);
                });

            }

        }

        /// <summary>
        /// Acts only on columns owned by the grid named "MainGrid". It replaces the column's mode
        /// with a clone of the "&lt;type&gt;type"/"&lt;type&gt;saleplan" selector and resets the
        /// search type.
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // 这个方法是判断选择器是否在表体
            if (((XWGrid)column.OwningGrid).Name == "MainGrid")
            {
                // 表体不存在基本信息编号或者基本信息名称
                string codeName = SaleType + "usercode";
                string nameName = SaleType + "fullname";
                // Runs for every column in MainGrid, before the data field test below.
                ClientBillUtils.GetRowIsNull(column, nameName, codeName);
                // 选择器数据来源，为了tc下取暂估价专门查询
                if (column.DataField == nameName || column.DataField == codeName)
                {
                    // Cloning gives each column its own copy of the selector mode, so changes to
                    // that copy do not reach the mode held by GraspSelectorManager.
                    column.Mode = GraspSelectorManager.FindSelector(SaleType + "type", SaleType + "saleplan").Clone();

                    column.SearchType = (int)GraspSearchType.Null;
                    // Only product plans in the isEnterPrice case change the search. The code
                    // column gets LastPurInPrice and keeps the master unit, and the name column
                    // gets LastPurInPriceShow.
                    if (isEnterPrice)
                    {
                        // 当销售单据处于进项时，查询采购单的最近成交价和最高最低进价，为了tc查询建立的，但可以支持单机
                        if (SaleType == "p")
                        {
                            if (column.DataField == "pusercode")
                            {
                                // 当为商品编号时，则查询最近成交价和最高最低进价
                                column.SearchType = (int)GraspSearchType.LastPurInPrice;

                                column.BaseUnit = (int)GraspBaseUnit.RetainMasterUnit;
                            }
                            else
                            {
                                // 当为商品名称是，则查询最近成交价和最高最低进价
                                column.SearchType = (int)GraspSearchType.LastPurInPriceShow;
                            }
                        }
                    }

                }


            }
        }

        /// <summary>
        /// Filters the picked records against the grid, binds the rest from the selected row
        /// downward, and shows one message per rejected record. Focus then moves to the plan total
        /// column.
        /// </summary>
        public void DoBindDataSelf(GraspXWSelectorEdit edit, IHashObjectList data, bool isSelected)
        {
            if (data == null || data.Count == 0)
            {
                return;
            }
            XWGrid grid = this.Form.MainGrid;
            IHashObjectList list = new HashObjectList();

            IList<string> errorList = new List<string>();
            IList gridDataList = grid.SaveData();

            foreach (IHashObject item in data)
            {
                bool flag = false;
                foreach (IHashObject gridMember in gridDataList)
                {
                    // A pick is rejected only when both name and code match a row other than the
                    // selected one. Re-picking the record already on the current row is allowed.
                    if ((item.GetValue<string>(SaleType + "fullname", string.Empty) == gridMember.GetValue<string>(SaleType + "fullname", string.Empty)) && (item.GetValue<string>(SaleType + "usercode", string.Empty) == gridMember.GetValue<string>(SaleType + "usercode", string.Empty)) && gridMember.GetValue<int>("__rowIndex", 0) != grid.SelectedRowIndex)
                    {
                        string msg = string.Format("基本信息【{0}】与基本信息【{0}】重复，选择失败，请重新选择！", item.GetValue<string>(SaleType + "fullname", string.Empty));
                        errorList.Add(msg);
                        flag = true;
                        break;
                    }
                }

                if (!flag)
                {
                    list.Add(item);
                }
            }
            this.BindRowData(grid, list);
            this.ShowError(errorList, 0);
            this.Form.MainGrid.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.Form.MainGrid.FocusSelectedRowColumn("jhzetotal");
            }));
        }


        /// <summary>
        /// Shows the messages one at a time: each box's close callback shows the next. Two errors
        /// show index 0, then 1, then stop.
        /// </summary>
        void ShowError(IList<string> errorList, int rowCount)
        {
            if (errorList.Count - 1 >= rowCount)
            {
                string msg = errorList[rowCount];
                MessageBox.Show(msg, new MessageBoxShowClosedHandler(delegate()
                {
                    this.ShowError(errorList, rowCount + 1);
                }));
            }
        }

        /// <summary>
        /// Writes the records into consecutive rows from the selected row. Form input is disabled
        /// during the writes and re-enabled afterwards, and also before an append failure is
        /// rethrown.
        /// </summary>
        public void BindRowData(XWGrid grid, IHashObjectList list)
        {
            if (list.Count == 0)
            {
                return;
            }
            // Turned back on at the end and on the exception path, so a failed append does not
            // leave the form stuck disabled.
            this.Form.IsTemporaryDisabled = true;
            int rowIndex = grid.SelectedRowIndex;
            foreach (IHashObject rowData in list)
            {
                // Records with a positive sonnum are skipped and do not use up a row.
                if (rowData.GetValue<int>("sonnum", 0) <= 0)
                {
                    try
                    {
                        // CheckCanAppend can throw; the catch restores the form before rethrowing.
                        grid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        this.Form.IsTemporaryDisabled = false;
                        throw;
                    }
                    // Stops once the row index reaches the grid's row count, so records left over
                    // are not bound.
                    if (rowIndex >= grid.RowCount)
                    {
                        break;
                    }
                    if ((rowIndex < 500) && (rowIndex < (grid.RowCount - 1)))
                    {
                        grid.ModifyRowData(rowIndex, rowData, true);
                    }
                    else if ((rowIndex == 499) && (rowIndex == (grid.RowCount - 1)))
                    {
                        grid.ModifyRowData(rowIndex, rowData, true);
                    }
                    else
                    {
                        grid.ModifyRowData(rowIndex, rowData, true);
                    }
                    rowIndex++;
                }
            }
            this.Form.IsTemporaryDisabled = false;
        }

        /// <summary>
        /// A grid reset rebuilds its columns, so the period columns are re-added for the current
        /// SPICount.
        /// </summary>
        public void DoAfterReset(object sender, EventArgs e)
        {
            if (SPICount > 0)
            {
                this.AddCol(SPICount);
            }
        }

        /// <summary>
        /// Clears the selected row's data rather than removing the row, in line with the cancelled
        /// delete above.
        /// </summary>
        internal void DoKWDelClick(object sender, EventArgs e)
        {
            if (!this.Form.MainGrid.IsEnabled)
            {
                return;
            }
            this.Form.MainGrid.ClearSelectedRowData();

        }

        /// <summary>
        /// The menu item's Tag picks the mode: "AVG" splits each row's total evenly and "PER"
        /// splits it by percentages entered in a dialog.
        /// </summary>
        internal void DoPlanAllotClick(object sender, EventArgs e)
        {
            if (!this.Form.MainGrid.IsEnabled)
            { return; }
            // Allotment acts on the grid's saved row data and refreshes the grid with those same
            // rows.
            string operate = (sender as GraspMenuItem).Tag.ToString();
            IList list = this.Form.MainGrid.SaveData();

            // 表体没有数据时不分配
            if (list.Count == 0)
            {
                return;
            }
            switch (operate)
            {
                case "AVG":
                    foreach (IHashObject item in list)
                    {
                        decimal totals = item.GetValue<decimal>("jhzetotal", 0);
                        // Each period gets the rounded even share and the last period takes the
                        // remainder. If FormatTotal rounds to two places, 1000 over 3 gives
                        // 333.33, 333.33 and 333.34.
                        decimal SPitemTotal = SPICount == 0 ? 0 : FormatData.FormatTotal(totals / SPICount);
                        for (int i = 1; i < SPICount; i++)
                        {
                            item["total_" + i.ToString()] = SPitemTotal;
                        }
                        // Taking the remainder makes the periods add back to the row total
                        // exactly, despite rounding.
                        item["total_" + SPICount.ToString()] = FormatData.FormatTotal(totals - (SPitemTotal * (SPICount - 1)));
                    }
                    this.Form.MainGrid.Refresh(list);
                    break;
                case "PER":
                    // The dialog gets the period count so it can offer one percentage per period.
                    SalePlanPerAllotAction action = new SalePlanPerAllotAction();
                    action.PageParams["spicount"] = this.SPICount;
                    action.ExecuteModal();
                    // The Ok handler reads the first row of the dialog's data as percentages named
                    // allot1 to allotN, and applies them to every grid row.
                    action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object send, System.ComponentModel.CancelEventArgs arg)
                    {
                        if (action.AllotDataSource.Count > 0)
                        {
                            IHashObject Values = action.AllotDataSource[0] as HashObject;
                            foreach (IHashObject row in list)
                            {
                                decimal Jhzetotal = row.GetValue<decimal>("jhzetotal", 0);
                                decimal exactSum = 0;
                                decimal allotted = 0;
                                for (int i = 1; i <= this.SPICount; i++)
                                {
                                    // Each period becomes total × percentage ÷ 100. The running
                                    // sum is rounded and the periods already given are taken off,
                                    // so the rounding remainder is carried forward and the periods
                                    // add up to the rounded share of the total.
                                    exactSum += Jhzetotal * Values.GetValue<decimal>("allot" + i.ToString()) / 100;
                                    // Worked example, rounding to two places: a total of 100 split
                                    // 33.333, 33.333 and 33.334 gives 33.33, then 66.67 - 33.33 =
                                    // 33.34, then 100.00 - 66.67 = 33.33.
                                    decimal finalValue = FormatData.FormatTotal(exactSum) - allotted;
                                    allotted += finalValue;
                                    row["total_" + i.ToString()] = finalValue;
                                }
                            }
                            this.Form.MainGrid.Refresh(list);
                        }
                    });

                    break;

            }

        }
    }
}
