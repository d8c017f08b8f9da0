/*
 * Drives a grid form for adjusting price table entries. It loads the form layout, gates export and
 * print on price search limits, and keeps each row's price, discountprice, taxprice, discount and
 * tax consistent as cells are edited. It also validates and saves the rows. Cell edits pass first
 * through doGridCellBeginEdit, which decides from the row's pricestyle and header flags whether a
 * column may be edited. The change handlers then hand the row to PriceBaseDataRunner and write the
 * returned prices back. doSave runs the local row checks, fetches the original rows from the
 * service, reports rows left unchanged, and then sends the save request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.PriceProtect;
using CarpaServer.Vch.Proxy;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;


namespace CarpaClient.Vch
{
    /// <summary>
    /// Form and Service, used throughout, come from the pager base, typed here as
    /// PriceAdjustmentForm and PriceAdjustmentServiceProxy.
    /// </summary>
    public class PriceAdjustmentAction : ReportBasePager<PriceAdjustmentForm, PriceAdjustmentServiceProxy>
    {
        public PriceAdjustmentAction(PriceAdjustmentForm form) : base(form) { }

        public PriceAdjustmentAction() { }

        protected override PriceAdjustmentForm CreateForm()
        {
            return GamlReader.LoadForm<PriceAdjustmentForm>("Vch/PriceAdjustment.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Export permission is read from the price data search export limit on every call rather
        /// than cached.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PRICE_DATASEARCH_EXPORT;
        }

        /// <summary>
        /// Print permission is read the same way, from the price data search print limit.
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PRICE_DATASEARCH_PRINT;
        }

        public void doSave(Object sender, EventArgs e)
        {
            // SaveData yields the grid rows as hash objects; a null or empty result ends the save
            // with no message shown.
            IList gridData = ((DataGrid)Form.grid).SaveData();
            if (gridData == null || gridData.Count < 1)
            {
                return;
            }
            // These three local checks run before the asynchronous fetch below, so they see the
            // rows exactly as the grid holds them now.
            CheckDataPrice(gridData);
            CheckDataDiscount(gridData);
            CheckDataValidate(gridData);

            // Original rows arrive in this callback. A grid row whose compared fields all equal
            // its original is reported by usercode as not adjusted.
            Service.GetOriginalData(gridData, (IList result) =>
            {
                foreach (IHashObject data in gridData)
                {
                    UIUtils.CheckError(!CheckData(data, result), string.Format("价格表编号{0}价格信息并未调整，请进行调整或删除后再保存", data.GetValue<string>("usercode")));
                }
                // SaveData answers with one success flag for the whole list of rows.
                Service.SaveData(gridData,
                success =>
                {
                    if (success)
                    {
                        MessageBox.Show("保存成功！", () =>
                        {
                            // Once the success message is dismissed, every open MDI form running
                            // PriceTableLineAction has its grid page refreshed so it shows the
                            // saved prices; DoOk is then called on this form.
                            Form[] forms = PageManager.MDIForms;
                            Form form;
                            for (int i = 0; i < forms.Length; i++)
                            {
                                form = forms[i];
                                // Forms are matched by comparing the action's ToString to the full
                                // type name, so this relies on that action's string form being its
                                // type name.
                                if (form.Action != null && form.Action.ToString().Equals("CarpaClient.PriceProtect.PriceTableLineAction"))
                                {
                                    ((PriceTableLineForm)form).grid.Pager.RefreshPage();
                                }
                            }
                            Form.DoOk();
                        }
                        );
                    }
                    else
                    {
                        MessageBox.Show("保存失败！");
                    }
                }
                );
            }
        );
    }
        /// <summary>
        /// Deletes the selected row after confirmation; a null selection is reported before any
        /// dialog appears.
        /// </summary>
        public void doDel(Object sender, EventArgs e)
        {
            IHashObject selectData = ((DataGrid)Form.grid).SelectedRowData;
            UIUtils.CheckError(selectData == null, "请选择要删除的数据！");
            // The index is captured before the confirmation dialog, so the row deleted is the one
            // selected when the command ran, even if the selection moves while the dialog is open.
            int index = ((DataGrid)Form.grid).SelectedRowIndex;
            MessageBox.ConfirmOk("确定要删除选中数据吗？", () =>
                {
                    ((DataGrid)Form.grid).DeleteRow(index);
                    MessageBox.Show("数据已成功删除");
                });
        }

        /// <summary>
        /// Returns false only when the row finds its original and every compared field is equal. A
        /// match needs grid id equal to the original's pricebillindexid and grid pricedetailid
        /// equal to the original's id. Example: id 5 and pricedetailid 12 match an original with
        /// pricebillindexid 5 and id 12; if pricestyle, price, discount, tax, taxprice and
        /// ispricecontrol are all equal, the result is false and doSave reports the row. Only the
        /// first match is checked, and a row with no match returns true.
        /// </summary>
        private bool CheckData(IHashObject gridData,IList originalData)
        {
            #region 1.判断页面数据是否调整过
            int pricestyle = gridData.GetValue<int>("pricestyle");
            decimal price = gridData.GetValue<decimal>("price");
            decimal discount = gridData.GetValue<decimal>("discount");
            decimal taxPrice = gridData.GetValue<decimal>("taxprice");
            decimal tax = gridData.GetValue<decimal>("tax");
            int ispricecontrol = gridData.GetValue<int>("ispricecontrol");
            int id = gridData.GetValue<int>("id");
            int pricedetailid = gridData.GetValue<int>("pricedetailid");
            foreach (IHashObject data in originalData)
            {
                if (id == data.GetValue<int>("pricebillindexid") && pricedetailid == data.GetValue<int>("id"))
                {
                    if (pricestyle == data.GetValue<int>("pricestyle")
                        && price == data.GetValue<decimal>("price")
                        && discount == data.GetValue<decimal>("discount")
                        && tax == data.GetValue<decimal>("tax")
                        && taxPrice == data.GetValue<decimal>("taxprice")
                        && ispricecontrol == data.GetValue<int>("ispricecontrol")
                        )
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return true;
            #endregion
        }

        /// <summary>
        /// Rows are checked in order, and each offending row is selected in the grid before its
        /// message, so the user sees which one failed; messages give the 1-based row number.
        /// </summary>
        private void CheckDataDiscount(IList gridData)
        {
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject data = (IHashObject)gridData[i];
                decimal discount = data.GetValue<decimal>("discount");
                decimal tax = data.GetValue<decimal>("tax");
                // A zero discount is only reported when the grid actually has a discount column.
                if (discount == 0)
                {
                    ((DataGrid)Form.grid).SelectedRowIndex = i;
                    Column column = ((DataGrid)Form.grid).FindColumn("discount");
                    if (column != null)
                    {
                        UIUtils.CheckError(true, string.Format("第{0}行扣率不能为0！", (i + 1).ToString()));
                    }
                }
                // The upper bound is built from the integer 999999 with scale 4, which is 99.9999,
                // matching the message; tax exactly 0 or 99.9999 passes.
                if (tax<decimal.Zero || tax>new decimal(999999,0,0,false,4))
                {
                    ((DataGrid)Form.grid).SelectedRowIndex = i;
                    UIUtils.CheckError(true, string.Format("第{0}行税率必须在0-99.9999之间！", (i + 1).ToString()));
                }
            }
        }

        /// <summary>
        /// For each row, checks for a missing price, a zero price, a missing taxprice and a zero
        /// taxprice, in that order, selecting the row before each message.
        /// </summary>
        private void CheckDataPrice(IList gridData)
        {
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject data = (IHashObject)gridData[i];
                decimal price = data.GetValue<decimal>("price");
                decimal taxPrice = data.GetValue<decimal>("taxprice");
                Column column;
                // Null is tested on the raw cell through the indexer, separately from the decimal
                // read used for the zero test.
                if (data["price"] == null)
                {
                    ((DataGrid)Form.grid).SelectedRowIndex = i;
                    column = ((DataGrid)Form.grid).FindColumn("price");
                    UIUtils.CheckError(true, string.Format("第{0}行没有填写单价！", (i + 1).ToString()));
                }
                // Unlike the null check above, the zero-price message depends on the grid having a
                // price column.
                if (price == 0)
                {
                    ((DataGrid)Form.grid).SelectedRowIndex = i;
                    column = ((DataGrid)Form.grid).FindColumn("price");
                    if (column != null)
                    {
                        UIUtils.CheckError(true, string.Format("第{0}行单价不能为0！", (i + 1).ToString()));
                    }
                }
                if (data["taxprice"] == null)
                {
                    ((DataGrid)Form.grid).SelectedRowIndex = i;
                    UIUtils.CheckError(true, string.Format("第{0}行没有填写含税单价！", (i + 1).ToString()));
                }
                if (taxPrice == 0)
                {
                    ((DataGrid)Form.grid).SelectedRowIndex = i;
                    UIUtils.CheckError(true, string.Format("第{0}行含税单价不能为0！", (i + 1).ToString()));
                }
            }
        }
        /// <summary>
        /// For each row, loads the current price table by the row's id and compares the row with
        /// every entry in that table's details list. The table's isfreeprice and isunitprice flags,
        /// compared to the string "1", choose which keys must match for a clash. Example: with
        /// isfreeprice "1" and isunitprice "0", a clash needs equal ptypeid and equal freeid.
        /// </summary>
        private void CheckDataValidate(IList gridData)
        {
            foreach (IHashObject data in gridData)
            {
                string id = data.GetValue<string>("id");
                // GetCurrentData returns its result directly, unlike GetOriginalData in doSave,
                // which answers through a callback.
                IHashObject originalData =Service.GetCurrentData(id);
                string isfreeprice = originalData.GetValue<string>("isfreeprice");
                string isunitprice = originalData.GetValue<string>("isunitprice");
                IList dataLst = originalData.GetValue<IList>("details");
                foreach (IHashObject temp in dataLst)
                {
                    bool flag = false;
                    // When both the free and unit settings are on, freeid and unitid must both
                    // match to clash.
                    if (isfreeprice == "1" && isunitprice == "1")
                    {
                        flag = temp.GetValue<string>("ptypeid") == data.GetValue<string>("ptypeid") && (temp.GetValue<string>("freeid") == data.GetValue<string>("freeid") && temp.GetValue<string>("unitid") == data.GetValue<string>("unitid"));
                    }
                    else if (isfreeprice == "1")
                    {
                        flag = temp.GetValue<string>("ptypeid") == data.GetValue<string>("ptypeid") && temp.GetValue<string>("freeid") == data.GetValue<string>("freeid");
                    }
                    else if (isunitprice == "1")
                    {
                        flag = temp.GetValue<string>("ptypeid") == data.GetValue<string>("ptypeid") && temp.GetValue<string>("unitid") == data.GetValue<string>("unitid");
                    }
                    else
                    {
                        // With neither flag set, an equal ptypeid alone counts as a clash.
                        flag = temp.GetValue<string>("ptypeid") == data.GetValue<string>("ptypeid");
                    }
                    // Raised per detail entry, naming the table by fullname and the product by
                    // ptypeid_fullname.
                    UIUtils.CheckError(flag, string.Format("价格表【{0}】商品【{1}】调整后，同一张价格表中会出现调整待审核状态的相同商品的报价，不能调整", data.GetValue<string>("fullname"),data.GetValue<string>("ptypeid_fullname"))); 
                }
            }
        }

        /// <summary>
        /// Recomputes a row after a price edit. The row's fields are copied into the names the
        /// runner reads: pricestyle into baojiamode, taxprice into curmtaxprice, and discountprice
        /// into curmdiscountprice. The runner's price, curmdiscountprice and curmtaxprice are then
        /// written back into price, discountprice and taxprice.
        /// </summary>
        public void doPriceChange(Object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            DataGrid grid = e.Column.OwningGrid;
            rowData["baojiamode"] = rowData["pricestyle"];
            rowData["curmtaxprice"] = rowData["taxprice"];
            rowData["curmdiscountprice"] = rowData["discountprice"];
            IHashObject ret = PriceBaseDataRunner.GetPriceByBaojiaMode(rowData, true, true);
            rowData["price"] = ret["price"];
            rowData["discountprice"] = ret["curmdiscountprice"];
            rowData["taxprice"] = ret["curmtaxprice"];
            // ModifyRowData pushes the updated hash back into the grid at the same index so the
            // recalculated cells are shown.
            grid.ModifyRowData(rowIndex, rowData, true);
        }

        /// <summary>
        /// Same steps as doPriceChange, run when the discount cell changes.
        /// </summary>
        public void doDiscountChange(Object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            DataGrid grid = e.Column.OwningGrid;
            rowData["baojiamode"] = rowData["pricestyle"];
            rowData["curmtaxprice"] = rowData["taxprice"];
            rowData["curmdiscountprice"] = rowData["discountprice"];
            IHashObject ret = PriceBaseDataRunner.GetPriceByBaojiaMode(rowData, true, true);
            rowData["price"] = ret["price"];
            rowData["discountprice"] = ret["curmdiscountprice"];
            rowData["taxprice"] = ret["curmtaxprice"];
            grid.ModifyRowData(rowIndex, rowData, true);
        }

        /// <summary>
        /// Same steps as doPriceChange, run when the discountprice cell changes.
        /// </summary>
        public void doDiscountPriceChange(Object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            DataGrid grid = e.Column.OwningGrid;
            rowData["baojiamode"] = rowData["pricestyle"];
            rowData["curmtaxprice"] = rowData["taxprice"];
            rowData["curmdiscountprice"] = rowData["discountprice"];
            IHashObject ret = PriceBaseDataRunner.GetPriceByBaojiaMode(rowData, true, true);
            rowData["price"] = ret["price"];
            rowData["discountprice"] = ret["curmdiscountprice"];
            rowData["taxprice"] = ret["curmtaxprice"];
            grid.ModifyRowData(rowIndex, rowData, true);
        }
        /// <summary>
        /// Sets discountprice to price times discount, rounded to 4 places; for example, price "10"
        /// and discount "0.85" give 8.5. A discount that fails to parse stays 0 and gives 0, and an
        /// empty price sets discountprice to an empty string.
        /// </summary>
        private void CalDiscountPrice(IHashObject rowData)
        {
            decimal rowPrice = 0;
            decimal discount = 0;
            if (!string.IsNullOrEmpty((string)rowData.GetValue<string>("price")))
            {
                decimal.TryParse((string)rowData.GetValue<string>("price"), out rowPrice);
                decimal.TryParse((string)rowData.GetValue<string>("discount"), out discount);
                rowData["discountprice"] = CarpaClient.Math.roundTo(rowPrice * discount, 4);
            }
            else
            {
                rowData["discountprice"] = "";
            }

        }
        /// <summary>
        /// Works back from discountprice. With a non-zero discount, price becomes discountprice
        /// divided by discount (8.5 / 0.85 = 10). With discount 0 and a non-zero price, the
        /// discount is derived instead (8.5 / 10 = 0.85). Both results are rounded to 4 places.
        /// </summary>
        private void CalPrice(IHashObject rowData)
        {
            decimal rowDiscountPrice = 0;
            decimal discount = 0;
            decimal rowPrice = 0;
            if (!string.IsNullOrEmpty((string)rowData.GetValue<string>("discountprice")))
            {
                decimal.TryParse((string)rowData.GetValue<string>("discountprice"), out rowDiscountPrice);
                decimal.TryParse((string)rowData.GetValue<string>("discount"), out discount);
                decimal.TryParse((string)rowData.GetValue<string>("price"), out rowPrice);
                // This branch keeps discount out of the divisor when it is 0, and a zero price too
                // leaves the row unchanged.
                if (discount==0)
                {
                    if (rowPrice != 0)
                    {
                        rowData["discount"] = CarpaClient.Math.roundTo(rowDiscountPrice/rowPrice,4);
                    }
                }
                else
                {
                    rowData["price"] = CarpaClient.Math.roundTo(rowDiscountPrice / discount, 4);
                }
            }
            else
            {
                // An empty discountprice sets price to an empty string.
                rowData["price"] = "";
            }
        }

        /// <summary>
        /// Runs before a cell enters edit mode and decides whether the edit may go ahead.
        /// </summary>
        public void doGridCellBeginEdit(Object sender, DataGridCellBeginEditEventArgs e)
        {
            Form form = Form;
            DataGrid grid = (DataGrid)sender;
            string field = e.Column.DataField;
            if ((field == "price" || field == "discountprice" || field == "taxprice") && e.RowData != null)
            {
                IHashObject rowData = (IHashObject)e.RowData;
                string pricestyle = rowData.GetValue<string>("pricestyle");
                // Each pricestyle leaves one of the three price columns editable: "0" allows
                // price, "1" allows discountprice and "2" allows taxprice; any other value leaves
                // all three open.
                switch (pricestyle)
                {
                    case "0":
                        if (field == "discountprice" || field == "taxprice")
                        {
                            e.Cancel = true;
                        }
                        break;
                    case "1":
                        if (field == "price" || field == "taxprice")
                        {
                            e.Cancel = true;
                        }
                        break;
                    case "2":
                        if (field == "price" || field == "discountprice")
                        {
                            e.Cancel = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            // Changing pricestyle is refused when neither header flag isdiscount nor israte is
            // "1". The message names the table's usercode, and once it is dismissed Cancel is set
            // and focus moves to the price column the row's pricestyle allows.
            if (field == "pricestyle" && e.RowData != null)
            {
                IHashObject rowData = (IHashObject)e.RowData;
                string isDiscount = rowData.GetValue<string>("isdiscount");
                string isRate = rowData.GetValue<string>("israte");
                if (isDiscount != "1" && isRate != "1")
                {
                    MessageBox.Show(string.Format("价格表编号【{0}】表头未勾选指定扣率和指定税率，不能调整报价方式", rowData.GetValue<string>("usercode")), () =>
                    {
                        e.Cancel = true;
                        string pricestyle = rowData.GetValue<string>("pricestyle");
                        if (pricestyle == "0")
                            grid.FocusSelectedRowColumn("price");
                        else if (pricestyle == "1")
                            grid.FocusSelectedRowColumn("discountprice");
                        else if (pricestyle == "2")
                            grid.FocusSelectedRowColumn("taxprice");
                    }
                    );
                }
            }
            // Editing discount needs isdiscount "1"; refusal follows the same message-then-focus
            // steps as pricestyle.
            if (field == "discount" && e.RowData != null)
            {
                IHashObject rowData = (IHashObject)e.RowData;
                string isDiscount = rowData.GetValue<string>("isdiscount");
                if (isDiscount != "1")
                {
                    MessageBox.Show(string.Format("价格表编号【{0}】表头未勾选指定扣率，不能调整扣率", rowData.GetValue<string>("usercode")), () =>
                    {
                        e.Cancel = true;
                        string pricestyle = rowData.GetValue<string>("pricestyle");
                        if (pricestyle == "0")
                            grid.FocusSelectedRowColumn("price");
                        else if (pricestyle == "1")
                            grid.FocusSelectedRowColumn("discountprice");
                        else if (pricestyle == "2")
                            grid.FocusSelectedRowColumn("taxprice");
                    }
                   );
                }
            }
            // Editing tax needs israte "1", with the same refusal steps.
            if (field == "tax" && e.RowData != null)
            {
                IHashObject rowData = (IHashObject)e.RowData;
                string isRate = rowData.GetValue<string>("israte");
                if (isRate != "1")
                {
                    MessageBox.Show(string.Format("价格表编号【{0}】表头未勾选指定税率，不能调整税率", rowData.GetValue<string>("usercode")), () =>
                    {
                        e.Cancel = true;
                        string pricestyle = rowData.GetValue<string>("pricestyle");
                        if (pricestyle == "0")
                            grid.FocusSelectedRowColumn("price");
                        else if (pricestyle == "1")
                            grid.FocusSelectedRowColumn("discountprice");
                        else if (pricestyle == "2")
                            grid.FocusSelectedRowColumn("taxprice");
                    }
                    );
                }
            }

        }

        /// <summary>
        /// Uses the same field mapping as the other change handlers, but calls GetPriceByTax; every
        /// other handler here calls GetPriceByBaojiaMode.
        /// </summary>
        internal void doTaxChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            DataGrid grid = e.Column.OwningGrid;
            rowData["baojiamode"] = rowData["pricestyle"];
            rowData["curmtaxprice"] = rowData["taxprice"];
            rowData["curmdiscountprice"] = rowData["discountprice"];
            IHashObject ret = PriceBaseDataRunner.GetPriceByTax(rowData);
            rowData["price"] = ret["price"];
            rowData["discountprice"] = ret["curmdiscountprice"];
            rowData["taxprice"] = ret["curmtaxprice"];
            grid.ModifyRowData(rowIndex, rowData, true);
        }

        /// <summary>
        /// Same steps as doPriceChange, run when the taxprice cell changes.
        /// </summary>
        internal void doTaxPriceChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            int rowIndex = e.RowIndex;
            DataGrid grid = e.Column.OwningGrid;
            rowData["baojiamode"] = rowData["pricestyle"];
            rowData["curmtaxprice"] = rowData["taxprice"];
            rowData["curmdiscountprice"] = rowData["discountprice"];
            IHashObject ret = PriceBaseDataRunner.GetPriceByBaojiaMode(rowData, true, true);
            rowData["price"] = ret["price"];
            rowData["discountprice"] = ret["curmdiscountprice"];
            rowData["taxprice"] = ret["curmtaxprice"];
            grid.ModifyRowData(rowIndex, rowData, true);
        }

        /// <summary>
        /// Walks the rows returned by SaveData, skipping null entries, and reads each row's
        /// isdiscount and israte flags; the grid itself is not changed.
        /// </summary>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            IList gridData = ((DataGrid)Form.grid).SaveData();
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject data = (IHashObject)gridData[i];
                if (data==null)
                    continue;
                string isdiscount = data.GetValue<string>("isdiscount");
                string israte = data.GetValue<string>("israte");
            }
        }

        /// <summary>
        /// After pricestyle changes, checks the new style against the row's header flags and, when
        /// CheckAlert returns true, restores e.OldValue and rewrites the row. With both flags "1",
        /// any style is kept. With only isdiscount "1", style "2" is rejected, and with only israte
        /// "1", style "1" is rejected. With neither flag set, "1" and "2" are both rejected.
        /// Example: israte "1", isdiscount "0" and new style "1" revert to the old value.
        /// </summary>
        internal void DoPriceStypeChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            // A row without data is left alone.
            if (rowData == null)
                return;
            string isdiscount = rowData.GetValue<string>("isdiscount");
            string israte = rowData.GetValue<string>("israte");
            if (isdiscount == "1")
            {
                if (israte == "1")
                {
                    return;
                }
                else
                {
                    if (UIUtils.CheckAlert(rowData.GetValue<string>("pricestyle") == "2", "该条信息表头不包含指定税率不能切换！"))
                    {
                        rowData["pricestyle"] = e.OldValue;
                        ((DataGrid)Form.grid).ModifyRowData(e.RowIndex, rowData, true);
                    }
                }
            }
            else
            {
                if (israte == "1")
                {
                    if (UIUtils.CheckAlert(rowData.GetValue<string>("pricestyle") == "1", "该条信息表头不包含指定扣率不能切换！"))
                    {
                        rowData["pricestyle"] = e.OldValue;
                        ((DataGrid)Form.grid).ModifyRowData(e.RowIndex, rowData, true);
                    }
                }
                else
                {
                    if (UIUtils.CheckAlert(rowData.GetValue<string>("pricestyle") == "1" || rowData.GetValue<string>("pricestyle") == "2", "该条信息表头不包含指定扣率和税率不能切换！"))
                    {
                        rowData["pricestyle"] = e.OldValue;
                        ((DataGrid)Form.grid).ModifyRowData(e.RowIndex, rowData, true);
                    }                
                }
            }
        }
    }

}
