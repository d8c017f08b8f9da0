/*
 * Report page that lists price adjustment batches in Grid and the product lines of the selected
 * batch in Grid2, and lets the user query, edit prices, void or restore a line, and audit a batch.
 * Two page parameters drive it: "formstate" sets the title, the menu ID and whether the edit, void
 * and audit buttons show, and "mode" sets the grid configurations, the warehouse columns and which
 * rights are checked. Selecting a Grid row stores its vchcode in PageParams and reloads Grid2 from
 * the server. Extra price columns are built from a server list and named through CovertPRTypeID,
 * and CustomPriceType moves their values between the selected Grid2 line and the edit dialog under
 * the same "f"-prefixed names. The edit, void and audit paths each check PriceAuditOption,
 * operator rights and the server's audit state before calling the service.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using CarpaClientScheme.Report;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using Carpa.Collections;
using System;
using CarpaClient.Report.ReportPage;
using SelneFen.Report.ReportPage;
using CarpaClient.Vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// 待审核的物价调整
    /// Params:
    /// vchtype: VchType
    /// formstate: FormState
    /// </summary>
    public class WaitForPriceAudit : ReportPage<CarpaServer.Report.Proxy.WaitForPriceAuditServiceProxy>
    {
        #region 变量
        /// <summary>
        /// Data fields of the price columns added by SetPriceField; col_GetDisplayText formats a
        /// cell only when its column's field is in this list.
        /// </summary>
        private List<string> custPriceCols = new List<string>();//动态列
        /// <summary>
        /// Maps each added price column's display name to its data field, filled by SetPriceField;
        /// Dictionary.Add throws if the server list repeats a display name.
        /// </summary>
        private IDictionary<string, string> priceCol = new Dictionary<string, string>();
        #endregion 变量
        #region 属性
        private int vchtype { get { return PageParams.GetValue<int>("vchtype"); } }
        /// <summary>
        /// Compared against "Audit" and "NoAudit" below; any value other than "Audit" hides the
        /// edit, void and audit buttons and gives the history title.
        /// </summary>
        private string FormState { get { return PageParams.GetValue<string>("formstate"); } }
        /// <summary>
        /// 物价调整审核设置
        /// </summary>
        private bool PriceAuditOption
        {
            // When this system option is false, EditPrice, DoUndo, DoAudit and ModifyOrAudit
            // return without doing anything.
            get { return SysCon.GetSysCon(99); }
        }
        /// <summary>
        /// 是否按仓库调整
        /// </summary>
        public bool IsKtype
        {
            // True only when the "mode" parameter reads as the string "2"; it adds the warehouse
            // query fields, passes ktypeid to the edit dialog and leaves recprice untouched after
            // an edit.
            get { return PageParams.GetValue<string>("mode") == "2"; }
        }
        #endregion 属性
        #region 方法

       
        /// <summary>
        /// 初始化页
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            MainAction.isTree = false;
            // Mode 1 gives one pair of grid configuration IDs; any other mode gives the other
            // pair.
            if (PageParams.GetValue<int>("mode") == 1)
            {
                MainForm.Grid.ConfigID = 1119;
                MainForm.Grid2.ConfigID = 1163;
            }
            else
            {
                MainForm.Grid.ConfigID = 1122;
                MainForm.Grid2.ConfigID = 1164;
            }
        }
        #region 界面设置
        /// <summary>
        /// 菜单ID
        /// </summary>
        public override int Limit()
        {
            // The menu ID depends only on whether the page is in the "Audit" state.
            int limit = FormState == "Audit" ? 789 : 791;
            return limit;
        }
        /// <summary>
        /// 报表权限
        /// </summary>
        /// <returns></returns>
        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return CarpaServer.Common.Proxy.OperatorLimit.PriceType;
        }
        /// <summary>
        /// 查询表列
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            List<Column> columns = new List<Column>();
            columns.Add(HHColumn.TextColumn("调整时间", "updatedt", true, true, HorizontalAlignment.Left, 0));
            // The cast assumes EtypeColumn returns an XWBaseInfoColumn; AllowExpand is turned off
            // on it so the column cannot be expanded.
            XWBaseInfoColumn cm = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "调整人", "inputno", true, true, "*@#$%8", false);
            cm.AllowExpand = false;
            columns.Add(cm);
            // The warehouse column appears for every mode except 1, so the batch list shows which
            // warehouse each adjustment targets.
            if (PageParams.GetValue<int>("mode") != 1)
            {
                columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            }
            DropDownColumn combo1 = new DropDownColumn { Caption = "是否审核", DataField = "auditstate" };
            combo1.Items.Add(new ListItem { Text = "否", Value = 0 });
            combo1.Items.Add(new ListItem { Text = "是", Value = 1 });
            columns.Add(combo1);

            // Auditor and audit time columns are shown unless the page is in the "NoAudit" state.
            if (FormState != "NoAudit")
            {
                cm = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "审核人", "auditno", true, true, "*@#$%8", false);
                cm.AllowExpand = false;
                columns.Add(cm);
                columns.Add(HHColumn.TextColumn("审核时间", "auditdt", true, true, HorizontalAlignment.Left, 0));
            }
            // Hidden columns keep vchcode and mode in each row; Grid_SelectionChanged,
            // ModifyOrAudit and CanCancel read vchcode from the selected Grid row.
            columns.Add(HHColumn.TextColumnVis("vchcode", false, true));
            columns.Add(HHColumn.TextColumnVis("mode", false, true));
            return columns;
        }
        /// <summary>
        /// 报表列
        /// </summary>
        /// <returns></returns>
        public override void AppendGrid2Columns()
        {
            base.AppendGrid2Columns();
            // Here the warehouse column is added only for mode 2, while AppendGridColumns adds it
            // to Grid for any mode other than 1.
            if (PageParams.GetValue<int>("mode") == 2)
            {
                MainForm.Grid2.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            }
            MainForm.Grid2.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            MainForm.Grid2.Columns.Add(HHColumn.TextColumn("计量单位", "unit1", true, true, HorizontalAlignment.Left, 0));
            // The read-only state column holds the void flag (0 not voided, 1 voided) that
            // Grid2_SelectionChanged and ModifyOrAudit read.
            DropDownColumn combo0 = new DropDownColumn() { Caption = "是否作废", DataField = "state" };
            combo0.Items.Add(new ListItem { Text = "否", Value = 0 });
            combo0.Items.Add(new ListItem { Text = "是", Value = 1 });
            combo0.IsReadOnly = true;
            MainForm.Grid2.Columns.Add(combo0);
            MainForm.Grid2.Columns.Add(HHColumn.TextColumn("调整时间", "updatedt", true, true, HorizontalAlignment.Left, 0));
            // Price columns come after the fixed ones and before the hidden fields, so their order
            // follows the server's price type list.
            SetPriceField(MainForm.Grid2.Columns);
            // Hidden vchcode and unitid are read from the selected detail line by EditPrice and
            // ModifyOrAudit.
            MainForm.Grid2.Columns.Add(HHColumn.TextColumnVis("vchcode", false, true));
            MainForm.Grid2.Columns.Add(HHColumn.TextColumnVis("mode", false, true));
            MainForm.Grid2.Columns.Add(HHColumn.TextColumnVis("unitid", false, true));
        }

        /// <summary>
        /// 设置价格字段
        /// </summary>
        /// <param name="columns"></param>
        public void SetPriceField(DataGridColumnCollection columns)
        {
            //取零售价类型
            IList prclist = Service.SelectSaveTmptab(IsKtype);
            // One number column per price type returned by SelectSaveTmptab; IsKtype selects the
            // warehouse-mode list on the server side.
            foreach (IHashObject item in prclist)
            {
                // The data field comes from CovertPRTypeID, so the column binds to the same field
                // name that CustomPriceType and EditPrice use for that price type.
                XWNumberColumn cm = HHColumn.PriceColumn(item.GetValue<string>("prdisname"), CovertPRTypeID(item.GetValue<string>("prtypeid")), true, true) as XWNumberColumn;
                // Every added price column shares one display handler, which only overrides the
                // text for 0 and -1.
                cm.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(col_GetDisplayText);
                columns.Add(cm);
                custPriceCols.Add(CovertPRTypeID(item.GetValue<string>("prtypeid")));
                priceCol.Add(item.GetValue<string>("prdisname"), CovertPRTypeID(item.GetValue<string>("prtypeid")));
            }
        }
        /// <summary>
        /// 去掉零售价0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void col_GetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            Column col = e.Column;
            // Only columns registered in custPriceCols are reformatted; other columns keep their
            // default text.
            if (!custPriceCols.Contains(col.DataField)) return;
            foreach (string fieldName in custPriceCols)
            {
                // The loop only acts on the entry equal to this column's field, and only when the
                // row actually has that key.
                if (row.ContainsKey(fieldName) && col.DataField == fieldName)
                {
                    // A value of 0 is shown as "0" and -1 as "/"; any other value, such as 12.5,
                    // keeps the column's normal formatted text.
                    if (row.GetValue<decimal>(fieldName, 0) == 0)
                    {
                        e.Text = "0";
                    }
                    else if (row.GetValue<decimal>(fieldName, 0) == -1)
                    {
                        e.Text = "/";
                    }
                }
            }
        }
        /// <summary>
        /// 设置价格类型
        /// </summary>
        /// <param name="fieldValue">价格类型字段</param>
        /// <returns></returns>
        public string CovertPRTypeID(string fieldValue)
        {
            // Known price type IDs map to fixed price fields, for example "0002" gives
            // "preprice1"; any other ID falls to the default and gets an "f" prefix, so "0105"
            // gives "f0105", the name CustomPriceType looks up in Grid2.
            string txt = "";
            switch (fieldValue)
            {
                case "0001": txt = "preprice4"; break;//首营价
                case "0002": txt = "preprice1"; break;//批发价
                case "0003": txt = "preprice2"; break;// 营销价
                case "0004": txt = "preprice3"; break;// 配送价
                case "0102": txt = "recprice"; break;                            //招标价
                case "0013": txt = "rationprice"; break;                              //指导价
                case "0103": txt = "minprice"; break;   //最低调价
                default: txt = "f" + fieldValue; break;
            }
            return txt;
        }

        #endregion
        #region 事件

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoQuery(object sender, EventArgs e)
        {
            // Builds a date range query form with an input-number field, plus a warehouse field in
            // warehouse mode, and shows it modally.
            InputBasePageAction pageAction = new InputBasePageAction();
            InputMode lable = new InputMode();
            lable.DataMode = InputDataMode.DateRange;
            lable.Lable.Add(InputUnit.StartDateUnit);
            lable.Units.Add(InputUnit.InputNoUnit);
            lable.Lable.Add(InputUnit.InputNoLable);
            if (IsKtype)
            {
                lable.Units.Add(InputUnit.KtypeUnit);
                lable.Lable.Add(InputUnit.KtypeLable);
            }
            pageAction.PageParams["mode"] = lable;
            // On OK the query result is merged into PageParams and Grid reloads on its current
            // page.
            pageAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject data = pageAction.result;
                // The "lable" entry is removed before copying so it is not added to PageParams;
                // the full result, label included, still goes to UpdateLable below.
                data.Remove("lable");
                data.CopyTo(PageParams);
                // The row and page index are captured before the refresh so the callback can
                // reselect the same row position once the page reloads.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                MainAction.UpdateLable(pageAction.result);
            });
            pageAction.ExecuteModal();
        }

        /// <summary>
        /// 表格双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to Grid.BeforeDataBind in InitPage; it takes no action.
        /// </summary>
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 绑定前对加载的数据预处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeGird2DataBind(object sender, EventArgs e)
        {
            // The sender is cast both to XWGrid, for its name, and to DataGrid, for its data
            // source, so the handler expects Grid2's control type.
            string gridname = (sender as XWGrid).Name;
            IList recordList = (sender as DataGrid).DataSource;
            foreach (IHashObject row in recordList)
            {
                ClientBillUtils.SetPtypeValue(row);
                string ktypeid = row.GetValue<string>("ktypeid", string.Empty);
                // Warehouse values are filled only for lines that carry a ktypeid, which are the
                // warehouse-mode lines.
                if (!string.IsNullOrEmpty(ktypeid))
                    ClientBillUtils.SetKtypeValue(row, ktypeid);
                // Each row is tagged with the name of the grid it is bound to.
                row["databind_gridname"] = gridname;
            }
            // Runs after every Grid2 load so the masking is applied to the newly loaded data.
            CheckLimit();

        }
        private void CheckLimit()
        {
            // When the operator holds the cost price right, nothing is masked.
            if (CarpaClient.Common.LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.CostPrice, 0))
            {
                return;
            }
            // Without that right, the total, cost price and margin columns of Grid2 are passed to
            // ReportCommon.ReplaceToMack.
            ReportCommon.ReplaceToMack(MainForm.Grid2, "total", "costprice", "mll");
            // recprice is passed as well only outside warehouse mode.
            if (!IsKtype)
            {
                ReportCommon.ReplaceToMack(MainForm.Grid2, "recprice");
            }
        }

        /// <summary>
        /// 查询形成后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowFilter = false;
            MainForm.Grid.AllowBaseInfoFilter = false;
            MainForm.Grid2.AllowFilter = false;
            MainForm.Grid2.AllowBaseInfoFilter = false;
            MainForm.Grid.AllowDistributing = true;
        }

        /// <summary>
        /// Wired to Grid.AfterDataBind in InitPage; it takes no action.
        /// </summary>
        private void Grid_AfterDataBind(object sender, EventArgs e)
        {
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            // With no selected batch both grids are refreshed with null, so Grid2 never shows
            // lines of a batch that is no longer selected.
            if (rowdata == null || rowdata.Count == 0)
            {
                MainForm.Grid.Refresh(null);
                MainForm.Grid2.Refresh(null);
                return;
            }
            // Loading the detail depends on the hidden vchcode column added to Grid.
            LoadDetailData(rowdata.GetValue<int>("vchcode"));
        }

        private void Grid2_SelectionChanged(object sender, EventArgs e)
        {
            IHashObject rowdata = MainForm.Grid2.SelectedRowData;
            // With no selected line the button caption keeps its last value.
            if (rowdata == null || rowdata.Count == 0)
            {
                return;
            }
            int state = rowdata.GetValue<int>("state", 0);
            // The void button is found by the name "CancelBtn" set in InitPage; a line with state
            // 0 shows "void" and a voided line shows "cancel void", matching the toggle in
            // ModifyOrAudit.
            MainForm.FindControl<GraspControls.GraspButton>("CancelBtn").Text = state == 0 ? "作废" : "取消作废";
        }

        private void LoadDetailData(int vchcode)
        {
            // vchcode is written into the shared PageParams, which Grid2's pager then sends to the
            // server to fetch that batch's lines.
            PageParams["vchcode"] = vchcode;
            // The current detail row and page are kept so the same row position is reselected
            // after the reload.
            int rowindex = MainForm.Grid2.SelectedRowIndex;
            int pageindex = MainForm.Grid2.Pager.PageIndex;
            MainForm.Grid2.Pager.RefreshPage(PageParams, pageindex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid2, rowindex);
            });
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoModify(object sender, EventArgs e)
        {
            CarpaClient.AppUtilsClient.CheckActiveThrowMessage();
            // Editing is allowed only on the pending-audit page.
            if (FormState != "Audit") return;
            EditPrice();
        }

        /// <summary>
        /// 作废/取消作废
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoUndo(object sender, EventArgs e)
        {
            IHashObject row = MainForm.Grid2.SelectedRowData;
            if (row == null || row.Count == 0) return;
            CarpaClient.AppUtilsClient.CheckActiveThrowMessage();
            // The option check comes after the active check and before the rights check, so with
            // the option off nothing further is checked.
            if (!PriceAuditOption) return;
            // Voiding checks the Change right under the same number that Limit returns for the
            // pending-audit page.
            if (!CarpaClient.Common.LimitUtils.Limit(789, CarpaServer.Common.Proxy.OperatorLimit.Change, 1))
            {
                return;
            }
            // CheckError receives true, with the "already audited" message, when CanCancel reports
            // the batch can no longer be changed.
            UIUtils.CheckError(!CanCancel(), "已审核的物价调整，不能修改！");
            ModifyOrAudit("C");
        }

        /// <summary>
        /// 物价调整审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAudit(object sender, EventArgs e)
        {
            //权限功能：物价调整过账审核权限
            IHashObject row = MainForm.Grid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            CarpaClient.AppUtilsClient.CheckActiveThrowMessage();
            if (!PriceAuditOption) return;
            // Auditing checks the cost price right under its own number, not the menu ID used for
            // voiding.
            if (!CarpaClient.Common.LimitUtils.Limit(790, CarpaServer.Common.Proxy.OperatorLimit.CostPrice, 1))
            {
                return;
            }
            UIUtils.CheckError(!CanCancel(), "已审核的物价调整，不能修改！");
            // The audit runs only if the user confirms; the message warns that an audited
            // adjustment takes effect and cannot be un-audited.
            GraspMessageBox.Confirm("物价调整记录审核后即将生效，且不能反审核，请确认是否继续？",
                (ok) =>
                {
                    if (ok)
                        ModifyOrAudit("A");
                });

        }

        /// <summary>
        /// 价格修改/调整保存入口
        /// </summary>
        private void EditPrice()
        {
            // The checks run in order: a selected detail line, the audit option, the mode's Change
            // right, a non-empty product, the page's Change right, a line that is not voided and a
            // batch that is not yet audited.
            IHashObject rowdata = MainForm.Grid2.SelectedRowData;
            if (rowdata == null || rowdata.Count == 0) return;
            if (!PriceAuditOption) return;
            int mode = PageParams.GetValue<int>("mode");
            string ptypeid = rowdata.GetValue<string>("ptypeid", string.Empty);
            string ktypeid = rowdata.GetValue<string>("ktypeid", string.Empty);
            string vchcode = rowdata.GetValue<string>("vchcode", string.Empty);
            // Mode 2 checks its Change right under one number and any other mode under another.
            if (mode == 2)
            {
                if (!CarpaClient.Common.LimitUtils.Limit(456, CarpaServer.Common.Proxy.OperatorLimit.Change, 1))
                {
                    return;
                }
            }
            else if (!CarpaClient.Common.LimitUtils.Limit(373, CarpaServer.Common.Proxy.OperatorLimit.Change, 1))
            {
                return;
            }
            if (rowdata.GetValue<string>("ptypeid") == string.Empty) return;
            if (!CarpaClient.Common.LimitUtils.Limit(789, CarpaServer.Common.Proxy.OperatorLimit.Change, 1))
            {
                return;
            }
            // GetAuditDlyState returning 1 for this product, warehouse and batch means the line is
            // voided, and editing stops.
            UIUtils.CheckError(Service.GetAuditDlyState(ptypeid, ktypeid, vchcode, mode.ToString()) == 1, "已作废的调整记录，不能修改！");
            UIUtils.CheckError(!CanCancel(), "已审核的物价调整，不能修改！");

            IHashObject pageParams = new HashObject();
            pageParams["preprice1"] = rowdata.GetValue<string>("preprice1");
            pageParams["preprice2"] = rowdata.GetValue<string>("preprice2");
            pageParams["preprice3"] = rowdata.GetValue<string>("preprice3");
            pageParams["preprice4"] = rowdata.GetValue<string>("preprice4");
            pageParams["minprice"] = rowdata.GetValue<string>("minprice");
            pageParams["recprice"] = rowdata.GetValue<string>("recprice");
            pageParams["rationprice"] = rowdata.GetValue<string>("rationprice");
            pageParams["typeid"] = rowdata.GetValue<string>("ptypeid");
            pageParams["ucode"] = rowdata.GetValue<string>("unitid");
            if (IsKtype)
            {
                pageParams["ktypeid"] = rowdata.GetValue<string>("ktypeid");
            }
            pageParams["mode"] = PageParams.GetValue<int>("mode");
            pageParams["vchcode"] = vchcode;
            // "G" adds each custom price type's current value from the selected detail line, keyed
            // by its bare price type ID.
            CustomPriceType("G", ref pageParams);
            PriceModifyAction pageAction = new PriceModifyAction();
            // The dialog works on a clone, so the fields set here are unchanged if the user
            // cancels.
            pageAction.PageParams = pageParams.Clone();
            pageAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                // After OK the dialog's parameters replace the local ones, and the fixed save
                // fields are then overwritten: cmode "W", blank descriptive fields and a zero
                // member price.
                pageParams = pageAction.PageParams;
                pageParams["cmode"] = "W";
                pageParams["typeid"] = rowdata.GetValue<string>("ptypeid");
                pageParams["ucode"] = rowdata.GetValue<string>("unitid");
                pageParams["usercode"] = "";
                pageParams["fullname"] = "";
                pageParams["type"] = "";
                pageParams["standard"] = "";
                pageParams["area"] = "";
                pageParams["unit1"] = "";
                pageParams["begindate"] = "";
                pageParams["enddate"] = "";
                pageParams["memprice"] = 0.00;
                pageParams["operatorid"] = CarpaClient.UserInfo.UserID;
                pageParams["vchcode"] = vchcode;
                // A return value of 0 is treated as success; only then is the grid row updated,
                // the page refreshed and a log written.
                if (Service.ModifyOneData(pageParams) == 0)
                {
                    rowdata["preprice1"] = pageParams.GetValue<string>("preprice1");
                    rowdata["preprice2"] = pageParams.GetValue<string>("preprice2");
                    rowdata["preprice3"] = pageParams.GetValue<string>("preprice3");
                    rowdata["preprice4"] = pageParams.GetValue<string>("preprice4");
                    rowdata["minprice"] = pageParams.GetValue<string>("minprice");
                    // recprice is copied back only outside warehouse mode.
                    if (!IsKtype)
                    {
                        rowdata["recprice"] = pageParams.GetValue<string>("recprice");
                    }
                    double bb = rowdata.GetValue<double>("preprice1", 0);
                    // The margin is (preprice1 - costprice) / preprice1 * 100; for example
                    // preprice1 10 and costprice 8 give "20", and a preprice1 of 0 gives an empty
                    // string instead of dividing by zero.
                    rowdata["mll"] = bb == 0 ? "" : ((rowdata.GetValue<double>("preprice1", 0) - rowdata.GetValue<double>("costprice", 0)) / bb * 100).ToString();
                    rowdata["rationprice"] = pageParams.GetValue<string>("rationprice");
                    // "S" writes the edited custom price values from pageParams back into the
                    // selected detail line's "f"-prefixed fields.
                    CustomPriceType("S", ref pageParams);
                    int rowIndex = MainForm.Grid.SelectedRowIndex;
                    // The batch list is refreshed on its current page and the previous row index
                    // is reselected, which also reloads the detail through SelectionChanged.
                    MainForm.Grid.Pager.RefreshPage(PageParams, MainForm.Grid.Pager.PageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                        });
                    // The log entry uses the page title and the "modify" action text.
                    CarpaClient.Common.BusinessComm.WriteLog(MainForm.Title, "修改", "", 0);
                }
            });
            pageAction.ExecuteModal();
        }

        /// <summary>
        /// 价格调整3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid3_RowDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a detail line edits it only on the pending-audit page, the same rule
            // as the modify button.
            if (FormState != "Audit") return;
            EditPrice();
        }

        /// <summary>
        /// 修改/审核操作
        /// </summary>
        /// <param name="cMode"></param>
        private void ModifyOrAudit(string cMode)
        {
            IHashObject Grid2Row = MainForm.Grid2.SelectedRowData;
            // A Grid batch must be selected for both modes, since "A" reads its vchcode and
            // CanCancel is checked against it.
            if (MainForm.Grid.SelectedRowData == null || MainForm.Grid.SelectedRowData.Count == 0) return;
            if (!PriceAuditOption) return;
            int mode = PageParams.GetValue<int>("mode");
            // In mode "C" the product, warehouse and batch come from the selected detail line; in
            // "A" they stay empty and only the batch from Grid is sent.
            string ptypeid = cMode == "C" ? Grid2Row.GetValue<string>("ptypeid", string.Empty) : "";
            string ktypeid = cMode == "C" ? Grid2Row.GetValue<string>("ktypeid", string.Empty) : "";
            string vchcode = cMode == "C" ? Grid2Row.GetValue<string>("vchcode", string.Empty) : "";
            IHashObject param = new HashObject();
            param["cmode"] = cMode;
            param["vchcode"] = cMode == "C" ? vchcode : MainForm.Grid.SelectedRowData.GetValue<string>("vchcode");
            param["ptypeid"] = cMode == "C" ? ptypeid : "";
            param["ktypeid"] = cMode == "C" ? ktypeid : "";
            // unitid is read from the detail line only in "C" mode; "A" sends 0.
            param["unitid"] = cMode == "C" ? Grid2Row.GetValue<int>("unitid") : 0;
            param["mode"] = mode;
            // "C" sends the opposite of the line's current state, so 0 becomes 1 (void) and 1
            // becomes 0 (restore); "A" always sends 0.
            param["state"] = cMode == "C" ? (Grid2Row.GetValue<int>("state") == 0 ? 1 : 0) : 0;
            param["operatorid"] = CarpaClient.UserInfo.UserID;
            int rowIndex = MainForm.Grid.SelectedRowIndex;
            // The grid is updated in the service callback: "C" reloads only the detail of the same
            // batch, "A" refreshes the batch list and reselects the row index captured above.
            Service.ModifyOrAuditPriceAudit(param, data =>
            {
                if (cMode == "C")
                {
                    LoadDetailData(param.GetValue<int>("vchcode"));
                }
                else
                {
                    MainForm.Grid.Pager.RefreshPage(PageParams, MainForm.Grid.Pager.PageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                        });
                }
            });
        }
        /// <summary>
        /// 判断是否可审核/取消审核
        /// </summary>
        /// <returns></returns>
        private bool CanCancel()
        {
            // The selected Grid batch's vchcode and the "mode" string go to the server, and a
            // result of 0 means the batch may still be changed.
            return Service.CanAuditcancel(MainForm.Grid.SelectedRowData.GetValue<string>("vchcode"), PageParams.GetValue<string>("mode")) == 0;
        }
        #region 自定义价格类型
        /// <summary>
        /// typeStr "G" reads values into obj and "S" writes them out of obj; obj itself is never
        /// reassigned, only its entries.
        /// </summary>
        public void CustomPriceType(string typeStr, ref IHashObject obj)
        {
            // The price type list is fetched from the server on every call, once when the edit
            // dialog opens and once after a save.
            IList plist = Service.SelectPriceType();
            // The values come from the selected Grid2 line, not the Grid row.
            IHashObject rowdata = MainForm.Grid2.SelectedRowData;
            foreach (IHashObject item in plist)
            {
                // Only price types with an "f" column in the detail grid are copied. "G" reads them
                // from the selected detail line into obj; "S" writes the edited values back to that
                // line.
                if (MainForm.Grid2.FindColumn("f" + item.GetValue<string>("prtypeid")) != null)
                {
                    if (typeStr == "G")
                    {
                        // For price type "0105", the value of column "f0105" is stored in obj
                        // under "0105".
                        obj[item.GetValue<string>("prtypeid")] = rowdata.GetValue<string>("f" + item.GetValue<string>("prtypeid"));
                    }
                    if (typeStr == "S")
                    {
                        // The value is written back as a double read from obj under the bare price
                        // type ID.
                        rowdata["f" + item.GetValue<string>("prtypeid")] = obj.GetValue<double>(item.GetValue<string>("prtypeid"));
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void InitPage()
        {
            string pageTitle = string.Empty;
            // Any state other than "Audit" uses the adjustment history title; DoPageLoaded repeats
            // the same choice for the print name.
            if (FormState == "Audit") pageTitle = "待审核物价调整";
            else pageTitle = "物价调整历史";
            MainForm.Grid2.IsVisible = true;
            MainForm.Grid.ShowFooter = false;
            MainForm.Grid2.AllowExpression = false;
            MainForm.PageTitle.Text = pageTitle;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.Screening.IsVisible = false;
            MainForm.Grid.AllowFilter = false;
            var queryBtn = new GraspControls.GraspButton();
            queryBtn.Text = "查询条件";
            queryBtn.Name = "queryBtn";
            queryBtn.Click += new EventHandler(DoQuery);
            MainForm.Controls.Add(queryBtn);
            MainForm.BottomLeft.Items.Add(queryBtn);
            // The query button is hidden only for mode 1 on the pending-audit page.
            queryBtn.IsVisible = !(PageParams.GetValue<int>("mode") == 1 && FormState == "Audit");
            var modifyBtn = new GraspControls.GraspButton();
            modifyBtn.Text = "修改";
            modifyBtn.Name = "ModifyBtn";
            modifyBtn.Click += new EventHandler(DoModify);
            MainForm.Controls.Add(modifyBtn);
            MainForm.BottomLeft.Items.Add(modifyBtn);
            var undoBtn = new GraspControls.GraspButton();
            undoBtn.Text = "作废";
            // Grid2_SelectionChanged finds this button by the name "CancelBtn" to switch its
            // caption, so the name must match.
            undoBtn.Name = "CancelBtn";
            undoBtn.Click += new EventHandler(DoUndo);
            MainForm.Controls.Add(undoBtn);
            MainForm.BottomLeft.Items.Add(undoBtn);
            var auditBtn = new GraspControls.GraspButton();
            auditBtn.Text = "审核";
            auditBtn.Name = "AuditBtn";
            auditBtn.Click += new EventHandler(DoAudit);
            MainForm.Controls.Add(auditBtn);
            MainForm.BottomLeft.Items.Add(auditBtn);
            // On the history page only the query button stays usable.
            if (FormState != "Audit")
            {
                modifyBtn.IsVisible = false;
                undoBtn.IsVisible = false;
                auditBtn.IsVisible = false;
            }
            // DoGridDoubleClick is attached to Grid row double-click but takes no action; edits
            // come from Grid2 double-click instead.
            MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeDataBind);
            MainForm.Grid.AfterDataBind += new EventHandler(Grid_AfterDataBind);
            MainForm.Grid.SelectionChanged += new EventHandler(Grid_SelectionChanged);
            // Grid2's BeforeDataBind fills product and warehouse values and applies the cost
            // masking on every detail load.
            MainForm.Grid2.BeforeDataBind += new EventHandler(DoBeforeGird2DataBind);
            MainForm.Grid2.SelectionChanged += new EventHandler(Grid2_SelectionChanged);
            MainForm.Grid2.RowDoubleClick += new EventHandler(Grid3_RowDoubleClick);
        }
        /// <summary>
        /// 界面完全加载后处理
        /// </summary>
        public override void DoPageLoaded()
        {
            base.DoPageLoaded();
            string pageTitle = string.Empty;
            if (FormState == "Audit") pageTitle = "待审核物价调整";
            else pageTitle = "物价调整历史";
            MainForm.PrintReport.ReportName = pageTitle;
            // Printing uses the detail grid, not the batch list.
            MainForm.PrintReport.Grid = "Grid2";
        }
        /// <summary>
        /// 设置页面帮助文件名，该帮助文件在ClientApp/Help目录中
        /// </summary>
        /// <returns></returns>
        public override string HelpFileName()
        {
            // The help file name depends only on whether the page is in warehouse mode.
            if (!IsKtype)
                return "物价管理";
            else
                return "仓库物价管理";
        }

        #endregion
        #endregion
    }
}
