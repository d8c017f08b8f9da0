/*
 * Runs a page for entering a combination-product template bill: header fields pick the combination
 * product, its unit and barcode, the employee and the department, and a detail grid lists
 * component products with price, quantity and total. Initialize wires the selectors, gives a new
 * bill number "-1" and type 406, and locks the form when the bill is audited or the page is opened
 * read-only. For an existing bill it asks for the print count once the form loads. Grid events
 * look up products by code, keep price, quantity and total consistent, and block edits until a
 * product is chosen. Save and AuditSave differ only in the IsCheck value they send; after the
 * service reports success, RefreshUI resets the page to a blank new bill.
 */
namespace CarpaClient.Sale
{
    using Carpa.Collections;
    using SelneFen.Vch;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Common;
    using CarpaClient.Utils;
    using CarpaClient.Vch;
    using CarpaServer.Common.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;

    /// <summary>
    /// Pairs the bill form with its service proxy; base.Form and base.Service below refer to them.
    /// </summary>
    public class CombinationProductSetBillAction : PageAction<CombinationProductSetBillForm, CarpaServer.Sale.Proxy.CombinationProductSetBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // 指定商品选择控件的选择数据后处理动作
            var combinationptypeid = (CombinationPtypeSelector)base.Form.combinationptypeid.Selector;
            // The GoodsBillUI wrapper set here is reused as the employee selector's Pack further
            // down, so both selectors share one instance.
            combinationptypeid.Pack = new GoodsBillUI(base.Form);
            combinationptypeid.CombinationPtypeAfterRunner = AfterCombinationPtypeSelector;
            combinationptypeid.IsGridSelector = false;
            // 指定商品明细的操作员选择的Pack属性
            var employeeselection = base.Form.Employee.Selector as ETypeSelector;
            employeeselection.Pack = combinationptypeid.Pack;
            // Init reads IsCheck and the page parameters, so it runs after the selectors are wired
            // but before the new-bill defaults below are filled in.
            Init();
            // A null bill number means a new bill. "-1" marks it unsaved; the Loaded handler and
            // RefreshUI rely on the same marker.
            if (base.Form.BillNumberId.Value == null)
            {
                base.Form.BillNumberId.Value = "-1";
                base.Form.BillType.Value = 406;
            }
            // The cast assumes the grid defines a "deletecolumn"; clicking its header inserts a
            // row.
            var deleteColumn = base.Form.Grid.FindColumn("deletecolumn") as RowDeleteColumn;
            deleteColumn.AllowInsertRowByClickHeader = true;
            deleteColumn.HeaderClick += AppBillUtils.RowDeleteColumnInsertClick;
            (base.Form.Grid.Columns[0] as XWSelectorColumn).Selector.DefaultParams = "flag=3";
            (base.Form.Grid.Columns[1] as XWSelectorColumn).Selector.DefaultParams = "flag=3";

            //前台请求打印次数
            base.Form.Loaded += (sender, e) =>
            {
                // Only a saved bill has a print count, so an unsaved "-1" bill skips the request.
                if (base.Form.BillNumberId.Value.ToString() != "-1")
                {
                    var pu = new PrintService();
                    // Copies the page service's RequestId onto the separate print service before
                    // calling it.
                    pu.Service.RequestId = this.Service.RequestId;
                    pu.Service.GetBillPrintCount(base.Form.BillNumberId.Value.ToString(), base.Form.BillType.Value.ToString(), (printCount) =>
                    {
                        // Runs when the count arrives and builds the print-count display on the
                        // form.
                        ClientBillUtils.CreatePrintCountControl(new GoodsBillUI(this.Form), printCount);
                    });
                }
            };
            PrintAndExportLimit();
            base.Form.ActiveControl = "combinationptypeid";
        }

        private void Init()
        {
            // Either an audited bill (IsCheck "1") or a "readonly" page parameter disables header
            // editing, the grid, Save and Audit. Only the audited case also shows the
            // audited-state popup.
            if ((base.Form.IsCheck.Value ?? string.Empty).ToString() == "1" || base.PageParams.GetValue<bool>("readonly", false))
            {
                base.Form.combinationptypeid.IsEnabled = false;
                base.Form.Employee.IsEnabled = false;
                base.Form.Department.IsEnabled = false;
                base.Form.barcode.IsEnabled = false;
                base.Form.Summary.IsEnabled = false;
                base.Form.price.IsEnabled = false;
                base.Form.Grid.IsEnabled = false;
                base.Form.BtnSave.IsEnabled = false;
                base.Form.BtnAudit.IsEnabled = false;
                if ((base.Form.IsCheck.Value ?? string.Empty).ToString() == "1")
                {
                    FloatingControlImplement.CreatePopup(this.Form, BillState.Audited);
                }
            }
        }

        /// <summary>
        /// 商品选定于后置动作
        /// </summary>
        /// <param name="selectedRow"></param>
        /// <param name="oldData"></param>
        public void AfterCombinationPtypeSelector(IHashObject selectedRow, IHashObject oldData)
        {
            // A null selection leaves the current header values untouched.
            if (selectedRow == null) return;

            string ptypeid = selectedRow.GetValue<string>("combinationptypeid");

            // Copies the chosen combination product's id, name, base unit and entry code into the
            // header fields.
            base.Form.combinationptypeid.Value = ptypeid;
            base.Form.combinationptypeid.Text = selectedRow.GetValue<string>("combinationpfullname");
            base.Form.combinationproductunitname.Text = selectedRow.GetValue<string>("baseunitfullname");
            base.Form.combinationproductunit.Value = selectedRow.GetValue<string>("baseunitid");

            base.Form.barcode.Value = selectedRow.GetValue<string>("entrycode");
        }

        /// <summary>
        /// Handles a product code typed in a grid row. A null value does nothing, and an empty code
        /// clears that row. Otherwise it queries matching products. If exactly one matches and a
        /// non-empty row is selected, that match overwrites row e.RowIndex. Any other case appends
        /// every match as a new row, so a code that matches 3 products adds 3 rows.
        /// </summary>
        internal void OnDetailPtypeChanged(object sender, ColumnChangeEventArgs e)
        {
            XWSelectorColumn selectorCol = sender as XWSelectorColumn;
            if (selectorCol == null || e.Value == null) return;

            string usercode = e.Value.ToString();
            if (string.IsNullOrEmpty(usercode))
            {
                base.Form.Grid.ModifyRowData(e.RowIndex, new HashObject(), true);
                return;
            }

            var bill = base.Service.QueryPtypeInfoes(usercode);
            if (bill == null) return;

            IList list = bill.GetValue<IList>("ptypeinfoes");

            foreach (IHashObject item in list)
            {
                IHashObject detail = new HashObject();
                // 多行录入
                detail["typeid"] = item.GetValue<string>("ptypeid");
                detail["usercode"] = item.GetValue<string>("usercode");
                detail["fullname"] = item.GetValue<string>("fullname");
                detail["unitid"] = item.GetValue<string>("baseunitid");
                detail["unit"] = item.GetValue<string>("unitfullname");
                detail["entrycode"] = item.GetValue<string>("entrycode");
                detail["multentrycode"] = item.GetValue<string>("multentrycode");
                detail["standard"] = item.GetValue<string>("standard");
                detail["customitemfrom"] = item.GetValue<string>("customitemfrom");
                detail["customitemid"] = item.GetValue<string>("customitemid");
                detail["customitemrefid"] = item.GetValue<string>("customitemrefid");
                detail["customitemname"] = item.GetValue<string>("customitemname");
                if (list.Count == 1 && base.Form.Grid.SelectedRowData != null && base.Form.Grid.SelectedRowData.Count > 0)
                {
                    base.Form.Grid.ModifyRowData(e.RowIndex, detail, true);
                }
                else
                {
                    // Each append is preceded by CheckCanAppend, once per matched product.
                    base.Form.Grid.CheckCanAppend();
                    base.Form.Grid.AppendRowData(detail);
                }
            }
        }

        /// <summary>
        /// Returns the index of the first row that is null, lacks typeid or usercode, or throws
        /// when read. For example, with rows 0 and 1 filled and row 2 blank it returns 2. If every
        /// row is filled it also returns 0.
        /// </summary>
        private int GetFirstEmptyGridRowIndex()
        {
            int index = 0;
            while (index < base.Form.Grid.RowCount)
            {
                try
                {
                    IHashObject row = base.Form.Grid.GetRowData(index);
                    if (row == null
                        || string.IsNullOrEmpty(row.GetValue<string>("typeid", string.Empty))
                        || string.IsNullOrEmpty(row.GetValue<string>("usercode", string.Empty)))
                    {
                        return index;
                    }
                }
                catch
                {
                    return index;
                }
                index++;
            }
            return 0;
        }




        /// <summary>
        /// Validates before sending: the details list must be non-empty. Rows without a typeid are
        /// skipped. Each remaining row needs price, quantity and total, and errors show row
        /// __rowIndex + 1, so __rowIndex 0 is reported as row [1].
        /// </summary>
        private void SaveCheck(IHashObject bill)
        {
            if (bill == null) return;

            IList details = bill.GetValue<IList>("details");
            UIUtils.CheckError(details == null || details.Count == 0, "请录入组合品模板明细！");

            foreach (IHashObject item in details)
            {
                if (item == null || string.IsNullOrEmpty(item.GetValue<string>("typeid"))) { continue; }
                // These checks test only for empty strings, so a value of 0 passes.
                UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("price")), "明细第[{0}]行请录入价格！", item.GetValue<int>("__rowIndex") + 1);
                UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("qty")), "明细第[{0}]行请录入数量！", item.GetValue<int>("__rowIndex") + 1);
                UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("total")), "明细第[{0}]行请录入金额！", item.GetValue<int>("__rowIndex") + 1);
            }


        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Save(object sender, EventArgs e)
        {
            (base.Form.Grid).DataSource = base.Form.Grid.SaveData(false);
            // IsCheck 0 marks a plain save. The SaveData callback later reads it to choose
            // "保存成功!".
            base.Form.IsCheck.Value = 0;
            IHashObject bill = base.Form.SaveData(false);
            bill["details"] = base.Form.Grid.SaveData();

            SaveCheck(bill);

            // The waiting indicator is shown just before the save request is sent.
            this.Service.ShowWaiting(base.Form, "请稍后...！");
            this.SaveData(bill);
        }


        internal void AuditSave(object sender, EventArgs e)
        {
            // IsCheck 1 marks an audit. The same SaveCheck and SaveData path then shows "审核成功!".
            base.Form.IsCheck.Value = 1;
            IHashObject bill = base.Form.SaveData(false);
            bill["details"] = base.Form.Grid.SaveData();

            SaveCheck(bill);

            this.Service.ShowWaiting(base.Form, "请稍后...！");
            this.SaveData(bill);
        }



        private void SaveData(IHashObject bill)
        {

            // The callback runs after the service finishes saving. It reads IsCheck at that moment
            // to pick which message to show.
            base.Service.Save(bill, () =>
            {
                if ((base.Form.IsCheck.Value ?? string.Empty).ToString() == "1")
                {
                    Galbenia.Windows.Common.MessageBox.Show("审核成功!");
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("保存成功!");

                }
                // Both outcomes reset the page for the next bill.
                RefreshUI();
            });


        }


        /// <summary>
        /// Restores the new-bill state that Initialize sets up: bill number "-1" and type 406. It
        /// also blanks all header fields, empties the grid and clears the print-count display.
        /// </summary>
        private void RefreshUI()
        {
            base.Form.IsCheck.Value = 0;
            base.Form.IsStop.Value = 0;
            base.Form.combinationptypeid.Value = string.Empty;
            base.Form.combinationptypeid.Text = string.Empty;
            base.Form.Employee.Value = string.Empty;
            base.Form.Employee.Text = string.Empty;
            base.Form.Department.Value = string.Empty;
            base.Form.Department.Text = string.Empty;
            base.Form.Summary.Value = string.Empty;
            base.Form.Summary.Text = string.Empty;
            base.Form.price.Value = string.Empty;
            base.Form.combinationproductunit.Value = string.Empty;
            base.Form.combinationproductunitname.Value = string.Empty;
            base.Form.barcode.Value = string.Empty;
            base.Form.BillNumberId.Value = "-1";
            base.Form.BillType.Value = 406;
            base.Form.Grid.Clear();
            ClientBillUtils.ClearPrintCountControl(new GoodsBillUI(base.Form));

        }

        /// <summary>
        /// 明细内容校验事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnDetailNumberChanged(object sender, ColumnChangeEventArgs e)
        {
            // Recalculates a row when price, qty or total changes. Editing qty with price 0
            // derives price = total / qty; otherwise total = qty × price. Editing price with qty 0
            // derives qty = total / price; otherwise total = qty × price. Editing total derives
            // price from qty, or qty from price when qty is 0. For example, qty 4 with total 100
            // and price 0 gives price 25, and price 5 with qty 4 gives total 20.
            if (e.RowIndex < 0) return;
            IHashObject data = e.RowData as IHashObject;
            if (data == null) return;

            decimal price = data.GetValue<decimal>("price");
            decimal qty = data.GetValue<decimal>("qty");
            decimal money = data.GetValue<decimal>("total");

            string columnName = e.Column.ColumnName;
            if (columnName == "qty")
            {
                if (price == 0 && qty != 0)
                {
                    // The qty != 0 condition keeps this division from dividing by zero.
                    data["price"] = (money / qty).ToPrice();
                    data["total"] = money.ToTotal();
                    data["qty"] = qty.ToQty();
                }
                else
                {
                    data["total"] = (qty * price).ToTotal();
                    data["qty"] = qty.ToQty();
                    data["price"] = price.ToPrice();
                }
            }
            if (columnName == "price")
            {
                if (qty == 0 && price != 0)
                {
                    // The price != 0 condition keeps this division from dividing by zero.
                    data["qty"] = (money / price).ToQty();
                    data["total"] = money.ToTotal();
                    data["price"] = price.ToPrice();
                }
                else
                {
                    data["total"] = (qty * price).ToTotal();
                    data["qty"] = qty.ToQty();
                    data["price"] = price.ToPrice();
                }
            }
            if (columnName == "total")
            {
                // The two branches exclude each other. When both qty and price are 0, nothing is
                // recomputed and the row is written back as read.
                if (qty != 0)
                {
                    data["price"] = (money / qty).ToPrice();
                    data["qty"] = qty.ToQty();
                    data["total"] = money.ToTotal();
                }
                if (qty == 0 && price != 0)
                {
                    data["qty"] = (money / price).ToQty();
                    data["total"] = money.ToTotal();
                    data["price"] = price.ToPrice();
                }
            }
            // Writes the recomputed values back into the grid row.
            base.Form.Grid.ModifyRowData(e.RowIndex, data, true);
        }

        /// <summary>
        /// Decides whether a cell may be edited. A missing row is treated as an empty one.
        /// </summary>
        internal void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data == null)
            {
                data = new HashObject();
            }

            IHashObject detail = data;

            // No cell can be edited until a combination product is chosen in the header.
            if (string.IsNullOrEmpty((base.Form.combinationptypeid.Value ?? string.Empty).ToString()))
            {
                e.Cancel = true;
            }

            string columnName = e.Column.ColumnName;
            if (columnName == "itemid_itemname")
            {
                // The custom item cell is editable only when the row carries a custom item name.
                if (string.IsNullOrEmpty(detail.GetValue<string>("customitemname", string.Empty)))
                    e.Cancel = true;
            }

            if (columnName == "qty" || columnName == "price" || columnName == "total" || columnName == "remark")
            {
                // Amount and remark cells stay locked until the row has a product.
                if (string.IsNullOrEmpty(detail.GetValue<string>("typeid", string.Empty)))
                    e.Cancel = true;
            }

        }



        /// <summary>
        /// 打印设计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dobtnPrintRecord(object sender, EventArgs e)
        {

            // Opens print design for this bill through the shared GoodsBillUI wrapper.
            AppBillUtils.dobtnPrintRecord(new GoodsBillUI(this.Form));

        }

        internal void OnCombinationProductChanged(object sender, EventArgs e)
        {
            // Clearing the combination product also clears its unit and barcode. Its display text
            // is left as is here.
            if (base.Form.combinationptypeid.Value == null || string.IsNullOrEmpty(base.Form.combinationptypeid.Value.ToString()))
            {
                base.Form.combinationproductunit.Value = string.Empty;
                base.Form.combinationproductunitname.Value = string.Empty;
                base.Form.barcode.Value = string.Empty;
            }
        }

        /// <summary>
        /// 打印预览权限
        /// </summary>
        public void PrintAndExportLimit()
        {
            // Assumes btnPrint's action is a ReportAction and sets its print and export switches
            // from the permission checks below.
            ReportAction report = base.Form.btnPrint.Action as ReportAction;
            report.AllowPrint = PrintLimit();
            report.AllowExport = ExportLimit();
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public bool ExportLimit()
        {
            // Returns the export permission flag for this bill type.
            return Limit.LIMIT_COMBINATION_PRODUCT_SETBILL_EXPORT;
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public bool PrintLimit()
        {
            // Returns the print permission flag for this bill type.
            return Limit.LIMIT_COMBINATION_PRODUCT_SETBILL_PRINT;
        }

        internal void OnSummaryEnterPress(object sender, EnterPressEventArgs e)
        {
            // Cancels the Enter press raised from the Summary field.
            e.Cancel = true;
        }


        /// <summary>
        /// 打印点击前动作
        /// </summary>
        public class PrintButtonReportInterceptorDecorator : IPrintButtonReportInterceptor
        {
            /// <summary>
            /// The wrapped interceptor; it may be null, and then only this decorator's own step
            /// runs.
            /// </summary>
            private IPrintButtonReportInterceptor _target;

            public PrintButtonReportInterceptorDecorator(IPrintButtonReportInterceptor target)
            {
                _target = target;
            }

            public void DoBeforeDropDown(PrintButtonReportInterceptorBeforeDropDownEventArgs e)
            {
                // The wrapped interceptor runs first, so the permission values set below win for
                // this form.
                if (_target != null) _target.DoBeforeDropDown(e);

                // Dropdowns on other forms keep whatever the wrapped interceptor decided.
                if (e.Sender.Form is CombinationProductSetBillForm)
                {
                    e.Sender.AllowPrint = Limit.LIMIT_COMBINATION_PRODUCT_SETBILL_PRINT;
                    e.Sender.AllowExport = Limit.LIMIT_COMBINATION_PRODUCT_SETBILL_EXPORT;
                }
            }
        }

        /// <summary>
        /// Builds the action around an existing form instance.
        /// </summary>
        public CombinationProductSetBillAction(CombinationProductSetBillForm form) : base(form) { }
        public CombinationProductSetBillAction() : base() { }
        protected override CombinationProductSetBillForm CreateForm()
        {
            // Loads the page layout from the Sale/CombinationProductSetBill.gaml markup file.
            return GamlReader.LoadForm<CombinationProductSetBillForm>("Sale/CombinationProductSetBill.gaml");
        }
    }
}
