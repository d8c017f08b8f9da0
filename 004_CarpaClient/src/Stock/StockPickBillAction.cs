/*
 * Drives the pick-bill entry form. Initialize hides multi-serial input and routes serial picks in
 * the pickcheckserial column to AfterSerialRunner___, which sets each row's rqty to its serial
 * count. _refreshUI locks the header and grid when the hidden hdnGridReadOnly field is "1".
 * ImportSaleBill checks the header, then shows a modal import dialog. Its Ok handler merges the
 * chosen source bills into a copy of the bill, resets quantities and reloads the form. The grid
 * handlers keep Subsite and Stock disabled while any rows exist. Quantity edits must stay between
 * 0 and behooveqty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Vch;

using CarpaServer.Stock.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Vch.Extensions;

using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.QP.Stat;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Stock
{
    public class StockPickBillAction : GoodsBillAction<StockPickBillForm, StockPickBillServiceProxy>
    {
        public StockPickBillAction(StockPickBillForm form) : base(form) { }

        public StockPickBillAction() { }

        protected override StockPickBillForm CreateForm()
        {
            return GamlReader.LoadForm<StockPickBillForm>("Stock/StockPickBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The serial panel's child form is cast so its multi-serial input can be hidden.
            SerialPanelForm serialPanel = (SerialPanelForm)Pack.SerialPanelRun.ChildForm;
            serialPanel.MultInputSerial.IsVisible = false;

            XWSelectorColumn pickSerialCol = Form.Grid.Columns["pickcheckserial"] as XWSelectorColumn;
            SerialOutColumnSelector pickSelector = (SerialOutColumnSelector)pickSerialCol.Selector;
            pickSelector.AfterSerialRunner = AfterSerialRunner___;
        }

        public override void _refreshUI()
        {
            base._refreshUI();

            StockPickBillForm form = Form;
            // Convert.ToString turns a null value into an empty string, so only an explicit "1"
            // makes the header read-only, the grid read-only and the query button hidden.
            string gridReadOnly = Convert.ToString(form.hdnGridReadOnly.Value);
            bool endisEnabled = gridReadOnly != "1";
            IControl[] readOnlyCtrls = new IControl[] { form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department, form.Stock, form.LoadDraft, form.VaildataDraft, form.Comment };
            BatchEnabled(readOnlyCtrls, endisEnabled);
            Form.Grid.IsReadOnly = !endisEnabled;
            form.btnQueryBill.IsVisible = endisEnabled;
        }

        internal void ImportSaleBill(object sender, EventArgs e)
        {
            CheckRequiredItem();
            // The import works on a clone, so the form's own data is left alone until the Ok
            // handler assigns the merged bill back to DataSource.
            IHashObject bill = Form.SaveData(true).Clone();
            var billDetails = (IList)bill["details"];

            // The dialog gets the allowed bill types, the current detail count and the chosen
            // subsite and stock as both id and name.
            IHashObject getEmptyStockParams = new HashObject();
            getEmptyStockParams["billtypes"] = "11,160,139,140,6,161,146,17,21,187,202,16,183,401,402,12";
            getEmptyStockParams["billcount"] = billDetails.Count;
            getEmptyStockParams["stypeid"] = Form.Subsite.Value;
            getEmptyStockParams["sfullname"] = Form.Subsite.Text;
            getEmptyStockParams["ktypeid"] = Form.Stock.Value;
            getEmptyStockParams["kfullname"] = Form.Stock.Text;

            getEmptyStockParams["oldbilltype"] = 413;
            getEmptyStockParams["isbuy"] = SysData.Edition == "5";
            getEmptyStockParams["isservice"] = true;

            Form importForm = PageManager.ShowModal("~/QP/Stat/ImportSaleBill.gaml", getEmptyStockParams, 980d, 600d);
            importForm.Ok += (sender1, e1) =>
            {
                // The handler runs only when the dialog confirms and uses the bill and billDetails
                // captured at that point. Without multi-stock, the account quantities on the
                // existing details are cleared first.
                if (!isMulKtype)
                {
                    new StatUtils().ClearAccountQty(billDetails);
                }

                var paramsObj = importForm.SaveData();

                var vareValue = (IList)paramsObj["SelectedItems1"];
                // Every selected row overwrites explain, so with two rows the second row's text is
                // kept.
                for (int i = 0, count = vareValue.Count; i < count; i++)
                {
                    var obj = (HashObject)vareValue[i];
                    bill["explain"] = obj.GetValue("explain", "");
                }

                var selects = (IList)paramsObj["SelectedItems"];
                Service.CheckPtypeVaild(selects);

                this.StockLoadOldBillCopy(paramsObj, bill, "SelectedItems");

                // Each row not marked isref = 1 gets rqty, behooveqty and qty set from uqty, so
                // uqty 5 gives 5 for all three and rqty starts at the ceiling that doQtyChange
                // enforces. An empty billtype is filled from the dialog.
                foreach (IHashObject d in bill.GetValue<IList>("details", new List<IHashObject>()))
                {
                    if (d.GetValue<decimal>("isref") != 1)
                    {
                        d["rqty"] = d.GetValue<decimal>("uqty");
                        d["behooveqty"] = d.GetValue<decimal>("uqty");

                        if (string.IsNullOrEmpty(d.GetValue<string>("billtype")))
                            d["billtype"] = paramsObj.GetValue("billtype", "");

                        d["qty"] = d.GetValue<decimal>("rqty", 0);
                    }
                }

                // nocostlimit is true exactly when the check-cost-price limit is off.
                bill["nocostlimit"] = Limit.LIMIT_CHECKCOSTPRICE == false;

                Form.DataSource = bill;
                // RaiseChange lets handlers that depend on the stock react to the newly loaded
                // bill.
                Form.Stock.RaiseChange();

                doSetRelaceText(bill);

                //如果加载数据，则禁用
                if (Form.SaveData().Count > 0)
                {
                    Form.Subsite.IsEnabled = false;
                    Form.Stock.IsEnabled = false;
                }

                // Marks the bill as changed after a successful import.
                _modified = true;
            };
        }

        internal void CheckRequiredItem()
        {
            // Each check pairs an empty-field condition with its message; the six required header
            // fields are date, code, picker, department, subsite and outbound stock.
            UIUtils.CheckError(Form.BillDate.Value == null || string.IsNullOrEmpty(Form.BillDate.Value.ToString()), "录单日期必填");
            UIUtils.CheckError(Form.BillCode.Value == null || string.IsNullOrEmpty(Form.BillCode.Value.ToString()), "单据编号必填");
            UIUtils.CheckError(Form.Employee.Value == null || string.IsNullOrEmpty(Form.Employee.Value.ToString()), "拣货人必填");
            UIUtils.CheckError(Form.Department.Value == null || string.IsNullOrEmpty(Form.Department.Value.ToString()), "部门必填");
            UIUtils.CheckError(Form.Subsite.Value == null || string.IsNullOrEmpty(Form.Subsite.Value.ToString()), "分支机构必填");
            UIUtils.CheckError(Form.Stock.Value == null || string.IsNullOrEmpty(Form.Stock.Value.ToString()), "出库仓库必填");
        }

        public void doDataChange(object sender, EventArgs e)
        {
            // Subsite and stock stay locked while the grid holds any row, so the loaded details
            // cannot disagree with the header.
            if (Pack.Grid.SaveData().Count > 0)
            {
                Form.Subsite.IsEnabled = false;
                Form.Stock.IsEnabled = false;
            }
            else
            {
                Form.Subsite.IsEnabled = true;
                Form.Stock.IsEnabled = true;
            }
        }

        public void onRowDelete(object sender, EventArgs e)
        {
            if (Pack.Grid.SaveData().Count > 0)
            {
                Form.Subsite.IsEnabled = false;
                Form.Stock.IsEnabled = false;
            }
            else
            {
                Form.Subsite.IsEnabled = true;
                Form.Stock.IsEnabled = true;

                // Deleting the last row also clears BillNumberId.
                Form.BillNumberId.Value = string.Empty;
            }
        }

        internal void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = this.Form.Grid.SelectedRowData;
            var column = (XWNumberColumn)sender;
            if (column.DataField == "rqty")
            {
                // A missing value reads as -1. With behooveqty 5, an rqty of 6 or -1 is cancelled
                // and 5 is kept. A row without behooveqty rejects every rqty from 0 upward.
                var decbehooveqty = rowData.GetValue("behooveqty", -1m);
                var decRQty = rowData.GetValue("rqty", -1m);

                if (decRQty > decbehooveqty || decRQty < 0)
                    e.Cancel = true;
            }
        }

        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            IHashObject rowData = this.Form.Grid.SelectedRowData;
            // Rows without a ptypeid, such as empty rows, cannot be edited.
            if (rowData == null || rowData.GetValue("ptypeid", "") == "")
            {
                e.Cancel = true;
            }
        }

        internal void OrderGrid(object sender, EventArgs e)
        {
            var grid = Form.Grid;
            var srcRows = grid.SaveData();
            // The rows are copied into a HashObjectList so LINQ can sort them by pathno,
            // cargousercode, usercode and billcode. The sorted list then replaces the grid's data.
            IHashObjectList rows = new HashObjectList();
            foreach (IHashObject row in srcRows)
                rows.Add(row);
            var rows1 = rows.OrderBy(p => p["pathno"]).ThenBy(p => p["cargousercode"])
                .ThenBy(p => p["usercode"]).ThenBy(p => p["billcode"]).ToList();
            grid.DataSource = rows1;
        }

        internal void doFinishBill(object sender, EventArgs e)
        {
            // Finishing the bill runs the same path as doVaildata.
            doVaildata(sender, e);
        }
        public override void AfterSerialRunner___(IList multData, DataGrid grid, SelectorSelectedEventArgs e)
        {
            base.AfterSerialRunner___(multData, grid, e);

            var records = grid == null ? null : grid.SaveData();
            for (var i = 0; i < records.Count; i++)
            {
                var record = (IHashObject)records[i];
                if (record == null) continue;
                if (record.Count <= 0) continue;

                var serial = record.GetValue("serial", "");
                // Rows without serials keep their rqty. For the others, rqty becomes the number of
                // parts split on the 'я' separator, so three joined serials give 3. Each row is
                // written back at its __rowIndex, or at the loop index when that is missing.
                if (string.IsNullOrEmpty(serial)) continue;

                record["rqty"] = serial.Split('я').Length;

                grid.ModifyRowData(record.GetValue<int>("__rowIndex", i), record, true);
            }
        }
    }
}
