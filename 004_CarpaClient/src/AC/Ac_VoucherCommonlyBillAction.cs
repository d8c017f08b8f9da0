/*
 * Runs an accounting voucher entry page: it loads the form layout, sets up the account and branch
 * selectors, checks the header and detail rows, and saves through the service proxy. Grid key,
 * begin-edit and summary handlers keep each detail row's lendprice and loanprice amounts
 * one-sided. The space key moves the typed amount to the opposite column, '=' fills the balancing
 * difference, and begin-edit refuses the opposite column once one side is nonzero. The fts
 * dictionary records, per row index, which amount column was last filled; form totals come from
 * the grid column summaries. Interface members in the last region have empty bodies or return
 * null, except QueryBaseInfo, which forwards to the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.AC.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.AC
{
    /// <summary>
    /// Page action for the voucher form that also serves as the IVoucherService and IGoodsService
    /// passed to the grid's account selectors (see InitGrid and InitSelectors).
    /// </summary>
    public class Ac_VoucherCommonlyBillAction : PageAction<Ac_VoucherCommonlyBillForm, Ac_VoucherCommonlyBillServiceProxy>, IVoucherService, IGoodsService 
    {
        //厂方式回车标识
        bool isKeyPress = false;

        /// <summary>
        /// Hands an existing form to the base page action.
        /// </summary>
        public Ac_VoucherCommonlyBillAction(Ac_VoucherCommonlyBillForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Parameterless form; the base class can then obtain the form through CreateForm.
        /// </summary>
        public Ac_VoucherCommonlyBillAction()
        {
        }

        protected override Ac_VoucherCommonlyBillForm CreateForm()
        {
            // Builds the form from the gaml layout stored under the AC folder.
            return GamlReader.LoadForm<Ac_VoucherCommonlyBillForm>("AC/Ac_VoucherCommonlyBill.gaml");
        }

        #region 字段

        /// <summary>
        /// 借差
        /// </summary>
        private decimal _lendTotal;
        /// <summary>
        /// 贷差
        /// </summary>
        private decimal _loanTotal;
        /// <summary>
        /// 每行金额类型列（借/贷）
        /// </summary>
        private Dictionary<int, string> fts;

        #endregion

        #region 属性
        /// <summary>
        /// HashSettings对象
        /// </summary>
        protected IHashObject GetConfig
        {
            // Reads the "config" entry from the server context; the `as` cast yields null when the
            // entry is not an IHashObject. InheritRowValue reads "isinherit" from it.
            get { return ServerContext["config"] as IHashObject; }
        }
        /// <summary>
        /// Map from grid row index to the amount column ("lendprice" or "loanprice") that was last
        /// filled by the space key; it is created lazily in SetMoneyField.
        /// </summary>
        private Dictionary<int, string> CurrMoneyField
        {
            get { return fts; }
            set { fts = value; }
        }


        /// <summary>
        /// Debit total, rounded to two places both when stored and when read, so values written
        /// from grid summaries reach the form already rounded.
        /// </summary>
        protected decimal LendTotal
        {
            get
            {
                return GetDecimalDigits(_lendTotal, 2);
            }
            set
            {
                _lendTotal = GetDecimalDigits(value, 2);
            }
        }
        /// <summary>
        /// 贷差
        /// </summary>
        protected decimal LoanTotal
        {
            get
            {
                return GetDecimalDigits(_loanTotal, 2);
            }
            set
            {
                // Stored rounded, the same as LendTotal.
                _loanTotal = GetDecimalDigits(value, 2);
            }
        }

        #endregion

        #region IGoodsService 成员
        /// <summary>
        /// Goods-service members return null because this page has no goods rows.
        /// </summary>
        public IHashObject GetDefaultCargo(string typeid)
        {
            return null;
        }

        public IHashObject GetStockName(string typeid)
        {
            return null;
        }

        #endregion

        #region 页面加载
        public override void Initialize()
        {
            base.Initialize();
            // Order matters: the UI state is applied before the grid and selectors are wired.
            // Editing is enabled only when "showsourcebill" is 0 (the default), and the save
            // button is shown unless "ismodify" is -1; for example showsourcebill=1 with ismodify
            // absent gives a read-only grid with a visible save button.
            RefreshUI(PageParams.GetValue<int>("showsourcebill", 0) == 0, PageParams.GetValue<int>("ismodify", 0) != -1);
            InitGrid();
            InitSelectors(new XWSelectorEdit[] { Form.Subsite }, BillType.Ac_VoucherCommonlyBill);
            // The work below waits until the form has loaded, so the grid already holds its bound
            // rows when they are rewritten.
            Form.Loaded += (sender, e) =>
            {
                Form.Grid.AfterDataBind += (sender1, e1) =>
                {
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        var lendPrice = (sender1 as XWGrid).FindColumn("lendprice").SummaryValue ?? 0;
                        var loanPrice = (sender1 as XWGrid).FindColumn("loanprice").SummaryValue ?? 0;
                    });
                };

                // For a voucher opened with actiontype "refrence", both amounts are blanked in
                // every non-empty row while the other row fields are kept. The comparison is
                // exact, so any other spelling skips this step.
                if (PageParams.ContainsKey("actiontype") && PageParams.GetValue<string>("actiontype").Equals("refrence"))
                {
                    var data = Form.Grid.SaveData();
                    for (int p = 0; p < data.Count; p++)
                    {
                        HashObject item = data[p] as HashObject;
                        if (item != null && item.Count > 0)
                        {
                            item["lendprice"] = null;
                            item["loanprice"] = null;
                            Form.Grid.ModifyRowData(p, item, true);
                        }
                    }
                }
            };

            // The branch selector is hidden for client versions listed in V3VersionList.
            if (AppUtilsClient.V3VersionList.Contains(AppUtilsClient.CruVer))
            {
                Form.Subsite.Visibility = Visibility.Collapsed;
            }
        }

        public void doLoaded(object sender, EventArgs e)
        {

        }
        #endregion

        #region 保存

        public void doVoucherCommonlyBillSave(object sender, EventArgs e)
        {
            // The bill is taken from the form, and it is saved only after every header and detail
            // check passes.
            var bill = Form.SaveData(false, true);

            if (!CheckData(bill))
                return;
            doSave(bill, e);
        }

        public void doSave(IHashObject bill, EventArgs e)
        {
            // Save is asynchronous. A null result shows nothing and leaves the form unchanged;
            // otherwise the follow-up runs after the success message is dismissed.
            Service.Save(bill, result =>
            {
                if (result != null)
                {
                    MessageBox.Show("凭证保存成功", delegate
                    {
                        // The new billnumberid is written to both the form and PageParams, and
                        // showsourcebill is set to 1, before the page either closes or resets.
                        Form.BillNumberId.Value = result["billnumberid"];
                        PageParams["showsourcebill"] = 1;
                        PageParams["isquerymodify"] = 0;
                        PageParams["billnumberid"] = result["billnumberid"];

                        // Edit, red-word and reference sessions close the form after saving, while
                        // a plain new entry clears it for the next voucher. The default "" keeps
                        // Equals from running on null when actiontype is absent.
                        if (PageParams.ContainsKey("edit") || PageParams.ContainsKey("doredword") || PageParams.GetValue<string>("actiontype","").Equals("refrence"))
                            Form.Close(true);
                        else
                        {
                            NewFormBill();
                        }
                    });
                }
            });
        }


        private void NewFormBill()
        {
            // Resets the header fields to empty, sets billnumberid to "-1" and both totals to 0,
            // and clears every grid row; the PageParams values set after saving stay as they are.
            Form.BillNumberId.Value = "-1";
            Form.LendTotal.Value = 0;
            Form.LoanTotal.Value = 0;
            Form.BillCode.Value = "";
            Form.BillName.Value = "";
            Form.AttachfileCount.Value = "";
            Form.FComment.Value = "";
            Form.Grid.Clear();
            //单据编号获取焦点
            Form.BillCode.Focus();
        }
        #endregion

        #region 验证数据
        private bool CheckData(IHashObject bill)
        {
            // The detail checks run only when the header passes, so at most one alert appears per
            // save attempt.
            return CheckHead(bill) && CheckDetail(bill);
        }
        private bool CheckHead(IHashObject bill)
        {
            // ContainsValue returns true when the field is missing, so each branch handles one
            // absent field and returns the result of CursorControl.CheckControl after focusing
            // that control. Order: code, name, voucher word, then branch status.
            if (UIUtils.CheckAlert(ContainsValue(bill, "billcode"), "请输入凭证编码!"))//如果单据编号为空
            {
                return CursorControl.CheckControl(Form.BillCode);//单据编码获取焦点
            }
            else if (UIUtils.CheckAlert(ContainsValue(bill, "billname"), "请输入凭证名称!"))//如果名称为空
            {
                return CursorControl.CheckControl(Form.BillName);//单据名称获取焦点
            }
            else if (UIUtils.CheckAlert(ContainsValue(bill, "vgid"), "请选择凭证字!"))//如果凭证字为空
            {
                return CursorControl.CheckControl(Form.VGId);//凭证字获取焦点
            }
            else if (UIUtils.CheckAlert(!Service.CheckStypeIsStop(Form.Subsite.Value.ToString()), "该分支机构已经被停用，请重新选择!"))
            {
                return CursorControl.CheckControl(Form.Subsite);
            }

            var details = bill["details"] as IList;//获取单据中的分录
            //如果分录中没有填写明细则让焦点定位到第一个分录的摘要列
            if (UIUtils.CheckAlert(details.Count == 0, "没有填写明细！"))
            {
                Form.Grid.Focus();
                Form.Grid.SelectedRowIndex = 0;
                Form.Grid.FocusSelectedRowColumn("explain");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Walks the detail rows in order and stops at the first failure, focusing the bad cell.
        /// Row numbers in messages are one-based: a missing account code on index 0 reports row 1.
        /// </summary>
        private  bool CheckDetail(IHashObject bill)
        {
            var details = bill["details"] as IList;
            int row = 0;
            string message = "单据明细第{0}行没有填写{1}!";
            // Per row the order is: code, name, explain (only when SysData.Acsummary is on), the
            // two-entry rule, then auxiliary accounting.
            foreach (IHashObject item in details)
            {
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.GetValue<string>("usercode", "")), string.Format(message, row + 1, "科目编号")))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, row);
                }
                else if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.GetValue<string>("fullname", "")), string.Format(message, row + 1, "科目名称")))
                {
                    return CursorControl.FocusColumn(Form.Grid, "fullname", row);
                }
                else if (SysData.Acsummary)
                {
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.GetValue<string>("explain")), string.Format(message, row + 1, "摘要")))
                    {
                        return CursorControl.FocusColumn(Form.Grid, "explain", row);
                    }
                }

                // This test is repeated on each row, but it can only fail on the first, because
                // the list size does not change; a single-row bill is first checked for code and
                // name.
                if (UIUtils.CheckAlert(IsTwoInfo(details), "至少需要两条分录信息才能保存！"))
                {
                    return CursorControl.CheckControl(Form.Grid);
                }
                // The assist text is required only when IsAssist(row) is false, which means the
                // row has a nonzero facnt and a non-empty asslist.
                if (!IsAssist(row))
                {
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.GetValue<string>("assist")), string.Format(message, row + 1, "辅助核算")))
                    {
                        return CursorControl.FocusColumn(Form.Grid, "assist", row);
                    }
                }

                row++;
            }

            return true;
        }
        /// <summary>
        /// 判断必填字段的合法性
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool ContainsValue(IHashObject bill, string key)
        {
            if (!bill.ContainsKey(key))
                return true;

            if (string.IsNullOrEmpty((bill[key] ?? "").ToString()))
                return true;

            return false;
        }
        private bool IsTwoInfo(IList row)
        {
            // True for zero or one entry; two or more pass.
            if (row.Count < 2)
                return true;
            return false;
        }

        #endregion

        #region 方法
        /// <summary>
        /// Grid事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoKeyPress(Object sender, ColumnKeyPressEventArgs e)
        {
            // Space moves an amount to the opposite column and '=' fills the balancing amount.
            // isKeyPress is true only while the matching handler runs.
            if (e.Char == ' ')
            {
                isKeyPress = true;
                ChangeMoney(sender, e);
                isKeyPress = false;
            }
            if (e.Char == '=')
            {
                isKeyPress = true;
                ChangeEquals(sender, e);
                isKeyPress = false;
            }
        }

        /// <summary>
        /// Moves the amount between the debit and credit columns of the row at e.RowIndex. Empty
        /// rows are ignored.
        /// </summary>
        private void ChangeMoney(Object sender, ColumnKeyPressEventArgs e)
        {
            var obj = Form.Grid.GetRowData(e.RowIndex);
            obj = obj ?? new HashObject();
            var row = obj as IHashObject;

            if (row.Count > 0)
            {

                string datafiled = (sender as NumberColumn).DataField;

                var orginalData = row.GetValue<decimal>(datafiled, 0);

                // When the editor value is empty, the pressed column takes whatever sits in the
                // opposite column; otherwise the pressed column is cleared. Example: lendprice
                // with "100" typed gives lendprice null and loanprice 100; lendprice left empty
                // with loanprice 50 gives lendprice 50 and loanprice null.
                row[datafiled] = e.Value.Equals("") ? GetRowData(row, datafiled) : null;

                // Records the opposite column as this row's current amount column. This must
                // happen before GetMoneyField, which throws for a row that has no entry.
                SetMoneyField(e.RowIndex, ChangeValue(datafiled));

                row[GetMoneyField(e.RowIndex)] = e.Value.Equals("")
                ? null
                : e.Value;

                // Totals come from the column summaries, less this row's stored amount in the
                // pressed column, before the row is written back by ModifyRowData.
                Form.LendTotal.Value = GetLendOrLoanTotalSummaryValue(sender, e, "lendprice");
                Form.LoanTotal.Value = GetLendOrLoanTotalSummaryValue(sender, e, "loanprice");

                Form.Grid.ModifyRowData(e.RowIndex, row, true);

                // Focus follows the amount to the opposite column.
                Form.Grid.FocusSelectedRowColumn(ChangeValue((sender as NumberColumn).DataField));
            }
        }


        /// <summary>
        /// 辅助核算按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoAuxiliaryClick(object sender, SelectorButtonClickEventArgs e)
        {
            // Does not open the selector when the selected row may not edit auxiliary accounting:
            // the row is empty, facnt is 0, or asslist is missing or empty.
            if (IsAssist())
                return;

            var index = Form.Grid.SelectedRowIndex;
            var rowData = GetRowData(index);

            // A row without a typeid key also does not open the selector.
            if (ContainsValue(rowData))
                return;

            (sender as SelectorColumn).SelectorPage = "~/AC/AuxiliaryAccount.gaml";

            // The auxiliary page gets the row's asslist, index, typeid, existing items, the bill
            // id, the entry id (0 when absent) and the branch. formtype "temp" is passed as a
            // fixed value.
            e.Edit.SelectorPage = "~/AC/AuxiliaryAccount.gaml";
            e.Edit.SelectorPageParams["formtype"] = "temp";
            e.Edit.SelectorPageParams["asslist"] = rowData["asslist"];
            e.Edit.SelectorPageParams["selectindex"] = index;
            e.Edit.SelectorPageParams["typeid"] = rowData["typeid"];
            //传入科目自动生成的辅助核算项目
            e.Edit.SelectorPageParams["assistitem"] = rowData.GetValue<IList>("assistitem") == null ? new HashObjectList() : rowData.GetValue<IList>("assistitem");
            //传入单据编号
            e.Edit.SelectorPageParams["billnumberid"] = Form.BillNumberId.Value;
            //传入凭证分录编号
            e.Edit.SelectorPageParams["vbid"] = rowData.GetValue<int>("id", 0);
            //传入分支机构
            e.Edit.SelectorPageParams["stypeid"] = (Form.FindControl<XWSelectorEdit>("Subsite") ?? new XWSelectorEdit()).Value;
        }

        /// <summary>
        /// Writes the result of the auxiliary page back into the row that is selected when the
        /// selection returns: the items list into "assistitem" and the display text into "assist".
        /// </summary>
        public void DoAuxiliarySelected(object sender, SelectorSelectedEventArgs e)
        {
            var index = Form.Grid.SelectedRowIndex;
            var rowData = GetRowData(index);

            var acc = e.Form.Action as AuxiliaryAccountAction;
            rowData["assistitem"] = acc.ReturnValue;
            rowData["assist"] = acc.auxiliaryStr;
            Form.Grid.ModifySelectedRowData(rowData);
        }

        public void DoSelectedChange(Object sender, ColumnChangeEventArgs e)
        {
            // Only an emptied value matters: clearing the column also drops the row's stored
            // auxiliary items, and any non-empty value leaves them unchanged.
            if (!string.IsNullOrEmpty(e.Value.ToString()))
                return;
            IHashObject rowdata = (e as DataGridRowEventArgsBase).RowData as IHashObject;
            rowdata["assistitem"] = null;
        }

        /// <summary>
        /// Grid开始编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            #region 初始化
            // Refreshes the header totals from the current column summaries each time a cell
            // starts editing; a null summary shows as 0.
            Form.LendTotal.Value = Form.Grid.FindColumn("lendprice").SummaryValue ?? 0;
            Form.LoanTotal.Value = Form.Grid.FindColumn("loanprice").SummaryValue ?? 0;
            var datafiled = e.Column.DataField;
            var grid = (sender as DataGrid);
            var row = e.RowData as IHashObject ?? new HashObject();
            var rowIndex = (e as DataGridRowEventArgsBase).RowIndex;

            #endregion

            AssistIsEdit(sender, e);

            // && binds tighter than ||, so the edit is cancelled when (1) an amount column is
            // blocked by LendChangeLoan, (2) comment/loanprice/lendprice/assist is edited on a row
            // without typeid, or (3) assist is not editable for the selected row. Example: editing
            // "comment" on a row with no account is cancelled.
            if (LendChangeLoan(sender, e) || OtherColumns(datafiled) && ContainsValue(row) || AssistIsEdit(sender, e))
            {
                e.Cancel = true;
            }
            else
                InheritRowValue(sender, e);
        }
        /// <summary>
        /// 科目总计
        /// </summary>
        public void DoGridSummaryChanged(object sender, EventArgs e)
        {
            // Writing through the properties rounds to two places before the values reach the
            // form; a missing summary counts as 0.
            LendTotal = (sender as XWGrid).FindColumn("lendprice").SummaryValue ?? 0;
            LoanTotal = (sender as XWGrid).FindColumn("loanprice").SummaryValue ?? 0;

            Form.LendTotal.Value = LendTotal;
            Form.LoanTotal.Value = LoanTotal;
        }
        /// <summary>
        /// After binding, rows with islimit_ac equal to 0 get asterisks in place of the account
        /// code and name; the setting defaults to 1 when absent. Each row is written back,
        /// including unchanged ones.
        /// </summary>
        public void doGridAfterDataBind(object sender, EventArgs e)
        {
            bool yuecontrol = false;//判断是否结整月
            var data = Form.Grid.SaveData();
            if (data != null)
            {
                for (int p = 0; p < data.Count; p++)
                {
                    IHashObject item = data[p] as IHashObject;
                    if (item.GetValue<int>("islimit_ac", 1).Equals(0))
                    {                        
                        item["usercode"] = "******";//科目编号
                        item["fullname"] = "******";//科目名称
                        yuecontrol = true;
                    }
                    Form.Grid.ModifyRowData(p, item, true);
                }
            }

            // If any row was masked, the whole voucher becomes view-only: header inputs are
            // disabled, the grid is read-only and the save button is hidden.
            if (yuecontrol)
            {
                Form.BillCode.IsEnabled = false;                  
                Form.BillName.IsEnabled = false; 
                Form.VGId.IsEnabled = false;    
                Form.Subsite.IsEnabled = false; 
                Form.AttachfileCount.IsEnabled = false;
                Form.FComment.IsEnabled = false;
                Form.Grid.IsReadOnly = true; 
                Form.btnSave.IsVisible = false;
                // The delete column is visible only while the grid is editable.
                Form.Grid.FindColumn("deletecolumn").IsVisible = !Form.Grid.IsReadOnly;
                Form.Grid.FindColumn("deletecolumn").DesignVisible = !Form.Grid.IsReadOnly;
            }
        }
        #endregion

        #region 私有

        /// <summary>
        /// grid
        /// </summary>
        private  void InitGrid()
        {
            // Sets captions on the account code and name columns, then wires both column selectors
            // to this grid. The direct cast requires each selector to be an AcAccountSelector.
            var userCode = Form.Grid.FindColumn("usercode") as XWSelectorColumn;
            userCode.Caption = "科目编号";
            var fullName = Form.Grid.FindColumn("fullname") as XWSelectorColumn;
            fullName.Caption = "科目名称";
            foreach (XWSelectorColumn item in new XWSelectorColumn[] { userCode, fullName })
            {
                var selector = (AcAccountSelector)item.Selector;
                selector.Grid = Form.Grid;
                // TakeRowData lets the account selector pick up the current row's explain text.
                selector.RowDataSelectorEvent = new DAfterSelector(TakeRowData);//科目选择框传递摘要信息
                selector.Service = this;
            }
        }


        /// <summary>
        /// Assigns the bill type as an int to each non-null selector. Branch selectors also get a
        /// GoodsBillUI that wraps this form and action.
        /// </summary>
        protected void InitSelectors(XWSelectorEdit[] selectors, BillType billtype)
        {
            foreach (var item in selectors)
            {
                if (item != null)
                {
                    (item.Selector as BaseTypeSelector).BillType = Convert.ToInt32(billtype);
                    if (item.Selector is STypeSelector)
                    {
                        (item.Selector as STypeSelector).Pack = new GoodsBillUI(Form, this);
                    }
                }
            }
        }
        /// <summary>
        /// 摘要信息
        /// </summary>
        /// <param name="items"></param>
        public void TakeRowData(IHashObject items)
        {
            // Copies the selected row's explain into the selector's items, using "" when the row
            // has no explain. An empty or missing row leaves items unchanged.
            var index = Form.Grid.SelectedRowIndex;
            IHashObject rowdata = Form.Grid.FindRowData(index) ?? new HashObject(); 
            if (rowdata.Count <= 0)
                return;
            items["explain"] = rowdata.GetValue<string>("explain", "");
        }
        /// <summary>
        /// 获取某一行具体列的值
        /// </summary>
        /// <returns></returns>
        private object GetRowData(IHashObject row, string datafiled)
        {
            // Reads the column opposite to the one given: "lendprice" reads loanprice and any
            // other name reads lendprice. A missing key gives null.
            if (!row.ContainsKey(ChangeValue(datafiled)))
                return null;
            return row[ChangeValue(datafiled)];
        }
        /// <summary>
        /// 设置当前列标识
        /// </summary>
        /// <param name="index"></param>
        /// <param name="datafiled"></param>
        private void SetMoneyField(int index, string field)
        {
            // Adds or overwrites the entry for the row index, so each row keeps only its latest
            // amount column.
            var currField = string.Empty;
            if (CurrMoneyField == null)
                CurrMoneyField = new Dictionary<int, string>();
            if (CurrMoneyField.TryGetValue(index, out currField))
            {
                CurrMoneyField[index] = field;
            }
            else
                CurrMoneyField.Add(index, field);
        }
        private string ChangeValue(string datafiled)
        {
            // Any name other than "lendprice" maps to "lendprice": "loanprice" gives "lendprice",
            // and so would an unrelated column name.
            return datafiled.Equals("lendprice") ? "loanprice" : "lendprice";
        }
        private string GetMoneyField(int index)
        {
            // Throws KeyNotFoundException for a row that SetMoneyField has not recorded.
            return CurrMoneyField[index];
        }


        /// <summary>
        /// Fills the pressed amount column with the value that balances the voucher, measured
        /// against totals that leave out this row's old amount in that column.
        /// </summary>
        private void ChangeEquals(object sender, ColumnKeyPressEventArgs e)
        {
            var obj = Form.Grid.GetRowData(e.RowIndex);
            obj = obj ?? new HashObject();
            IHashObject row = obj as IHashObject;

            if (row.Count > 0)
            {

                XWGrid grid = (XWGrid)(sender as NumberColumn).OwningGrid;
                string datafiled = (sender as NumberColumn).DataField;


                //获取会计科目借方和贷方的总计值
                LendTotal = GetLendTotalSummaryValue(sender, e);
                LoanTotal = GetLoanTotalSummaryValue(sender, e);
                //根据借贷方来自动计算借贷方差值
                if ((sender as NumberColumn).DataField.Equals("lendprice"))
                    row[datafiled] = LoanTotal - LendTotal;
                else
                    row[datafiled] = LendTotal - LoanTotal;

                Form.Grid.ModifyRowData(e.RowIndex, row, true);
            }

        }
        /// <summary>
        /// 获取某一行的值
        /// </summary>
        /// <returns></returns>
        private decimal GetLendTotalSummaryValue(object sender, ColumnKeyPressEventArgs e)
        {
            var obj = Form.Grid.GetRowData(e.RowIndex);
            obj = obj ?? new HashObject();
            var row = obj as IHashObject;

            if (row.Count <= 0)
                return 0;

            XWGrid grid = (XWGrid)(sender as NumberColumn).OwningGrid;
            string datafiled = (sender as NumberColumn).DataField;

            if (datafiled.Equals("lendprice") && row.ContainsKey("lendprice"))
                return (grid.FindColumn("lendprice").SummaryValue ?? 0) - Convert.ToDecimal(row["lendprice"]);
            else
                return grid.FindColumn("lendprice").SummaryValue ?? 0;
        }
        private decimal GetDecimalDigits(decimal? val, int digits)
        {
            // A null value becomes 0; otherwise Math.roundTo is called with the digit count
            // (LendTotal and LoanTotal pass 2).
            if (val == null)
                return 0;
            return Math.roundTo(val, digits);
        }
        /// <summary>
        /// 获取某一行的值
        /// </summary>
        /// <returns></returns>
        private decimal GetLoanTotalSummaryValue(object sender, ColumnKeyPressEventArgs e)
        {
            var obj = Form.Grid.GetRowData(e.RowIndex);
            obj = obj ?? new HashObject();
            var row = obj as IHashObject;

            if (row.Count <= 0)
                return 0;

            var grid = (XWGrid)(sender as NumberColumn).OwningGrid;
            string datafiled = (sender as NumberColumn).DataField;
            if (datafiled.Equals("loanprice") && row.ContainsKey("loanprice"))
                return (grid.FindColumn("loanprice").SummaryValue ?? 0) - Convert.ToDecimal(row["loanprice"]);
            else
                return grid.FindColumn("loanprice").SummaryValue ?? 0;
        }
        /// <summary>
        /// 根据行索引获取行的数据
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IHashObject GetRowData(int index)
        {
            // Any exception from the grid lookup becomes an empty HashObject, so callers check
            // Count rather than catch. A null returned by the grid passes through unchanged.
            try
            {
                return Form.Grid.GetRowData(index);
            }
            catch
            {
                return new HashObject();
            }
        }
        private bool ContainsValue(IHashObject data)
        {
            // True when the row is null or has no typeid key; callers use this to block editing
            // and selection on such rows.
            return data == null || !data.ContainsKey("typeid");
        }
        /// <summary>
        /// 判断能否编辑辅助核算列
        /// </summary>
        /// <returns></returns>
        private bool IsAssist()
        {
            // Returns true when auxiliary accounting may not be edited on the selected row.
            // Example: facnt 2 and asslist with one item returns false (editable); facnt 0 or an
            // empty asslist returns true.
            var index = Form.Grid.SelectedRowIndex;
            IHashObject rowdata = GetRowData(index);
            if (!RowCountIsOne())
                return true;

            var b = rowdata.GetValue<int>("facnt", 0) != 0 && (rowdata.GetValue<IList>("asslist") ?? new ArrayList()).Count > 0;
            if (!b) return true; else return false;


        }
        /// <summary>
        /// 根据给的行号判断能否编辑辅助核算列
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool IsAssist(int rowIndex)
        {
            // Same rule for a given row index; a null or empty row returns true, so CheckDetail
            // does not require assist on it.
            var rowdata = GetRowData(rowIndex) as IHashObject;
            if (rowdata == null || rowdata.Count <= 0)
                return true;

            var b = rowdata.GetValue<int>("facnt", 0) != 0 && (rowdata.GetValue<IList>("asslist") ?? new ArrayList()).Count > 0;
            if (!b) return true; else return false;
        }
        /// <summary>
        /// 只能选中表格一行
        /// </summary>
        /// <returns></returns>
        private bool RowCountIsOne()
        {
            // True when the selected row's data has at least one key; a failed lookup yields an
            // empty object and therefore false.
            var index = Form.Grid.SelectedRowIndex;
            var obj = GetRowData(index);
            obj = obj ?? new HashObject();
            IHashObject rowdata = obj as IHashObject;

            return rowdata.Count > 0;
        }

        /// <summary>
        /// 根据单据状态设置界面
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="isshow"></param>
        private void RefreshUI(bool enabled, bool isshow)
        {
            // enabled drives the header controls, the save button's enabled state and the grid's
            // read-only flag; isshow drives only save visibility. BillCode and BillName are not in
            // this list.
            var form = Form;
            IControl[] controls = new IControl[] { form.VGId, form.Subsite, form.AttachfileCount, form.FComment, form.btnSave };
            BatchEnabled(controls, enabled);
            form.Grid.IsReadOnly = !enabled;
            form.btnSave.IsVisible = isshow;
            form.Grid.FindColumn("deletecolumn").IsVisible = !form.Grid.IsReadOnly;
            form.Grid.FindColumn("deletecolumn").DesignVisible = !form.Grid.IsReadOnly;
            // Red-word vouchers always lock the branch, even when everything else is enabled.
            if (PageParams.ContainsKey("doredword"))
                form.Subsite.IsEnabled = false;
        }

        /// <summary>
        /// 批量设置控件状态
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="enabled"></param>
        protected void BatchEnabled(IControl[] controls, bool enabled)
        {
            // Text editors other than NumberEdit are switched through IsReadOnly and stay enabled;
            // NumberEdit and non-text controls are switched through IsEnabled.
            foreach (var item in controls)
            {
                if (item is ITextEditControl)
                {
                    if (item is NumberEdit)
                    {
                        item.IsEnabled = enabled;
                    }
                    else
                    {
                        (item as ITextEditControl).IsReadOnly = !enabled;
                    }
                }
                else
                    item.IsEnabled = enabled;
            }
        }


        /// <summary>
        /// 控制辅助核算列的编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool AssistIsEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Applies only to the assist column; true cancels the edit through DoCellBeginEdit.
            return e.Column.DataField != "assist" ? false : IsAssist();
        }
        private bool LendChangeLoan(object sender, DataGridCellBeginEditEventArgs e)
        {
            // For the amount columns only: returns true (cancel) when the row has no typeid or the
            // opposite side is nonzero. Example: lendprice 100 blocks editing loanprice, while
            // both at 0 allows either.
            var row = e.RowData as IHashObject;
            if (e.Column.DataField != "lendprice" && e.Column.DataField != "loanprice")
                return false;

            if (ContainsValue(row))
                return true;

            decimal lendPrice = row.GetValue<decimal>("lendprice", 0);
            decimal loanPrice = row.GetValue<decimal>("loanprice", 0);

            //排除掉lendprice和loanprice两个值都为0的情况
            if ((!lendPrice.Equals(0) && e.Column.DataField.Equals("loanprice")) || (!loanPrice.Equals(0) && e.Column.DataField.Equals("lendprice")))
                return true;

            return false;

        }
        private bool OtherColumns(string datafield)
        {
            // Columns that need a row with a typeid before DoCellBeginEdit lets them be edited.
            string[] fields = new string[] { "comment", "loanprice", "lendprice", "assist" };
            return Array.IndexOf(fields, datafield) >= 0;

        }


        public void InheritRowValue(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Inherits the explain text from the previous row only when the explain cell is
            // edited, the row is not the first, and config "isinherit" is 1.
            if (e.Column.DataField != "explain")
                return;

            if (e.RowIndex <= 0 || GetConfig.GetValue<int>("isinherit") != 1)
                return;

            IHashObject row = e.RowData as IHashObject ?? new HashObject();
            // A row that already has its own explain keeps it.
            if (row.ContainsKey("explain") && !string.IsNullOrEmpty(row.GetValue<string>("explain", "")))
                return;

            // The previous row must carry an explain key, even an empty one, for either branch
            // below to run.
            IHashObject prevObject = GetRowData(e.RowIndex - 1);
            if (prevObject == null) return;
            if (!prevObject.ContainsKey("explain"))
                return;


            // If this row has no typeid and the previous explain is empty, the selected row is
            // cleared; otherwise the previous explain is copied, for example row 2 "X" into a
            // blank row 3.
            if (ContainsValue(row) && string.IsNullOrEmpty(prevObject.GetValue<string>("explain")))
            {
                Form.Grid.ClearSelectedRowData();
            }
            else
            {
                row["explain"] = prevObject["explain"];
                Form.Grid.ModifyRowData(e.RowIndex, row, true);
            }
        }

        private bool GetRowTotalMoney(IHashObject row)
        {
            // True when either amount key is missing or both amounts are 0 (null counts as 0).
            if (!row.ContainsKey("lendprice") || !row.ContainsKey("loanprice"))
                return true;

            return (row.GetValue<decimal?>("lendprice") ?? 0) == 0 && (row.GetValue<decimal?>("loanprice") ?? 0) == 0;
        }

        /// <summary>
        /// General form of the debit and credit total helpers: the named column's summary, less
        /// this row's stored value when the key was pressed in that column. Example: loan summary
        /// 500 and row loanprice 50 pressed in loanprice gives 450; pressed in lendprice it gives
        /// 500.
        /// </summary>
        private decimal GetLendOrLoanTotalSummaryValue(object sender, ColumnKeyPressEventArgs e, string filedName)
        {
            var obj = Form.Grid.GetRowData(e.RowIndex);
            obj = obj ?? new HashObject();
            var row = obj as IHashObject;

            if (row.Count <= 0)
                return 0;

            XWGrid grid = (XWGrid)(sender as NumberColumn).OwningGrid;
            string datafiled = (sender as NumberColumn).DataField;

            if (datafiled.Equals(filedName) && row.ContainsKey(filedName))
                return (grid.FindColumn(filedName).SummaryValue ?? 0) - Convert.ToDecimal(row[filedName]);
            else
                return grid.FindColumn(filedName).SummaryValue ?? 0;
        }

        #endregion

        #region 服务器方法
        private void doBillAddSave(IHashObject bill, IHashObject data)
        {
        }

        public IHashObject GetAccountIdentity(IHashObject data)
        {
            // Synchronous pass-through to the service proxy.
            return Service.GetAccountIdentity(data);
        }

        #endregion

        #region 未实现接口
        public void ShowWaiting(System.Windows.UIElement waitingParentElement, string waitingText)
        {
        }

        /// <summary>
        /// Empty body; the onSuccess callback is never invoked. Saving on this page goes through
        /// Service.Save in doSave instead.
        /// </summary>
        public void Save(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess)
        {
        }

        public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
        }

        public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
        }

        public IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
            return null;
        }

        public IHashObject QueryBaseInfo(HashObject param)
        {
           // The only member of this region with a body; it forwards the query to the service.
           return Service.QueryBaseInfo(param);
        }

        public IHashObject GetBtypePrintInfo(string btypeId, string stypeId)
        {
            return null;
        }

        public IHashObject GridQueryInfo(HashObject param)
        {
            return null;
        }

        public IHashObject QueryPtypeEntryCode(HashObject param)
        {
            return null;
        }

        /// <summary>
        /// Empty body; its callback is never invoked, the same as the other void members here.
        /// </summary>
        public void QueryPtypeEntryCodeAndPtypeExt(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
        }

        public void QueryPtypeBaseInfoByAllData(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
        }

        public System.Collections.IList GetCustomerCode(string btypeid, System.Collections.IList details)
        {
            return null;
        }

        public IHashObject GetStockPrintInfo(IHashObject stockIn)
        {
            return null;
        }

        public void ChangeBillDateGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
        }

        public void ChangeEtypeKtypeGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
        }


        public void QueryPtypeVipDiscountPrice(IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<IList> onSuccess)
        {
        }

        public void QueryRITypeVipDiscountPrice(IList bill, IHashObject VipInfo, WebServiceSucceedEventHandler<IList> onSuccess)
        {
        }
        public void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
        }

        #endregion


    }
}
