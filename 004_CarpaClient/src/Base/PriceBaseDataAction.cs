using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.PriceProtect;
using CarpaClient.Vch;
using CarpaServer.Base.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    /// <summary>
    /// Price table (价格表) editor, PriceBaseData.gaml: opened empty by the LIMIT_PRICE_BASEINFO
    /// menu, with a generated table in PageParams["source"] by ProductPriceUpdateForBillAction, and
    /// on a saved table (PageParams["billindexid"], with "oper" = "pricemodify" and the chosen
    /// "pricedetailid" list) by PriceTableLineAction. The header comes from the page's server
    /// context or from PriceBaseDataSelector; the four make-price boxes decide which price columns
    /// the rows carry, and the price, discount and tax columns feed each other through
    /// PriceBaseDataRunner.
    /// </summary>
    public class PriceBaseDataAction : PageAction<PriceBaseDataForm, PriceBaseDataServiceProxy>
    {
        /// <summary>
        /// Set when the user changes the rows; closing then asks first.
        /// </summary>
        private bool modified = false;

        public PriceBaseDataAction(PriceBaseDataForm form) : base(form) { }

        public PriceBaseDataAction() { }

        protected override PriceBaseDataForm CreateForm()
        {
            return GamlReader.LoadForm<PriceBaseDataForm>("Base/PriceBaseData.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.Subsite.IsVisible = SysData.IfSType;
            Form.ShowSubsite.IsVisible = SysData.IfSType;
            // Free-item and unit prices need their system options, as PriceBaseDataSelector
            // checks when it fills the boxes from a table.
            Form.MakeFreePrice.IsEnabled = SysData.IsFreeItem;
            Form.MakeUnitPrice.IsEnabled = UserConfig.DoubleUnit;
            Form.btnNew.IsVisible = Form.btnSave.IsVisible = Form.btnEdit.IsVisible = Form.btnDelete.IsVisible = Limit.LIMIT_PRICE_BASEINFO;
            Form.btnLoad.IsVisible = Limit.LIMIT_PRICE_BASEINFO_SEARCH;
            Form.btnCheck.IsVisible = Limit.LIMIT_PRICE_BASEINFO_AUDIT;
            Form.btnInvalid.IsVisible = Limit.LIMIT_PRICE_BASEINFO_STOPUSED;
            Form.btnImport.IsVisible = Limit.LIMIT_PRICE_BASEINFO_INEXPORT;
            Form.btnPrint.IsVisible = Limit.LIMIT_PRICE_BASEINFO_PRINT;

            IHashObject source = PageParams.GetValue<IHashObject>("source");
            if (source != null)
            {
                FillHeader(source);
                ApplyPriceColumns();
                modified = true;
            }
            else if (!string.IsNullOrEmpty(PageParams.GetValue<string>("billindexid")))
            {
                Form.BillID.Value = PageParams.GetValue<string>("billindexid");
                LoadRows();
            }
        }

        #region 表头
        /// <summary>
        /// Fills the header from a generated table (the keys ProductPriceUpdateForBillAction
        /// writes) and locks the choices that a table keeps once made.
        /// </summary>
        private void FillHeader(IHashObject bill)
        {
            Form.BillID.Value = bill.GetValue<string>("id", "");
            if (bill.ContainsKey("billtype")) Form.BillType.Value = bill["billtype"];
            Form.State.Value = bill.GetValue<string>("state", "");
            Form.PriceBaseCode.Value = Form.PriceBaseCode.Text = bill.GetValue<string>("pricedatacode", "");
            Form.PriceBaseName.Value = Form.PriceBaseName.Text = bill.GetValue<string>("pricedataname", "");
            SelectCurrency(bill.GetValue<string>("cid", ""));
            Form.Subsite.Value = bill.GetValue<string>("stypeid", "");
            Form.Subsite.Text = bill.GetValue<string>("sfullname", "");
            Form.Explain.Value = Form.Explain.Text = bill.GetValue<string>("explain", "");
            Form.Comment.Value = Form.Comment.Text = bill.GetValue<string>("comment", "");
            Form.MakeFreePrice.IsChecked = bill.GetValue<string>("freeprice", "") == "1" && SysData.IsFreeItem;
            Form.MakeUnitPrice.IsChecked = bill.GetValue<string>("unitprice", "") == "1" && UserConfig.DoubleUnit;
            Form.MakeDiscountPrice.IsChecked = bill.GetValue<string>("discountprice", "") == "1";
            Form.MakeTaxPrice.IsChecked = bill.GetValue<string>("taxprice", "") == "1";
        }

        /// <summary>
        /// Selects the currency item whose data carries this cid, as PriceBaseDataSelector does.
        /// </summary>
        private void SelectCurrency(string cid)
        {
            int index = 0;
            foreach (ListItem item in Form.Currency.Items)
            {
                IHashObject data = item.Data as IHashObject;
                if (data != null && Convert.ToString(data["cid"]) == cid)
                {
                    item.IsSelected = true;
                    Form.Currency.SelectedIndex = index;
                    return;
                }
                index++;
            }
        }

        /// <summary>
        /// The header as the service takes it: the table id, its code and name, the currency,
        /// branches, explanation, comment and the four make-price flags.
        /// </summary>
        private IHashObject GetHeader()
        {
            IHashObject header = new HashObject();
            header["id"] = Convert.ToString(Form.BillID.Value);
            header["billtype"] = Form.BillType.Value;
            header["usercode"] = Form.PriceBaseCode.Text;
            header["fullname"] = Form.PriceBaseName.Text;
            IHashObject currency = Form.Currency.SelectedIndex < 0 ? null : Form.Currency.Items[Form.Currency.SelectedIndex].Data as IHashObject;
            header["cid"] = currency == null ? "" : Convert.ToString(currency["cid"]);
            header["stypeids"] = Form.Subsite.Value;
            header["explain"] = Form.Explain.Text;
            header["comment"] = Form.Comment.Text;
            header["freeprice"] = Form.MakeFreePrice.IsChecked ? "1" : "0";
            header["unitprice"] = Form.MakeUnitPrice.IsChecked ? "1" : "0";
            header["discountprice"] = Form.MakeDiscountPrice.IsChecked ? "1" : "0";
            header["taxprice"] = Form.MakeTaxPrice.IsChecked ? "1" : "0";
            return header;
        }

        public void showStype(object sender, EventArgs e)
        {
            string id = Convert.ToString(Form.BillID.Value);
            if (string.IsNullOrEmpty(id)) return;
            // The same branch list the price table query shows for a table.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowStypeInfoAction));
            action.PageParams["flag"] = "pricetable";
            action.PageParams["id"] = id;
            action.ExecuteModal();
        }

        public void doExpEnterPress(object sender, EnterPressEventArgs e)
        {
            SearchExpOrCom((SelectorEdit)sender, "exp", e);
        }

        public void doComEnterPress(object sender, EnterPressEventArgs e)
        {
            SearchExpOrCom((SelectorEdit)sender, "com", e);
        }

        /// <summary>
        /// The explanation and comment quick search: the first element of the answer is the match
        /// count, one match is applied as id and text, none cancels the key.
        /// </summary>
        private void SearchExpOrCom(SelectorEdit editor, string ntype, EnterPressEventArgs e)
        {
            string para = editor.Text;
            if ((para != string.Empty && !editor.IsTextChanged) || para == string.Empty)
            {
                e.Cancel = true;
                return;
            }
            IList list = Service.SearchExpOrCom(para, ntype);
            int count = Convert.ToInt32(list[0]);
            if (count == 0)
            {
                e.Cancel = true;
            }
            else if (count == 1)
            {
                editor.Value = list[1].ToString();
                editor.Text = list[2].ToString();
                Form.DataController.SetValue(editor.DataField, list[2]);
                e.Cancel = true;
            }
        }
        #endregion

        #region 价格列
        public void freepriceChange(object sender, EventArgs e)
        {
            ApplyPriceColumns();
        }

        public void unitpriceChange(object sender, EventArgs e)
        {
            ApplyPriceColumns();
        }

        public void discountpriceChange(object sender, EventArgs e)
        {
            ApplyPriceColumns();
        }

        public void taxpriceChange(object sender, EventArgs e)
        {
            ApplyPriceColumns();
        }

        /// <summary>
        /// Shows the columns the make-price boxes ask for, as PriceBaseDataSelector lays them out
        /// for a chosen table: the free item, the unit, and the discount and tax columns with the
        /// quote modes they allow; the rows are then priced again for the discount and tax shown.
        /// </summary>
        private void ApplyPriceColumns()
        {
            XWGrid grid = Form.grid;
            bool free = Form.MakeFreePrice.IsChecked;
            bool unit = Form.MakeUnitPrice.IsChecked;
            bool discount = Form.MakeDiscountPrice.IsChecked;
            bool tax = Form.MakeTaxPrice.IsChecked;

            grid.FindColumn("itemid").IsVisible = grid.FindColumn("itemid").DesignVisible = free;
            grid.FindColumn("munit").IsVisible = grid.FindColumn("munit").DesignVisible = unit;
            grid.FindColumn("discount").IsVisible = grid.FindColumn("discount").DesignVisible = discount;
            grid.FindColumn("curmdiscountprice").IsVisible = grid.FindColumn("curmdiscountprice").DesignVisible = discount;
            grid.FindColumn("discount").IsReadOnly = !discount;
            grid.FindColumn("tax").IsVisible = grid.FindColumn("tax").DesignVisible = tax;
            grid.FindColumn("curmtaxprice").IsVisible = grid.FindColumn("curmtaxprice").DesignVisible = tax;
            grid.FindColumn("tax").IsReadOnly = !tax;

            DropDownColumn mode = (DropDownColumn)grid.FindColumn("baojiamode");
            mode.ListItems = "0=单价" + (discount ? ",1=折后单价" : "") + (tax ? ",2=含税单价" : "");
            mode.IsEnabled = discount || tax;

            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject row = grid.GetRowData(i);
                if (row == null || string.IsNullOrEmpty(row.GetValue<string>("typeid"))) continue;
                // A quote mode the boxes no longer allow falls back to the plain price.
                string baojiamode = row.GetValue<string>("baojiamode", "0");
                if ((baojiamode == "1" && !discount) || (baojiamode == "2" && !tax)) row["baojiamode"] = "0";
                if (!free)
                {
                    row["itemid"] = null;
                    row["itemname"] = null;
                }
                grid.ModifyRowData(i, PriceBaseDataRunner.GetPriceByBaojiaMode(row, discount, tax), true);
            }
        }
        #endregion

        #region 表格
        /// <summary>
        /// Only the cell of the row's quote mode takes a price (0 price, 1 discounted price, 2 price
        /// with tax); the free item takes a value only on a goods row that has custom items; rows of
        /// a table being modified take edits only for the details chosen for it.
        /// </summary>
        public void CustomItemsReadOnly(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            string field = e.Column.DataField;
            if (PageParams.GetValue<string>("oper") == "pricemodify" && !string.IsNullOrEmpty(row.GetValue<string>("id"))
                && !AppUtils.CheckExists(row.GetValue<string>("id"), PageParams.GetValue<string>("pricedetailid", "")))
            {
                e.Cancel = true;
                return;
            }
            if (field == "price" || field == "curmdiscountprice" || field == "curmtaxprice")
            {
                string mode = row.GetValue<string>("baojiamode", "0");
                e.Cancel = (mode == "0" && field != "price") || (mode == "1" && field != "curmdiscountprice") || (mode == "2" && field != "curmtaxprice");
            }
            else if (field == "itemid")
            {
                e.Cancel = string.IsNullOrEmpty(row.GetValue<string>("customitemid")) && string.IsNullOrEmpty(row.GetValue<string>("customitemfrom"))
                    && string.IsNullOrEmpty(row.GetValue<string>("customitemname"));
            }
        }

        /// <summary>
        /// A row left without goods is cleared when the selection moves on.
        /// </summary>
        public void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            if (string.IsNullOrEmpty(row.GetValue<string>("usercode")) || string.IsNullOrEmpty(row.GetValue<string>("fullname")))
                Form.grid.ClearSelectedRowData();
        }

        public void onDataChange(object sender, EventArgs e)
        {
            modified = true;
        }

        /// <summary>
        /// Shows the state of each saved detail: voided rows grey, rows waiting for approval blue.
        /// </summary>
        public void CellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            string state = row.GetValue<string>("state", "");
            if (state == "3") e.TextColor = "gray";
            else if (state == "1" || state == "4") e.TextColor = "blue";
        }

        /// <summary>
        /// Deleting the selected row with the keyboard goes through the same rule as the delete
        /// column.
        /// </summary>
        public void griddelete(object sender, CancelEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            e.Cancel = !CanDeleteRow(row);
        }

        public void onRowDelete(object sender, RowDeleteColumnClickEventArgs e)
        {
            e.Cancel = !CanDeleteRow(e.RowData as IHashObject);
        }

        /// <summary>
        /// A row not saved yet goes at once; a saved detail only through 删除, which asks the
        /// service; an approved one not at all.
        /// </summary>
        private bool CanDeleteRow(IHashObject row)
        {
            if (row == null || string.IsNullOrEmpty(row.GetValue<string>("id"))) return true;
            UIUtils.CheckError(row.GetValue<string>("state") == "2", "已审核的价格明细不能删除！");
            UIUtils.CheckError(true, "已保存的价格明细请用【删除】删除！");
            return false;
        }

        /// <summary>
        /// A new goods or unit clears the free item chosen for the old one.
        /// </summary>
        public void rowdelete(object sender, ColumnChangeEventArgs e)
        {
            if (Equals(e.OldValue, e.Value)) return;
            IHashObject row = e.RowData;
            row["itemid"] = null;
            row["itemname"] = null;
            row["iscombined"] = null;
            if (string.IsNullOrEmpty(row.GetValue<string>("datastate"))) row["datastate"] = "新增";
            Form.grid.ModifyRowData(e.RowIndex, row, true);
        }

        /// <summary>
        /// Clearing the free item clears what PriceBaseByFreeItemSelector set with it.
        /// </summary>
        public void onFreeItemChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value != null && e.Value.ToString() != "") return;
            IHashObject row = e.RowData;
            row["itemid"] = null;
            row["itemname"] = null;
            row["iscombined"] = null;
            Form.grid.ModifyRowData(e.RowIndex, row, true);
        }

        /// <summary>
        /// Picks one of the goods' units for the unit price (the common unit picker by ptypeid).
        /// </summary>
        public void selectUnit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null || string.IsNullOrEmpty(row.GetValue<string>("typeid")) || !Form.MakeUnitPrice.IsChecked) return;
            int index = Form.grid.SelectedRowIndex;
            var action = ObjectFactory.Create<CarpaClient.Common.SelectUnitAction>(typeof(CarpaClient.Common.SelectUnitAction));
            action.PageParams["ptypeid"] = row["typeid"];
            action.PageParams["isUse"] = false;
            action.ExecuteModal();
            action.Form.Ok += (s, args) =>
            {
                IHashObject unit = action.ReturnData;
                if (unit == null || unit.Count == 0) return;
                row["munit"] = unit["fullname"];
                row["munitid"] = unit["unitsid"];
                row["munitrate"] = unit["rate"];
                Form.grid.ModifyRowData(index, row, true);
            };
        }

        /// <summary>
        /// An emptied unit goes back to the goods' base unit.
        /// </summary>
        public void onUnitChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value != null && e.Value.ToString() != "") return;
            IHashObject row = e.RowData;
            row["munit"] = row["unit"];
            row["munitid"] = row["unitid"];
            row["munitrate"] = row["unitrate"];
            Form.grid.ModifyRowData(e.RowIndex, row, true);
        }

        public void priceChange(object sender, ColumnChangeEventArgs e)
        {
            Reprice(e, PriceBaseDataRunner.GetPriceByBaojiaMode(e.RowData, Form.MakeDiscountPrice.IsChecked, Form.MakeTaxPrice.IsChecked));
        }

        public void discountChange(object sender, ColumnChangeEventArgs e)
        {
            Reprice(e, PriceBaseDataRunner.GetPriceByDiscount(e.RowData));
        }

        public void curmdiscountpriceChange(object sender, ColumnChangeEventArgs e)
        {
            Reprice(e, PriceBaseDataRunner.GetPriceByBaojiaMode(e.RowData, Form.MakeDiscountPrice.IsChecked, Form.MakeTaxPrice.IsChecked));
        }

        public void taxChange(object sender, ColumnChangeEventArgs e)
        {
            Reprice(e, PriceBaseDataRunner.GetPriceByTax(e.RowData));
        }

        public void curmtaxpriceChange(object sender, ColumnChangeEventArgs e)
        {
            Reprice(e, PriceBaseDataRunner.GetPriceByBaojiaMode(e.RowData, Form.MakeDiscountPrice.IsChecked, Form.MakeTaxPrice.IsChecked));
        }

        private void Reprice(ColumnChangeEventArgs e, IHashObject row)
        {
            Form.grid.ModifyRowData(e.RowIndex, row, true);
            modified = true;
        }
        #endregion

        #region 按钮
        public void doClosePage(object sender, CancelEventArgs e)
        {
            if (modified && !UIUtils.Confirm("价格表尚未保存，是否关闭？"))
                e.Cancel = true;
        }

        /// <summary>
        /// Starts a new table: the header and rows are emptied and its choices opened again.
        /// </summary>
        public void doNew(object sender, EventArgs e)
        {
            MessageBoxShowClosedHandler clear = () =>
            {
                Form.ResetControls();
                Form.BillID.Value = "";
                Form.State.Value = "";
                Form.grid.Clear();
                Form.PriceBaseCode.IsEnabled = Form.Currency.IsEnabled = true;
                Form.MakeFreePrice.IsEnabled = SysData.IsFreeItem;
                Form.MakeUnitPrice.IsEnabled = UserConfig.DoubleUnit;
                Form.MakeDiscountPrice.IsEnabled = Form.MakeTaxPrice.IsEnabled = true;
                ApplyPriceColumns();
                modified = false;
            };
            clear();
        }

        /// <summary>
        /// Loads the saved rows of the chosen table.
        /// </summary>
        public void doLoad(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(Form.BillID.Value)), "请先选择价格表档案！");
            LoadRows();
        }

        private void LoadRows()
        {
            Service.GetPriceBaseBillData(Convert.ToString(Form.BillID.Value), rows =>
            {
                Form.grid.DataSource = FilterModifyRows(rows);
                ApplyPriceColumns();
                modified = false;
            });
        }

        /// <summary>
        /// When the table is opened to modify some of its details, only those are shown.
        /// </summary>
        private IList FilterModifyRows(IList rows)
        {
            if (PageParams.GetValue<string>("oper") != "pricemodify" || rows == null) return rows;
            string ids = PageParams.GetValue<string>("pricedetailid", "");
            IList kept = new HashObjectList();
            foreach (IHashObject row in rows)
                if (AppUtils.CheckExists(row.GetValue<string>("id"), ids)) kept.Add(row);
            return kept;
        }

        /// <summary>
        /// Saves the rows not saved yet (datastate 新增) as new details of the table; in a
        /// modification the chosen details are named so the service replaces them.
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            IHashObject header = CheckHeader();
            IList details = new HashObjectList();
            IList rows = Form.grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = (IHashObject)rows[i];
                if (string.IsNullOrEmpty(row.GetValue<string>("typeid"))) continue;
                if (!string.IsNullOrEmpty(row.GetValue<string>("id")) && row.GetValue<string>("datastate") != "新增") continue;
                CheckRow(row, i);
                details.Add(row);
            }
            header["details"] = details;
            Service.AddPriceBaseData(header, PageParams.GetValue<string>("pricedetailid", ""), result => Saved(result, "保存成功！"));
        }

        /// <summary>
        /// Saves the changes of the selected saved detail.
        /// </summary>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject header = CheckHeader();
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null || string.IsNullOrEmpty(row.GetValue<string>("id")), "请选择已保存的价格明细！");
            UIUtils.CheckError(row.GetValue<string>("state") == "2" || row.GetValue<string>("state") == "3", "已审核或作废的价格明细不能修改！");
            CheckModifyOther(row);
            CheckRow(row, Form.grid.SelectedRowIndex);
            row["pricebillindexid"] = header["id"];
            Service.UpdatePriceBaseData(row, result => Saved(result, "修改成功！"));
        }

        /// <summary>
        /// Deletes the selected saved details of the table.
        /// </summary>
        public void doDelete(object sender, EventArgs e)
        {
            string ids = GetSelectedIds(new string[] { "1", "4" }, "只能删除未审核状态明细，请重新选择！");
            MessageBox.ConfirmOk("将对当前选中明细进行批量删除，确定继续？", () =>
                Service.DeleteAllPriceBaseData(Convert.ToString(Form.BillID.Value), ids, count => Done(count, "删除成功！")));
        }

        /// <summary>
        /// Puts the selected details in force (批量生效).
        /// </summary>
        public void doCheck(object sender, EventArgs e)
        {
            string ids = GetSelectedIds(new string[] { "1", "4" }, "只能审核未审核状态明细，请重新选择！");
            IHashObject header = GetHeader();
            MessageBox.ConfirmOk("将对当前选中明细进行批量审核，确定继续？", () =>
                Service.ValidAllPriceBaseData(header, ids, result => Saved(result, "审核成功！")));
        }

        /// <summary>
        /// Takes the whole table out of force (批量失效).
        /// </summary>
        public void doInvalid(object sender, EventArgs e)
        {
            string id = Convert.ToString(Form.BillID.Value);
            UIUtils.CheckError(string.IsNullOrEmpty(id), "请先选择价格表档案！");
            Service.InvalidAllPriceBaseData(id, count => Done(count, "作废成功！"));
        }

        /// <summary>
        /// Brings in the rows that the import control left for this user, then clears them there.
        /// </summary>
        public void doImport(object sender, EventArgs e)
        {
            Service.ShowImportInfo(UserInfo.UserID, rows =>
            {
                if (rows == null) return;
                foreach (IHashObject row in rows)
                {
                    row["datastate"] = "新增";
                    if (string.IsNullOrEmpty(row.GetValue<string>("baojiamode"))) row["baojiamode"] = "0";
                    Form.grid.AppendRowData(row);
                }
                ApplyPriceColumns();
                modified = true;
                Service.DeleteImportInfo(UserInfo.UserID, count => { });
            });
        }

        private IHashObject CheckHeader()
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Form.PriceBaseCode.Text), "请输入价格表编号！");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.PriceBaseName.Text), "请输入价格表名称！");
            UIUtils.CheckError(Form.Currency.SelectedIndex == -1, "请选择币种！");
            return GetHeader();
        }

        /// <summary>
        /// A detail needs a discount in 0-9.9999 (as the generated tables are checked)
        /// and a tax rate in 0-99.9999 (as the price adjustment checks it).
        /// </summary>
        private void CheckRow(IHashObject row, int index)
        {
            decimal discount = row.GetValue<decimal>("discount", 1);
            UIUtils.CheckError(discount < 0 || discount > 9.9999m, string.Format("第{0}行扣率只能在范围0-9.9999内！", index + 1));
            decimal tax = row.GetValue<decimal>("tax", 0);
            UIUtils.CheckError(tax < 0 || tax > 99.9999m, string.Format("第{0}行税率必须在0-99.9999之间！", index + 1));
        }

        private void CheckModifyOther(IHashObject row)
        {
            string checke = row.GetValue<string>("checke", "");
            UIUtils.CheckError(!Limit.LIMIT_PRICE_BASEINFO_MODIFYOTHER && checke != "" && checke != UserInfo.UserID, "不能修改他人创建的价格表！");
        }

        /// <summary>
        /// The ids of the selected saved details, joined with commas, each in one of the states
        /// given.
        /// </summary>
        private string GetSelectedIds(string[] states, string errMsg)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(Form.BillID.Value)), "请先选择价格表档案！");
            IList selected = Form.grid.SelectedItems;
            if ((selected == null || selected.Count == 0) && Form.grid.SelectedRowData != null)
                selected = new List<IHashObject> { Form.grid.SelectedRowData };
            UIUtils.CheckError(selected == null || selected.Count == 0, "请选择明细！");
            List<string> ids = new List<string>();
            foreach (IHashObject row in selected)
            {
                string id = row.GetValue<string>("id");
                if (string.IsNullOrEmpty(id)) continue;
                UIUtils.CheckError(Array.IndexOf(states, row.GetValue<string>("state", "0")) < 0, errMsg);
                CheckModifyOther(row);
                ids.Add(id);
            }
            UIUtils.CheckError(ids.Count == 0, "请选择已保存的价格明细！");
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// The service answers with the table's rows as they now stand.
        /// </summary>
        private void Saved(IList rows, string message)
        {
            MessageBox.Show(message, () =>
            {
                if (rows != null)
                {
                    Form.grid.DataSource = FilterModifyRows(rows);
                    ApplyPriceColumns();
                }
                modified = false;
            });
        }

        private void Done(int count, string message)
        {
            MessageBox.Show(count > 0 ? message : "操作失败！", () => LoadRows());
        }
        #endregion
    }
}
