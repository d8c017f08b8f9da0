// Written after PerformanceDistributionBillAction, ButtonClickRunner.doPerformance, ETypeColumnSelector and PerformanceDistributionMxBillService.
using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.QP;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 业绩分配明细: splits a bill's sales among employees, for the whole bill (IsAll) or per product
    /// line (IsPtype, the hidden flag true). Each row holds an employee (typeid, usercode, fullname),
    /// its proportion (%) and the amounts that proportion gives of the base: total (业绩), discounttotal
    /// (折后金额) and costtotal (成本). The base is the bill's, or the product line's, discounted total
    /// and cost, as the bill page passes them. A stored split opens read-only until 修改; OK saves
    /// the rows through SaveData.
    /// </summary>
    public class PerformanceDistributionMxBillAction : GridModelAction<PerformanceDistributionMxBillForm, PerformanceDistributionMxBillServiceProxy>
    {
        public PerformanceDistributionMxBillAction(PerformanceDistributionMxBillForm form)
            : base(form)
        {
        }

        public PerformanceDistributionMxBillAction()
        {
        }

        protected override PerformanceDistributionMxBillForm CreateForm()
        {
            return GamlReader.LoadForm<PerformanceDistributionMxBillForm>("Account/PerformanceDistributionMxBill.gaml");
        }

        private bool ByPtype
        {
            get { return Form.flag.Value is bool && (bool)Form.flag.Value; }
        }

        /// <summary>折后金额 of the bill: the page's, else the stored bill's.</summary>
        private decimal BillTotal
        {
            get { return PageParams.GetValue<decimal>("discounttotal", ServerContext.GetValue<decimal>("totalmoney", 0)); }
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.totalmoney.Value = BillTotal;
            Form.TotalMoney.Text = BillTotal.ToString();
            Form.flag.Value = false;
            ShowCostColumns();
        }

        /// <summary>The stored distribution, else the bill's employee with the whole base.</summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            IHashObject pds = ServerContext["pds"] as IHashObject;
            IList detail = pds == null ? null : pds["detail"] as IList;
            if (detail != null && detail.Count > 0)
            {
                // A stored split per product line keeps its mode.
                bool byPtype = false;
                foreach (IHashObject row in detail)
                {
                    if (!string.IsNullOrEmpty(row.GetValue<string>("ptypeid", ""))) byPtype = true;
                }
                Form.flag.Value = byPtype;
                Form.IsPtype.IsChecked = byPtype;
                Form.IsAll.IsChecked = !byPtype;
                Form.grid.DataSource = detail;
                // A stored split is shown as it is until 修改 opens it.
                Form.grid.IsReadOnly = true;
            }
            else
            {
                Form.grid.DataSource = DefaultRows();
            }
            _modified = false;
        }

        public void doFormCloseNew(object sender, CancelEventArgs e)
        {
            doFormClose(sender, e);
        }

        /// <summary>Amounts are entered only on a row that has an employee.</summary>
        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            string field = e.Column.DataField;
            if (field == "usercode" || field == "fullname" || field == "comment") return;
            if (e.RowData == null || string.IsNullOrEmpty(e.RowData.GetValue<string>("typeid", ""))) e.Cancel = true;
        }

        public void rowDelected(object sender, CancelEventArgs e)
        {
            _modified = true;
        }

        public void onRowDelete(object sender, RowDeleteColumnClickEventArgs e)
        {
            _modified = true;
        }

        /// <summary>The columns took the saved layout again: the cost columns follow the right again.</summary>
        public void doAfterRest(object sender, EventArgs e)
        {
            ShowCostColumns();
        }

        /// <summary>An employee was picked into the row (ETypeColumnSelector fills it).</summary>
        public void doEtypeSelected(object sender, EventArgs e)
        {
            _modified = true;
        }

        /// <summary>A new employee on a row starts with the part of the base not yet given out.</summary>
        public void doEtypechange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData;
            if (row == null || row.GetValue<decimal>("proportion", 0) != 0) return;
            decimal given = 0;
            foreach (IHashObject other in Form.grid.SaveData())
            {
                if (other != row && other.GetValue<string>("ptypeid", "") == row.GetValue<string>("ptypeid", ""))
                    given += other.GetValue<decimal>("proportion", 0);
            }
            SetProportion(row, System.Math.Max(0, 100 - given));
            Form.grid.ModifyRowData(e.RowIndex, row);
        }

        /// <summary>比例 changed: the row's amounts follow it.</summary>
        public void doTaxChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData;
            SetProportion(row, Convert.ToDecimal(e.Value ?? 0));
            Form.grid.ModifyRowData(e.RowIndex, row);
        }

        /// <summary>业绩金额 changed: the proportion is what it is of the base.</summary>
        public void doProTotalChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData;
            decimal total = Convert.ToDecimal(e.Value ?? 0);
            decimal baseTotal = BaseTotal(row);
            decimal proportion = baseTotal == 0 ? 0 : Math.roundTo(total / baseTotal * 100, 2);
            SetProportion(row, proportion);
            row["total"] = total;
            Form.grid.ModifyRowData(e.RowIndex, row);
        }

        public void doNoCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (e.RowData != null && !Limit.LIMIT_CHECKCOSTPRICE && e.RowData.ContainsKey("typeid"))
            {
                e.Text = "****";
            }
        }

        /// <summary>Whole bill or per product: the rows start again from the bill's employee.</summary>
        public void doRadChange(object sender, EventArgs e)
        {
            bool byPtype = Form.IsPtype.IsChecked == true;
            if (byPtype == ByPtype) return;
            Form.flag.Value = byPtype;
            Form.grid.DataSource = DefaultRows();
            _modified = true;
        }

        /// <summary>修改: the stored rows are opened for editing.</summary>
        public void doModify(object sender, EventArgs e)
        {
            Form.grid.IsReadOnly = false;
        }

        /// <summary>OK: the rows that have an employee are saved for the bill.</summary>
        public void doVaildata(object sender, EventArgs e)
        {
            IList rows = new ArrayList();
            foreach (IHashObject row in Form.grid.SaveData())
            {
                if (!string.IsNullOrEmpty(row.GetValue<string>("typeid", ""))) rows.Add(row);
            }
            Service.SaveData(PageParams.GetValue<string>("billnumberid", "0"), PageParams.GetValue<string>("etypeid", ""), rows);
            _modified = false;
            Form.DoOk();
        }

        private void ShowCostColumns()
        {
            Column cost = Form.grid.FindColumn("costtotal");
            if (cost != null) cost.IsVisible = Limit.LIMIT_CHECKCOSTPRICE;
        }

        private IList DefaultRows()
        {
            IList rows = new ArrayList();
            if (!ByPtype)
            {
                rows.Add(EmployeeRow(null));
                return rows;
            }
            IList lines = PageParams["olddata"] as IList;
            if (lines == null) return rows;
            foreach (IHashObject line in lines)
            {
                if (!string.IsNullOrEmpty(line.GetValue<string>("ptypeid", ""))) rows.Add(EmployeeRow(line));
            }
            return rows;
        }

        /// <summary>The bill's employee with all of the bill (line null) or of one product line.</summary>
        private IHashObject EmployeeRow(IHashObject line)
        {
            IHashObject row = new HashObject();
            row["typeid"] = PageParams.GetValue<string>("etypeid", "");
            row["etypeid"] = row["typeid"];
            row["fullname"] = PageParams.GetValue<string>("etypefullname", "");
            if (line != null)
            {
                row["ptypeid"] = line["ptypeid"];
                row["basetotal"] = line.GetValue<decimal>("ntotal", 0);
                row["basecost"] = Math.roundTo(line.GetValue<decimal>("costprice", 0) * line.GetValue<decimal>("qty", 0), 2);
            }
            SetProportion(row, string.IsNullOrEmpty(row.GetValue<string>("typeid", "")) ? 0 : 100);
            return row;
        }

        private decimal BaseTotal(IHashObject row)
        {
            return row.ContainsKey("basetotal") ? row.GetValue<decimal>("basetotal", 0) : BillTotal;
        }

        private decimal BaseCost(IHashObject row)
        {
            return row.ContainsKey("basecost") ? row.GetValue<decimal>("basecost", 0) : PageParams.GetValue<decimal>("costtotal", 0);
        }

        private void SetProportion(IHashObject row, decimal proportion)
        {
            row["proportion"] = proportion;
            row["discounttotal"] = Math.roundTo(BaseTotal(row) * proportion / 100, 2);
            row["total"] = row["discounttotal"];
            row["costtotal"] = Math.roundTo(BaseCost(row) * proportion / 100, 2);
            _modified = true;
        }
    }
}
