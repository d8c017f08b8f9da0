/*
 * Handles the shelving (put-away) bill page, built on the goods bill action. Initialize hides
 * multi-serial input and hooks the serial selector column to AfterSerialRunner___, which sets each
 * row's qty from the number of serials it holds. ImportBuyBill checks the header, opens a modal
 * import page and, on OK, merges the picked source bills into a clone of the current bill before
 * making that clone the form's data. Several grid handlers disable the branch and stock selectors
 * while the grid has rows and enable them again when it is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Vch.Extensions;
using CarpaServer.Common.Proxy;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 上架单
    /// </summary>
	public class  StockUPShelvesAction : CarpaClient.Vch.GoodsBillAction<StockUPShelvesForm, CarpaServer.Stock.Proxy.StockUPShelvesServiceProxy>
	{
        public StockUPShelvesAction(StockUPShelvesForm form) : base(form)
        {
        }
        public StockUPShelvesAction()
        {
        }
        protected override StockUPShelvesForm CreateForm()
        {
            return GamlReader.LoadForm<StockUPShelvesForm>("Stock/StockUPShelves.gaml");
        }
		public override void Initialize()
		{
			base.Initialize();
            // Expects the serial panel's child form to be a SerialPanelForm and the column's
            // selector to be a SerialOutColumnSelector; if either is a different type, this step
            // throws.
            CarpaClient.Vch.SerialPanelForm p = (CarpaClient.Vch.SerialPanelForm)Pack.SerialPanelRun.ChildForm;
            p.MultInputSerial.IsVisible = false;
            XWSelectorColumn col = Form.Grid.Columns["upshelvescheckserial"] as XWSelectorColumn;
            ((CarpaClient.Common.SerialOutColumnSelector)col.Selector).AfterSerialRunner = AfterSerialRunner___;
		}
        public override void _refreshUI()
        {
            base._refreshUI();
            StockUPShelvesForm f = Form;
            // A value of 1 makes the bill read-only: header controls disabled, grid read-only,
            // query button hidden. Any other value, including null, which Convert.ToString turns
            // into an empty string, leaves it editable.
            string b = Convert.ToString(f.hdnGridReadOnly.Value);
            bool enableEdit = b != "1";
            IControl[] controls = {
                f.BillDate, 
                f.BillCode, f.Employee, f.Subsite, f.Department, f.Stock,f.LoadDraft,f.VaildataDraft, f.Comment
            };
            BatchEnabled(controls, enableEdit);
            Form.Grid.IsReadOnly = !enableEdit;
            Form.btnQueryBill.IsVisible = enableEdit;
        }
        internal void ImportBuyBill(object sender, EventArgs e)
        {
            // The header must be complete before import; each missing field is reported with its
            // own message.
            CheckRequiredItem();
            // Import works on a clone of the saved bill, so the form's data is replaced only when
            // the user confirms the dialog.
            var bill = Form.SaveData(true).Clone();
            var billDetails = bill["details"] as System.Collections.IList;
            var param = new Carpa.Collections.HashObject();
            param["billtypes"] = "215,45,160,142,34,161,126,144,17,21,188,201,16,400,403,46";
            // billcount passes how many detail rows already exist. The branch and stock ids and
            // names go along so the import page can use them. isbuy is true only when the edition
            // is 5.
            param["billcount"] = billDetails.Count;
            param["stypeid"] = Form.Subsite.Value;
            param["sfullname"] = Form.Subsite.Text;
            param["ktypeid"] = Form.Stock.Value;
            param["kfullname"] = Form.Stock.Text;
            param["oldbilltype"] = 412;
            param["isbuy"] = (SysData.Edition == "5");
            param["isservice"] = true;
            var importForm = PageManager.ShowModal("~/QP/Stat/ImportBuyBill.gaml", param, 980d, 600d);
            importForm.Ok += (sender1, e1) =>
            {
                StringBuilder email = new StringBuilder();
                // Outside multi-stock mode, account quantities on the existing detail rows are
                // cleared before the merge.
                if (!isMulKtype)
                {
                    new CarpaClient.QP.Stat.StatUtils().ClearAccountQty(billDetails);
                }
                var re = importForm.SaveData();
                // Merges the dialog's SelectedItems into the cloned bill.
                this.StockLoadOldBillCopy(re, bill, "SelectedItems");
                // Each detail takes the dialog's billtype when it has none, and its qty is set to
                // uqty. Rows with isref equal to 1 are skipped, but only when the bill type is one
                // of the three BillType values checked.
                foreach (IHashObject d in bill.GetValue<IList>("details", new List<IHashObject>()))
                {
                    if (string.IsNullOrEmpty(d.GetValue<string>("billtype")))
                    {
                        d["billtype"] = re.GetValue<string>("billtype", "");
                    }
                    if (d.ContainsKey("isref") && d.GetValue<decimal>("isref", 0) == 1 && (Pack.BillType == BillType.采购退货申请单 || Pack.BillType == BillType.销售退货申请单 || Pack.BillType == BillType.采购申请单))
                    {
                        continue;
                    }
                    d["qty"] = d.GetValue<decimal>("uqty", 0);
                }
                // The cost-price check is turned off when the user lacks that permission, and the
                // customer ids are cleared. The bill then becomes the form source, and the stock
                // control's change event is raised again for the new data.
                bill["nocostlimit"] = !CarpaClient.Limit.LIMIT_CHECKCOSTPRICE;
                bill["dealbtypeid"] = string.Empty;
                bill["btypeid"] = string.Empty; //清空客户
                Form.DataSource = bill;
                Form.Stock.RaiseChange();
                doSetRelaceText(bill);
                // After a successful import with rows, branch and stock are locked, as in the grid
                // handlers below.
                if (Form.SaveData().Count > 0)
                {
                    Form.Subsite.IsEnabled = false;
                    Form.Stock.IsEnabled = false;
                }
                _modified = true;
            };
        }
        internal void CheckRequiredItem()
        {
            UIUtils.CheckError(Form.BillDate.Value == null || string.IsNullOrEmpty(Form.BillDate.Value.ToString()), "录单日期必填");
            UIUtils.CheckError(Form.BillCode.Value == null || string.IsNullOrEmpty(Form.BillCode.Value.ToString()), "单据编号必填");
            UIUtils.CheckError(Form.Employee.Value == null || string.IsNullOrEmpty(Form.Employee.Value.ToString()), "上架人必填");
            UIUtils.CheckError(Form.Department.Value == null || string.IsNullOrEmpty(Form.Department.Value.ToString()), "部门必填");
            UIUtils.CheckError(Form.Subsite.Value == null || string.IsNullOrEmpty(Form.Subsite.Value.ToString()), "分支机构必填");
            UIUtils.CheckError(Form.Stock.Value == null || string.IsNullOrEmpty(Form.Stock.Value.ToString()), "入库仓库必填");
        }
        /// <summary>
        /// Locks branch and stock while the grid has any rows and unlocks them once it is empty.
        /// </summary>
        public void doDataChange(object sender, EventArgs e)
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
            }
        }

        /// <summary>
        /// Behaves like doDataChange, except that deleting the last row also clears BillNumberId.
        /// </summary>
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
                Form.BillNumberId.Value = string.Empty;
            }
        }

        /// <summary>
        /// Cancels a quantity edit on a row that has serials, because qty there follows the serial
        /// count. It also cancels any value above the row's uqty: with uqty 5, entering 6 is
        /// rejected and 5 is accepted.
        /// </summary>
        internal void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            var data = Form.Grid.SelectedRowData;
            if (data != null && !string.IsNullOrEmpty(data.GetValue<string>("serial", "")))
                e.Cancel = true;
            if (data != null && data.ContainsKey("uqty") && e.Value != null && data.GetValue<decimal>("uqty", 0) < decimal.Parse(e.Value.ToString()))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Blocks editing of every cell when no row is selected or the row has no ptypeid.
        /// </summary>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            var data = Form.Grid.SelectedRowData;
            if (data == null || data.GetValue<string>("ptypeid", "") == "")
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Copies the rows into a HashObjectList only to give the query a typed sequence. The grid
        /// is then rebound sorted by pathno, then cargousercode, usercode and billcode.
        /// </summary>
        internal void OrderGrid(object sender, EventArgs e)
        {
            var grid = Form.Grid;
            var dt = grid.SaveData();
            IHashObjectList data = new HashObjectList();
            foreach (IHashObject d in dt)
            {
                data.Add(d);
            }

            var order = from p in data orderby p["pathno"], p["cargousercode"], p["usercode"], p["billcode"] select p;
            var d1 = order.ToList();
            grid.DataSource = d1;
        }
        /// <summary>
        /// Finishing the bill runs the base doVaildata.
        /// </summary>
        internal void doFinishBill(object sender, System.EventArgs e1)
        {
            base.doVaildata(sender, e1);
        }
        /// <summary>
        /// Only ever locks branch and stock; unlike doDataChange it never unlocks them.
        /// </summary>
        internal void doGridDataBind(object sender, EventArgs e)
        {
            if (Form.Grid.SaveData().Count > 0)
            {
                Form.Subsite.IsEnabled = false;
                Form.Stock.IsEnabled = false;
            }
        }
        /// <summary>
        /// Asks the service for the chosen stock's info. When the reply's billcode flag is true, a
        /// new bill code is fetched for that stock, and ktypeinfo always receives the reply's
        /// baseinfo.
        /// </summary>
        internal void doKtypeChange(object sender, EventArgs e)
        {
            Service.GetKtypeInfo((sender as SelectorEdit).Value.ToString(), (int)Pack.BillType, "仓库编号", re =>
                {
                    if (Convert.ToBoolean(re["billcode"]))
                        ButtonClickRunner.doGetNewBillCode((sender as SelectorEdit).Value.ToString());
                    Form.ktypeinfo.Value = re["baseinfo"];
                });
        }
        /// <summary>
        /// Runs after the base serial handling. For each row with a serial string, qty becomes the
        /// number of pieces split on the separator character, so three serials joined by two
        /// separators give qty 3. Null, empty or serial-less rows are left alone. Changes are
        /// written back at __rowIndex, falling back to the loop index.
        /// </summary>
        public override void AfterSerialRunner___(System.Collections.IList multData, Galbenia.Windows.Controls.DataGrid grid, Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            base.AfterSerialRunner___(multData, grid, e);
            IList multDataset = grid != null ? grid.SaveData() : null;
            if (multDataset == null) return;
            for (int i = 0; i < multDataset.Count; i++)
            {
                var row = (IHashObject)multDataset[i];
                if (row == null) continue;
                if (row.Count <= 0) continue;
                var serialno = row.GetValue<string>("serial", "");
                if (!string.IsNullOrEmpty(serialno))
                {
                    row["qty"] = (serialno).Split('я').Length;
                    grid.ModifyRowData(row.GetValue<int>("__rowIndex", i), row, true);
                }
            }
        }
    }
}
