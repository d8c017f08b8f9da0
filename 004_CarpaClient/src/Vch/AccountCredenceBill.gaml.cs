/*
 * Runs an entry form whose grid rows each hold an account, a currency, an exchange rate, and two
 * amount pairs: nj_total/nd_total in the row's currency and j_total/d_total in the home currency.
 * Initialize hides the home-currency columns when foreign currency is off, then applies lock rules
 * built from the hidden hdnGridReadOnly flag and the bill's isauto flag; draft loading applies
 * them again. When either amount pair or the row currency is edited, the code asks the service for
 * that currency's conversion basis. A callback then recomputes the other pair and writes the row
 * back to the grid. Grid summary events total the home amounts, and the j-minus-d difference is
 * shown in two labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Collections;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class AccountCredenceBillAction : MoneyBillAction<AccountCredenceBillForm, AccountCredenceBillServiceProxy>
    {
        #region UI获取

        public override void Initialize()
        {
            base.Initialize();
            // The row currency can be edited only in foreign-currency mode. Otherwise each row
            // keeps the currency that ToRowData gave it.
            Form.Grid.FindColumn("cid").IsReadOnly = !SysData.IsForeignCurrency;
            // Without foreign currency, the home amounts and the two difference labels are hidden.
            // The grid's sums move to the row-currency columns nj_total and nd_total.
            if (!SysData.IsForeignCurrency)
            {
                Form.StandardMoneyLenddif.IsVisible = false;
                Form.StandardMoneyLoandif.IsVisible = false;
                Form.Grid.FindColumn("j_total").IsVisible = false;
                Form.Grid.FindColumn("d_total").IsVisible = false;
                Form.Grid.FindColumn("nj_total").SummaryKind = ColumnSummaryKind.SUM;
                Form.Grid.FindColumn("nd_total").SummaryKind = ColumnSummaryKind.SUM;
            }

            // SaveData takes a snapshot of the current form values, and that snapshot supplies the
            // isauto flag the lock rules read.
            IHashObject data = Form.SaveData();
            SetAccountCredenceReadOnly(data);
        }

        public override void _refreshUI()
        {
            AccountCredenceBillForm form = Form;
            string readOnly = Form.hdnGridReadOnly.Value.ToString();

            // Only the exact string "1" makes the form read-only. An empty or missing flag value
            // leaves it editable.
            bool enable = readOnly != "1";

            IControl[] changeControls = new IControl[] {
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Department,
                form.Explain,
                form.Comment,
                form.ShowHeadDetail,
                form.btnSendMessage,
                form.LoadAuditBill,
                form.LoadDraft,
                form.VaildataDraft,
                form.VaildataSave,
                form.Currency
            };

            BatchEnabled(changeControls, enable);

            // In read-only mode the grid is locked, the close button is enabled and auditBill is
            // shown. Editable mode reverses all three.
            form.Grid.IsReadOnly = !enable;

            form.btnClose.IsEnabled = !enable;

            form.auditBill.IsVisible = !enable;
            if (enable)
                RateVisible();
        }

        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            // The lock rules run again after a draft binds, because the draft's own isauto value
            // may differ from the form's starting state.
            SetAccountCredenceReadOnly(billInfo);
        }

        public override HashObject ToRowData(IHashObject selectedData)
        {
            HashObject data = base.ToRowData(selectedData);
            data["cid"] = Form.Currency.Value;
            data["rate"] = Form.ExchangeRate.Value;
            // New rows take the header currency and exchange rate. Rows whose account code is
            // "2191" instead take the first currency entry with sysrow 1, and its rate defaults to
            // 1 when missing. If no entry has sysrow 1, the header values stay.
            if (data.GetValue<string>("cusercode", "") == "2191")
            {
                IList Cur = Form.Currency.DataSource as IList;
                foreach (IHashObject cur in Cur)
                {
                    if (cur.GetValue<int>("sysrow", 0) == 1)
                    {
                        data["cid"] = cur.GetValue<int>("cid", 0);
                        data["rate"] = cur.GetValue<decimal>("rate", 1);
                        break;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// 设置是否只读
        /// </summary>
        /// <param name="result"></param>
        protected void SetAccountCredenceReadOnly(IHashObject result)
        {
            // The flag follows the same rule as _refreshUI: only "1" means read-only.
            bool canEdit = Pack.Form.FindControl<HiddenField>("hdnGridReadOnly").Value.ToString() != "1";

            // For example, isauto "1" locks subsite, currency and explanation, hides the delete
            // column and sets IsModifyOnly, even when the form flag allows editing. With isauto
            // "0" and an empty flag, everything stays editable.
            bool isAuto = result.GetValue<string>("isauto","") == "1";

            Pack.Subsite.IsReadOnly = isAuto || !canEdit;
            Pack.Currency.IsReadOnly = isAuto || !canEdit;
            Pack.Explain.IsReadOnly = isAuto || !canEdit;          

            Pack.Grid.FindColumn("deletecolumn").IsVisible = isAuto ? false : canEdit;
            Pack.Grid.FindColumn("deletecolumn").DesignVisible = isAuto ? false : canEdit;
            Pack.Grid.IsModifyOnly = isAuto || !canEdit;
        }

        /// <summary>
        /// 单位、分类选择器填写数据。
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // With atypeflag 0 the selected item itself is the account, so only its code, name and
            // nid are copied. Otherwise the code and name come from typeusercode and typefullname,
            // and the type fields are copied too.
            if (selectedData.GetValue<int>("atypeflag", 0) == 0)
            {
                rowData["cfullname"] = selectedData["fullname"];
                rowData["cusercode"] = selectedData["usercode"];
                // Writing an empty string still creates the typeatypeid key, which
                // doGridCellBeginEdit requires before the row's other cells can be edited.
                rowData["typeatypeid"] = "";
                rowData["nid"] = selectedData.GetValue<string>("nid", "");
            }
            else
            {
                rowData["typeid"] = selectedData["typeid"];
                rowData["fullname"] = selectedData["fullname"];
                rowData["typeatypeid"] = selectedData["typeatypeid"];
                rowData["cfullname"] = selectedData["typefullname"];
                rowData["cusercode"] = selectedData["typeusercode"];
                rowData["nid"] = selectedData.GetValue<string>("nid", "");
            }
            // atypeid mirrors nid in both branches. nid defaults to an empty string, so the
            // ToString call below has a value to work on.
            rowData["atypeid"] = rowData["nid"];

            XWClientBaseInfoCache.UpdateCache("atypeall", "atypeid", rowData["nid"].ToString());
        }

        /// <summary>
        /// 保存账单之前的检查
        /// </summary>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            if (!base.doSaveCheck(data))
                return false;
            return true;
        }

        /// <summary>
        /// Both account selector columns, code and name, are wired to this form. A column whose
        /// selector is not a CredenceAtypeColumnSelector is skipped.
        /// </summary>
        protected override void InitlizeDataGrid(DataGrid[] grids)
        {
            XWSelectorColumn col = Pack.Grid.Columns["cusercode"] as XWSelectorColumn;
            XWSelectorColumn col2 = Pack.Grid.Columns["cfullname"] as XWSelectorColumn;

            XWSelectorColumn[] cols = new XWSelectorColumn[] { col, col2 };
            foreach (XWSelectorColumn c in cols)
            {
                CredenceAtypeColumnSelector selector = c.Selector as CredenceAtypeColumnSelector;
                if (selector == null) continue;
                selector.Pack = this.Pack;
                selector.grid = Pack.Grid;
                selector.AfterRunner = new DAfterRunner(AfterPTypeSelector);
                // Rows added through the selector pass through this class's ToRowData, so they get
                // the same currency and rate defaults as rows added directly.
                selector.ToRowData = this.ToRowData;
            }


        }

        #endregion

       

        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            Form form = Form;
            DataGrid dg = (DataGrid)sender;
            int rowIndex = e.RowIndex;
            string field = e.Column.DataField;
            // The code, name and serialsel cells stay editable. Any other cell is refused until
            // the row has a typeatypeid key, meaning an account has been chosen. The cid cell is
            // also refused on "2191" rows.
            if (field != "cusercode" && field != "cfullname" && field != "serialsel")
            {
                HashObject rowData = (HashObject)e.RowData;
                if (rowData == null || !rowData.ContainsKey("typeatypeid"))
                {
                    e.Cancel = true;
                    return;
                }
                else if (field == "cid" && rowData.GetValue<string>("cusercode", "") == "2191")
                {
                    // No return here, so the auto-bill check below still runs. That check can only
                    // cancel the edit further.
                    e.Cancel = true;
                }
            }

            //自动分单的账单，不允许修改借贷方金额
            if (field != "base")
            {
                // On an auto bill every column except "base" is refused, including the code and
                // name cells allowed above.
                if (Form.IsAuto.Value != null && Form.IsAuto.Value.ToString() == "1")
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// This handler and the four like it run their action only while the matching control is
        /// visible and enabled. So they do nothing in any state where the control itself could not
        /// be used.
        /// </summary>
        public void doXxxx(object sender, EventArgs e)
        {
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }

        public void doModiBill1(object sender, EventArgs e)
        {
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                doModiBill(sender, e);
        }

        public void doRedWord1(object sender, EventArgs e)
        {
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                doRedWord(sender, e);
        }

        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                dobtnPrintRecord(sender, e);
        }
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                base.dobtnBillLog(sender, e);
        }

        #region 事件绑定
        public void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            // A selected row that is missing either the account code or the name has its selection
            // cleared. Blank or half-filled rows therefore never stay selected.
            IHashObject row = (sender as DataGrid).SelectedRowData;
            if (row == null) return;
            string usercode = row.GetValue<string>("cusercode");
            string name = row.GetValue<string>("cfullname");
            if (string.IsNullOrEmpty(usercode) || string.IsNullOrEmpty(name))
            {
                (sender as DataGrid).ClearSelectedRowData();
            }
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled)
            {
                // The upload dialog receives the read-only flag, the bill type, the bill number id
                // and the bill guid, so uploaded files can be tied to this bill.
                IHashObject data = new HashObject();
                data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                data["billtype"] = Form.BillType.Value;
                data["billindextype"] = 0;
                data["billnumberid"] = Form.BillNumberId.Value;
                data["guid"] = Pack.BillGuid;
                CarpaClient.QP.Vch.QP_BillUpFileAction upAction = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
                data.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                // On Ok the attachment popup is always cleared. It is rebuilt as unsaved, and the
                // form is marked changed, only when the upload reports a count above zero.
                upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
                {
                    FloatingControlImplement.ClearInCludeFilePopup(Form);
                    IHashObject data1 = upAction.GetUpData;
                    if (data1.GetValue<int>("count", 0) > 0)
                    {
                        base.doFormChange(Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.UN_SAVE);
                    }
                };
            }
        }

        #region 单位之变化事件
        /// <summary>
        /// 计价币应收变化 格列绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJTotalChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            DataGrid grid = e.Column.OwningGrid as DataGrid;
            // The row's own cid, not the header currency, picks the conversion basis.
            doTotalChange(rowData, (int)rowData.GetValue<int>("cid"), grid, rowIndex);
        }

        /// <summary>
        /// 计价币应付变化  格列绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDTotalChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            DataGrid grid = e.Column.OwningGrid as DataGrid;
            doTotalChange(rowData, (int)rowData.GetValue<int>("cid"), grid, rowIndex);
        }

        /// <summary>
        /// Derives the home amounts from the row-currency amounts. All inputs are read before the
        /// service call, and the callback writes the results into the same rowData. Basis 0
        /// multiplies by the rate and basis 1 divides by it, both rounded to 2 places. For example,
        /// with rate 6.5 and nj_total 100, basis 0 gives j_total 650 and basis 1 gives 15.38. An
        /// empty source clears its target instead of writing 0.
        /// </summary>
        public void doTotalChange(IHashObject rowData, int cid, DataGrid grid, int index)
        {
            if (rowData == null)
                return;
            decimal rate = 0;
            // A rate that does not parse stays 0. That makes the home amount 0 under basis 0, and
            // basis 1 leaves the amounts as they were.
            decimal.TryParse(rowData.GetValue<string>("rate"), out rate);
            decimal nj_total = 0;
            // The "0" default applies only when the key is absent. An empty string fails to parse
            // and leaves 0, but that case is caught below and clears the target instead.
            decimal.TryParse(rowData.GetValue<string>("nj_total", "0"), out nj_total);
            decimal nd_total = 0;
            decimal.TryParse(rowData.GetValue<string>("nd_total", "0"), out nd_total);
            Service.GetAc_CurrencyBasisType(Convert.ToString(cid), delegate(IHashObject result)
            {
                //币种折算方式
                int baseType = Convert.ToInt16(result["basistype"]);//0指定 1非
                switch (baseType)
                {
                    case 0:
                        //nj_total      j_total
                        //1             1*rate
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("nj_total")))
                            rowData["j_total"] = null;
                        else
                            rowData["j_total"] = Math.roundTo(nj_total * rate, 2);
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("nd_total")))
                            rowData["d_total"] = null;
                        else
                            rowData["d_total"] = Math.roundTo(nd_total * rate, 2);
                        break;
                    case 1:
                        //nj_total      j_total
                        //1           = 1/rate
                        if (rate == 0)
                            break;
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("nj_total")))
                            rowData["j_total"] = null;
                        else
                            rowData["j_total"] = Math.roundTo(nj_total / rate, 2);

                        if (string.IsNullOrEmpty(rowData.GetValue<string>("nd_total")))
                            rowData["d_total"] = null;
                        else
                            rowData["d_total"] = Math.roundTo(nd_total / rate, 2);
                        break;
                }
                // The row is written back even when basistype is neither 0 nor 1. In that case the
                // amounts stay unchanged.
                grid.ModifyRowData(index, rowData, true);
            });
        }

        /// <summary>
        /// 币种变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCidChange(object sender, ColumnChangeEventArgs e)
        {
            // The new rate comes from the header exchange rate when the new cid matches the header
            // currency. Otherwise it is the rate of the matching entry in the currency list, and
            // if there is no match the old rate stays. For example, a header in currency 1 and a
            // row changed to cid 2, listed at 6.5, sets the rate to "6.5" and then recomputes the
            // home amounts.
            DataGrid grid = e.Column.OwningGrid as DataGrid;
            int cid = Convert.ToInt32(e.Value);
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            if (Form.Currency.Value.ToString() == e.Value.ToString())
            {
                rowData["rate"] = Form.ExchangeRate.Value;
            }
            else
            {
                IList result = (IList)Form.Currency.DataSource;
                for (int i = 0; i < result.Count; i++)
                {
                    IHashObject r = (IHashObject)result[i];
                    if (cid == r.GetValue<int>("cid"))
                    {
                        rowData["rate"] = r.GetValue<string>("rate");
                        break;
                    }
                }
            }
            doTotalChange(rowData, cid, grid, rowIndex);
        }

        /// <summary>
        /// Sums the rounded home amounts over all saved rows, and values that don't parse count as
        /// 0. For example, rows with j_total 100 and 50.5 give 150.5. With no rows, both summaries
        /// are cleared. Otherwise a summary is replaced only if it already holds a value; a null
        /// summary stays null.
        /// </summary>
        public void doSummaryChange(object sender, EventArgs e)
        {
            DataGrid grid = Pack.Grid;
            IList data = Pack.Grid.SaveData();
            decimal j_total = 0;
            decimal d_total = 0;
            for (int i = 0; i < data.Count; i++)
            {
                decimal nj_total = 0;
                decimal nd_total = 0;
                IHashObject row = (IHashObject)data[i];
                decimal.TryParse(row.GetValue<string>("j_total"), out nj_total);
                decimal.TryParse(row.GetValue<string>("d_total"), out nd_total);
                j_total += Math.roundTo(nj_total, 2);
                d_total += Math.roundTo(nd_total, 2);
            }
            if (data.Count == 0)
            {
                grid.FindColumn("j_total").SummaryValue = null;
                grid.FindColumn("d_total").SummaryValue = null;
            }
            else
            {
                if (grid.FindColumn("j_total").SummaryValue == null)
                    grid.FindColumn("j_total").SummaryValue = null;
                else
                    grid.FindColumn("j_total").SummaryValue = j_total;
                if (grid.FindColumn("d_total").SummaryValue == null)
                    grid.FindColumn("d_total").SummaryValue = null;
                else
                    grid.FindColumn("d_total").SummaryValue = d_total;
            }

        }

        public void doSummaryChanged(object sender, EventArgs e)
        {
            // Null summaries count as 0. For example, j 150 and d 100 put "50" in
            // StandardMoneyLenddif and "0" in the other label. With j 100 and d 150,
            // StandardMoneyLoandif shows "50". When the two are equal, both labels show "0".
            decimal diff = (((DataGrid)sender).FindColumn("j_total").SummaryValue ?? 0) - (((DataGrid)sender).FindColumn("d_total").SummaryValue ?? 0);

            if (diff > 0)
            {
                Form.StandardMoneyLenddif.Text = diff == 0 ? "0" : diff.ToString();
                Form.StandardMoneyLoandif.Text = "0";
            }
            else
            {
                Form.StandardMoneyLoandif.Text = diff == 0 ? "0" : (-diff).ToString();
                Form.StandardMoneyLenddif.Text = "0";
            }
        }


        #endregion

        /// <summary>
        /// 报表打印时去掉本位币借方、贷方差额字段。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // The base class fills the master fields first. The two difference fields are then
            // removed by caption, so these strings must match the report's field captions exactly.
            base.doGetReportMasterData(sender, e);
            e.RemoveMasterField("本位币借方差额：");
            e.RemoveMasterField("本位币贷方差额：");
        }

        #region 计价币、本位币数值变化事件
        /// <summary>
        /// 计价币应收变化 格列绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeNJTotal(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            DataGrid grid = e.Column.OwningGrid as DataGrid;
            doChangeTotal(rowData, (int)rowData.GetValue<int>("cid"), grid, rowIndex);
        }
        /// <summary>
        /// 计价币应付变化  格列绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeNDTotal(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            DataGrid grid = e.Column.OwningGrid as DataGrid;
            doChangeTotal(rowData, (int)rowData.GetValue<int>("cid"), grid, rowIndex);
        }

        /// <summary>
        /// The inverse of doTotalChange: it derives the row-currency amounts from the home amounts.
        /// Basis 0 divides by the rate and basis 1 multiplies. For example, rate 6.5 with j_total
        /// 650 under basis 0 gives nj_total 100. Empty home amounts clear their targets, and the
        /// row is written back in the callback.
        /// </summary>
        public void doChangeTotal(IHashObject rowData, int cid, DataGrid grid, int index)
        {
            if (rowData == null)
                return;
            decimal rate = 0;
            decimal.TryParse(rowData.GetValue<string>("rate"), out rate);
            decimal j_total = 0;
            decimal.TryParse(rowData.GetValue<string>("j_total", "0"), out j_total);
            decimal d_total = 0;
            decimal.TryParse(rowData.GetValue<string>("d_total", "0"), out d_total);
            Service.GetAc_CurrencyBasisType(Convert.ToString(cid), delegate(IHashObject result)
            {
                //币种折算方式
                int baseType = Convert.ToInt16(result["basistype"]);//0指定 1非
                switch (baseType)
                {
                    case 0:
                        //nj_total      j_total
                        //1             1*rate
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("j_total")))
                            rowData["nj_total"] = null;
                        else
                            rowData["nj_total"] = Math.roundTo(j_total / rate, 2);
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("d_total")))
                            rowData["nd_total"] = null;
                        else
                            rowData["nd_total"] = Math.roundTo(d_total / rate, 2);
                        break;
                    case 1:
                        //nj_total      j_total
                        //1           = 1/rate
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("j_total")))
                            rowData["nj_total"] = null;
                        else
                            rowData["nj_total"] = Math.roundTo(j_total * rate, 2);

                        if (string.IsNullOrEmpty(rowData.GetValue<string>("d_total")))
                            rowData["nd_total"] = null;
                        else
                            rowData["nd_total"] = Math.roundTo(d_total * rate, 2);
                        break;
                }
                grid.ModifyRowData(index, rowData, true);
            });
        }

        /// <summary>
        /// 表单加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoaded(object sender, EventArgs e)
        {
            Service.getLoadedData(delegate()
            {
            });
        }
        #endregion

        #endregion

        public AccountCredenceBillAction(AccountCredenceBillForm form)
            : base(form)
        {
        }

        public AccountCredenceBillAction()
            : base() { }

        /// <summary>
        /// 创建Form
        /// </summary>
        /// <returns></returns>
        protected override AccountCredenceBillForm CreateForm()
        {
            // The layout is loaded from this gaml path, and its controls and column names must
            // match those this class looks up.
            return GamlReader.LoadForm<AccountCredenceBillForm>("Vch/AccountCredenceBill.gaml");
        }
    }

}
