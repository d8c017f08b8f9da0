/*
 * Drives a modal page where the user edits one item's opening quantity, unit price and amount in
 * one warehouse, split across storage-location rows in a grid. Initialize builds the location and
 * quantity columns, scopes their selector to the warehouse in PageParams, and fills the price and
 * name fields from the page parameters passed in. Editing a row quantity re-sums the grid into Qty
 * and recomputes Total as Qty times Price, while editing Price or Total recomputes the other.
 * Serial-number records live in PageParams["sndetails"] and are pruned whenever location rows
 * change. On confirm the inputs are range-checked, the locations are checked through the service,
 * and the results are written back into PageParams before the form closes with OK.
 */
#region
using CarpaServer.Init.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Other;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Tc;
using GraspControls.Tc;
using CarpaClient.Common;
using GraspControls;
using CarpaClient.Vch;
#endregion

namespace CarpaClient.Init
{
	///<summary>
	///修改初始化数量
	///</summary>
	public class ModifyinitQtySLAction : PageAction<ModifyinitQtySLForm, ModifyinitQtySLServiceProxy>
	{
        /// <summary>
        /// Holds the text of the number editor that last gained focus; DoGotFocus sets it.
        /// </summary>
        string szBak = string.Empty;

        public ModifyinitQtySLAction(ModifyinitQtySLForm form)
            : base(form)
        {
        }

        public ModifyinitQtySLAction()
        {
        }

        protected override ModifyinitQtySLForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyinitQtySLForm>("Init/ModifyinitQtySL.gaml");
        }

        #region Public Method
        /// <summary>
        /// The order matters: InitSLColumns must add the location columns before InitSeletorMode
        /// looks them up by data field, or both lookups return null and the warehouse-scoped
        /// selector is never applied.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitSLColumns();
            InitSeletorMode();
            initForm();
        }

        private void initForm()
        {
            // Display scales come from the system digit settings, while precision stays at 18 so
            // large amounts are not cut off.
            Form.Price.DecimalScale = DitDefInfo.DitPrice;
            Form.Total.DecimalScale = DitDefInfo.DitTotal;

            Form.Price.DecimalPrecision = 18;
            Form.Total.DecimalPrecision = 18;

            // The price is rebuilt from the stored backup values, for example dTotalBak 150 and
            // dQtyBak 12 give 12.5 before FormatPrice; a zero quantity gives price 0 and avoids
            // dividing by zero.
            if (PageParams.GetValue<decimal>("dQtyBak") == 0)
            {
                Form.Price.Value = 0;
            }
            else
            {
                Form.Price.Value = FormatData.FormatPrice(PageParams.GetValue<decimal>("dTotalBak") / PageParams.GetValue<decimal>("dQtyBak"));
            }

            // Warehouse and item names come from the base-info cache by id, and a missing id is
            // looked up as an empty string.
            IHashObject ktypeInfo = AppUtilsClient.GetbaseInfoCach("ktype", PageParams.GetValue<string>("ktypeid", string.Empty));
            IHashObject ptypeInfo = AppUtilsClient.GetbaseInfoCach("ptype", PageParams.GetValue<string>("ptypeid", string.Empty));
            Form.KFullName.Text = ktypeInfo.GetValue<string>("kfullname", string.Empty);
            Form.PUserCode.Text = ptypeInfo.GetValue<string>("pusercode", string.Empty);
            Form.PFullName.Text = ptypeInfo.GetValue<string>("pfullname", string.Empty);

            // Only in TraDevVersion 3: the detail-code button is shown unless CFlag is 1, and the
            // auxiliary-quantity button is hidden for serial-number-managed items.
            if (SysData.TraDevVersion == 3)
            {
                Form.DetailCode.IsVisible = true;
                if (PageParams.GetValue<int>("CFlag") == 1)
                {
                    Form.DetailCode.IsVisible = false;
                }

                if (PageParams.GetValue<int>("snmancode") == 1)//序列号管理
                {
                    Form.AuxiliaryQty.IsVisible = false;//辅助数量   
                }
            }
        }

        private void InitSLColumns()
        {
            // Both location columns share this one cloned mode until InitSeletorMode replaces it.
            SelectorMode sltypesel = GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
            XWNumberColumn slqty;

            GraspXWSelectorColumn slwusercode;
            GraspXWSelectorColumn slfullname;

            // bindDataSelf sends a multi-row selection to DoBindDataSelf, and selectorCollForTc
            // resets the column's mode through UpdateTcMode before the selector is used.
            slwusercode = new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ModeName = "",
                Caption = "货位编号",
                DataField = "slusercode",
                Width = 120,
                Mode = sltypesel
            };
            ((CarpaClient.Tc.GraspSelector)slwusercode.Selector).bindDataSelf += DoBindDataSelf;
            ((CarpaClient.Tc.GraspSelector)slwusercode.Selector).selectorCollForTc += (isEnterPrice) =>
            {
                UpdateTcMode(slwusercode, isEnterPrice);
            };
            Form.MainGrid.Columns.Add(slwusercode);

            slfullname = new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ModeName = "",
                Caption = "货位全名",
                DataField = "slfullname",
                Width = 150,
                Mode = sltypesel
            };
            ((CarpaClient.Tc.GraspSelector)slfullname.Selector).bindDataSelf += DoBindDataSelf;
            ((CarpaClient.Tc.GraspSelector)slfullname.Selector).selectorCollForTc += (isEnterPrice) =>
            {
                UpdateTcMode(slfullname, isEnterPrice);
            };
            Form.MainGrid.Columns.Add(slfullname);

            // The ±999999999 bounds match the quantity limits that DoConfirmClick checks, and the
            // Sum summary shows the grid total under the column.
            slqty = ((XWNumberColumn)CarpaClient.Common.HHColumn.QtyColumn("数量", "slqty", true, false));
            slqty.Change += new EventHandler<ColumnChangeEventArgs>(DoSlQtyChange);
            slqty.MaxValue = 999999999;
            slqty.MinValue = -999999999;
            slqty.SummaryKind = ColumnSummaryKind.Sum;
            // Double-clicking a quantity opens serial-number entry, but only in version 3 and only
            // when CFlag is not 1.
            if (SysData.TraDevVersion == 3 && PageParams.GetValue<int>("CFlag") != 1)
            {
                slqty.DoubleClick += new EventHandler(DoDetailCodeClick);
            }
            slqty.DecimalScale = DitDefInfo.DitQty;
            if (SysData.TraDevVersion == 3)
            {
                // For serial-managed items the quantity is read-only, because SnInput sets it from
                // the number of serials entered.
                slqty.IsReadOnly = (PageParams.GetValue<int>("snmancode") == 1);
            }
            Form.MainGrid.Columns.Add(slqty);
        }

        /// <summary>
        /// For the two location columns of MainGrid, replaces the mode with a fresh clone scoped to
        /// the current warehouse and sets search type 0. This clone does not carry the KLevel2 and
        /// KUseQty units that InitSeletorMode adds.
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            if (column.OwningGrid.Name == "MainGrid")
            {
                bool slIsNull = ClientBillUtils.GetRowIsNull(column, "slfullname", "slusercode");
                if (column.DataField == "slfullname" || column.DataField == "slusercode")
                {
                    column.Mode = GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
                    column.Mode.KtypeId = PageParams.GetValue<string>("ktypeid");
                    column.SearchType = 0;
                }
            }
        }

        private void InitSeletorMode()
        {
            // Builds the warehouse-scoped selector mode with the extra units and gives the same
            // instance to both the code column and the name column.
            SelectorMode sltypesel = GraspSelectorManager.FindSelector("sltype", "sltype").Clone();
            sltypesel.Units.Add(SelectorUnit.KLevel2);
            sltypesel.Units.Add(SelectorUnit.KUseQty);
            sltypesel.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
            GraspXWSelectorColumn slwusercode = Form.MainGrid.Columns["slusercode"] as GraspXWSelectorColumn;
            GraspXWSelectorColumn slfullname = Form.MainGrid.Columns["slfullname"] as GraspXWSelectorColumn;
            if (slwusercode != null && slfullname != null)
            {
                slwusercode.Mode = slfullname.Mode = sltypesel;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Recomputes Qty and Total from every grid row, for example rows of 3 and 5 at price 2.5
        /// give Qty 8 and Total 20. Other handlers call it with null arguments, so it must not use
        /// sender or e.
        /// </summary>
        private void DoSlQtyChange(object sender, ColumnChangeEventArgs e)
        {
            decimal sumqty = 0;
            IHashObject record = Form.MainGrid.SelectedRowData;
            // An emptied quantity cell is written back as 0 so the row still counts in the sum.
            if (record.Count > 0 && string.IsNullOrEmpty(record.GetValue<string>("slqty", string.Empty)))
            {
                record["slqty"] = 0;
                Form.MainGrid.ModifySelectedRowData(record);
            }
            IList slqty = Form.MainGrid.SaveData();
            foreach (IHashObject ih in slqty)
            {
                sumqty += ih.GetValue<decimal>("slqty", 0);
            }
            Form.Qty.Text = FormatData.DecimalToString(sumqty);
            // Qty is read back from its formatted text, so the total uses the value as displayed.
            if (Convert.ToDecimal(Form.Qty.Text) != 0)
            {
                Form.Total.Value = FormatData.FormatTotal(Convert.ToDecimal(Form.Qty.Text) * Convert.ToDecimal(Form.Price.Value));
            }
            else
            {
                Form.Total.Value = 0;
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order, and each alert path returns before anything is written
        /// back; only after every check passes are the backups copied and the form closed with OK.
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            IList slDetails = Form.MainGrid.SaveData();
            //已开账不允许修改
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能修改！");
            // A negative price clears both price and total so the user starts over.
            if (data.GetValue<double>("price") < 0)
            {
                UIUtils.CheckAlert(true, "单价不能小于零!");
                Form.Price.Value = 0;
                Form.Total.Value = 0;
                return;
            }

            if (data.GetValue<decimal>("qty") > 999999999)
            {
                UIUtils.CheckAlert(true, "数量超大!");
                return;
            }

            if (data.GetValue<decimal>("qty") < -999999999)
            {
                UIUtils.CheckAlert(true, "数量过小");
                return;
            }

            if (data.GetValue<decimal>("total") > 999999999)
            {
                UIUtils.CheckAlert(true, "金额超大");
                return;
            }

            if (data.GetValue<decimal>("total") < -999999999)
            {
                UIUtils.CheckAlert(true, "金额过小");
                return;
            }

            // The product check uses doubles and sets Total to the upper cap, so an amount that
            // would overflow is shown at its limit.
            if (data.GetValue<double>("qty") * data.GetValue<double>("price") > 1000000000)
            {
                UIUtils.CheckAlert(true, "单价*数量超大!");
                Form.Total.Value = 999999999;
                return;
            }

            // Items with pgmancode 1 or snManCode 1 may not have a negative stock amount.
            if (PageParams.GetValue<int>("pgmancode") == 1 || PageParams.GetValue<int>("snManCode") == 1)
            {
                if (data.GetValue<double>("total") < 0)
                {
                    UIUtils.CheckAlert(true, "库存金额不能小于零!");
                    Form.Total.Value = 0;
                    return;
                }
            }

            // For pgmancode 2 the quantity must not be negative, and a non-zero quantity needs a
            // non-zero piece count (pgqty).
            if (PageParams.GetValue<int>("pgmancode") == 2)
            {
                if (data.GetValue<double>("qty") < 0)
                {
                    UIUtils.CheckAlert(true, "数量不能小于零!");
                    Form.Qty.Text = "0";
                    return;
                }

                if (data.GetValue<double>("qty") != 0 && data.GetValue<double>("pgqty") == 0)
                {
                    UIUtils.CheckAlert(true, "总件数不能等于零!");
                    return;
                }
            }

            //判断货品是否有效
            if (SysData.TraDevVersion == 2)
            {
                // In version 2 the item's prec value from the cache goes into
                // ReportCommon.CheckPtypeMode, and a false result stops the confirm.
                string prec = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("tempptypeid"), "prec").ToString();
                if (!ReportCommon.CheckPtypeMode(1, PageParams.GetValue<string>("pgmancode"), prec))
                {
                    return;
                }
            }

            // The location rows are stored for the caller before the per-row checks run.
            PageParams["sldetails"] = slDetails;
            foreach (IHashObject ih in slDetails)
            {
                if (ih.GetValue<decimal>("slqty", 0) == 0)
                {
                    // The reported row number is __rowIndex plus 1, so the first grid row shows as
                    // row 1.
                    UIUtils.CheckError(true, string.Format("第{0}行请录入数量！", ih.GetValue<int>("__rowIndex", 0) + 1));
                }
            }

            // Builds a quoted, comma-separated id list, for example two rows with ids A and B give
            // 'A','B' once the trailing comma is trimmed.
            StringBuilder sb = new StringBuilder();
            foreach (IHashObject item in slDetails)
            {
                sb.Append("'" + item.GetValue<string>("sltypeid") + "',");
            }

            string sltypeid = System.Convert.ToString(sb).TrimEnd(new char[] { ',' });

            //调用改次方法用来判断货位是否有效
            string ckslId = this.Service.CheckSL(sltypeid);
            // A non-empty result is the id of a location that no longer exists; its cached name
            // goes into the error.
            if (!string.IsNullOrEmpty(ckslId))
            {
                IHashObject objSl = AppUtilsClient.GetbaseInfoCach("sltype", ckslId);
                UIUtils.CheckError(true, string.Format("货位：{0} 已不存在，请重新选择！", objSl.GetValue<string>("slfullname", string.Empty)));
            }
            CopyData(data);
            Form.DoOk();
        }

        /// <summary>
        /// Writes the values that initForm reads when the page opens again, so the price there
        /// comes back as dTotalBak divided by dQtyBak. An empty Qty text is stored as 0, and
        /// bholInqty is written only for pgmancode 2.
        /// </summary>
        private void CopyData(IHashObject data)
        {
            PageParams["dQtyBak"] = string.IsNullOrEmpty(Form.Qty.Text) ? 0 : FormatData.StringToDecimal(Form.Qty.Text, 0);
            PageParams["dTotalBak"] = data.GetValue<double>("total");
            if (PageParams.GetValue<int>("pgmancode") == 2)
            {
                PageParams["bholInqty"] = data.GetValue<double>("pgqty");
            }
        }

        internal void DoCloseClick(object sender, EventArgs e)
        {
            Form.Close();
        }

        /// <summary>
        /// Clamps a negative price to 0 and then recomputes Total from Qty, or sets it to 0 when
        /// Qty is zero.
        /// </summary>
        internal void DoPriceLostFocus(object sender, EventArgs e)
        {
            if (Convert.ToDecimal(Form.Price.Value) < 0)
            {
                Form.Price.Value = 0;
            }

            if (Convert.ToDouble(Form.Qty.Text) != 0)
            {
                Form.Total.Value = FormatData.FormatTotal(Convert.ToDecimal(Form.Qty.Text) * Convert.ToDecimal(Form.Price.Value));
            }
            else
            {
                Form.Total.Value = 0;
            }
        }

        internal void DoGotFocus(object sender, EventArgs e)
        {
            // The sender must be a NumberEdit, because its Text is read directly.
            szBak = ((sender as NumberEdit).Text);
        }

        /// <summary>
        /// Works the price back from the amount, for example Total 100 and Qty 8 give 12.5. If the
        /// result is negative, because the signs of Total and Qty differ, both fields reset to 0;
        /// the lower bound is clamped first.
        /// </summary>
        internal void DoTotalFoucseChanged(object sender, EventArgs e)
        {
            if (Convert.ToDecimal(Form.Total.Value) < -999999999)
            {
                Form.Total.Value = -999999999;
            }

            if (Convert.ToDecimal(Form.Qty.Text) != 0)
            {
                Form.Price.Value = FormatData.FormatPrice(Convert.ToDecimal(Form.Total.Value) / Convert.ToDecimal(Form.Qty.Text));
                if (Convert.ToDecimal(Form.Price.Value) < 0)
                {
                    Form.Total.Value = 0;
                    Form.Price.Value = 0;
                }
            }
            else
            {
                Form.Price.Value = 0;
            }
        }

        /// <summary>
        /// Opens the quantity helper with the selected row's quantity (0 when empty). The row index
        /// is captured before the modal opens, so a later change of selection does not change which
        /// row receives the result.
        /// </summary>
        internal void DoAuxiliaryQtyClick(object sender, EventArgs e)
        {
            IHashObject data = Form.MainGrid.SelectedRowData;
            if (data == null) return;
            int i = Form.MainGrid.SelectedRowIndex;
            BillPtypeQtyAction action = new BillPtypeQtyAction();
            action.PageParams["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
            action.PageParams["qty"] = string.IsNullOrEmpty(data.GetValue<string>("slqty")) ? 0 : data.GetValue<decimal>("slqty", 0);
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The returned quantity is formatted, written into the captured row, and then the
                // totals are summed again.
                decimal text = FormatData.FormatQty(action.ReturnQty);
                data["slqty"] = text;
                Form.MainGrid.ModifyRowData(i, data, true);
                DoSlQtyChange(null, null);
            };
        }

        /// <summary>
        /// Acts only when the location code or name has been cleared. It then drops the serial
        /// records tied to the old location id, clears the row and sums the totals again.
        /// </summary>
        internal void DoSLTypeSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject data = Form.MainGrid.SelectedRowData;

            if (data == null || data.Count == 0) return;

            string slTypeId = data.GetValue<string>("sltypeid", string.Empty);
            string slusercode = data.GetValue<string>("slusercode");
            string slfullname = data.GetValue<string>("slfullname");

            //只有当清空货位信息时才去除台账信息
            if (string.IsNullOrEmpty(slusercode) || string.IsNullOrEmpty(slfullname))
            {
                //如果清空了货位信息，则把台账信息删除  因为序列号主要用来保存货位信息
                IHashObjectList ls = new HashObjectList();
                IList snDetails = PageParams.GetValue<IList>("sndetails", new HashObjectList());

                if (snDetails != null)
                {
                    foreach (IHashObject ih in snDetails)
                    {
                        if (ih.GetValue<string>("sltypeid", string.Empty) != slTypeId)
                        {
                            ls.Add(ih);
                        }
                    }

                    PageParams["sndetails"] = ls;
                }

                Form.MainGrid.ClearSelectedRowData();
                DoSlQtyChange(null, null);
            }
        }

        /// <summary>
        /// For each picked location, a match on both name and code in another row counts as a
        /// duplicate: it is reported and skipped. A match on the current row keeps that row's
        /// quantity. The kept items are then bound, the serial records pruned and the errors shown.
        /// </summary>
        public void DoBindDataSelf(GraspXWSelectorEdit edit, IHashObjectList data, bool isSelected)
        {
            if (data == null || data.Count == 0) return;
            XWGrid grid = Form.MainGrid;
            HashObjectList tempData = new HashObjectList();
            List<string> errorList = new List<string>();

            IList tg = grid.SaveData();
            int selectRowIndex = grid.SelectedRowIndex;
            foreach (IHashObject item in data)
            {
                bool isHavePush = false;
                // Each picked item starts with qty 0 before it is bound to a row.
                item["qty"] = 0;
                foreach (IHashObject ih in tg)
                {
                    if (item.GetValue<string>("slfullname", string.Empty) == ih.GetValue<string>("slfullname", string.Empty)
                        && item.GetValue<string>("slusercode", string.Empty) == ih.GetValue<string>("slusercode", string.Empty))
                    {
                        item["slqty"] = ih.GetValue<decimal>("slqty", 0);
                        // Focus later returns to the matching row, whether or not it turns out to
                        // be a duplicate.
                        selectRowIndex = ih.GetValue<int>("__rowIndex", 0);
                        if (ih.GetValue<int>("__rowIndex", 0) != grid.SelectedRowIndex)
                        {
                            string msg = string.Format("{0}【{1}】与{0}【{1}】重复，选择失败，请重新选择！", "货位", item.GetValue<string>("slfullname", string.Empty));
                            errorList.Add(msg);
                            isHavePush = true;
                            break;
                        }
                    }
                }
                if (!isHavePush)
                {
                    tempData.Add(item);
                }
            }

            BindRowData(grid, tempData);
            ReLoadSN();
            ShowError(errorList, 0);

            // Reselection waits until the grid has processed the rebinding, so the row and
            // quantity cell are focused on the refreshed grid.
            Form.MainGrid.Dispatcher.BeginInvoke(() =>
            {
                Form.MainGrid.SetSelectedRowIndex(selectRowIndex, false);
                Form.MainGrid.FocusSelectedRowColumn("slqty");
            });
        }

        //绑定后再重新加载SN表
        public void ReLoadSN()
        {
            // Keeps only the serial records whose location id is still on some grid row. A record
            // is added once for each row with that id, and a null list is left unchanged.
            IList slDetails = Form.MainGrid.SaveData();
            IList snDetails = PageParams.GetValue<IList>("sndetails", new HashObjectList());
            if (snDetails == null) return;

            IHashObjectList newSnList = new HashObjectList();

            foreach (IHashObject sn in snDetails)
            {
                foreach (IHashObject sl in slDetails)
                {
                    if (sn.GetValue<string>("sltypeid", string.Empty) == sl.GetValue<string>("sltypeid", string.Empty))
                    {
                        newSnList.Add(sn);
                    }
                }
            }
            PageParams["sndetails"] = newSnList;
        }


        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="errorList"></param>
        /// <param name="rowCount"></param>
        private void ShowError(IList<string> errorList, int rowCount)
        {
            MessageBoxShowClosedHandler closedHandle = null;
            if (errorList.Count - 1 >= rowCount)
            {
                string msg = errorList[rowCount];
                if (closedHandle == null)
                {
                    closedHandle = delegate
                    {
                        ShowError(errorList, rowCount + 1);
                    };
                }

                Galbenia.Windows.Common.MessageBox.Show(msg, closedHandle);
            }
        }

        /// <summary>
        /// Writes the items into consecutive rows starting at the selected row. Items with a
        /// positive sonnum are skipped, and any items left once the index reaches RowCount are
        /// dropped.
        /// </summary>
        public void BindRowData(XWGrid grid, IHashObjectList list)
        {
            //判断list是否为空 
            if (list.Count == 0)
                return;
            // The form is disabled while rows are rewritten. It is re-enabled before a
            // CheckCanAppend exception is rethrown, so a failure does not leave the form locked.
            Form.IsTemporaryDisabled = true;
            int rowIndex = grid.SelectedRowIndex;//当前鼠标选中行

            //循环台账数据，绑定到表格上
            foreach (IHashObject bottomObj in list)
            {
                if (bottomObj.GetValue<int>("sonnum", 0) > 0)
                {
                    continue;
                }
                try
                {
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    Form.IsTemporaryDisabled = false;
                    throw;
                }

                if (rowIndex >= grid.RowCount)
                {
                    break;
                }
                else if (rowIndex < 500 && rowIndex < grid.RowCount - 1)
                {
                    grid.ModifyRowData(rowIndex, bottomObj, true);
                }
                else if (rowIndex == 499 && rowIndex == grid.RowCount - 1)
                {
                    grid.ModifyRowData(rowIndex, bottomObj, true);
                }
                else
                {
                    grid.ModifyRowData(rowIndex, bottomObj, true);
                }

                rowIndex++;
            }
            Form.IsTemporaryDisabled = false;
        }

        /// <summary>
        /// Attaches the same selector handlers to whichever location columns exist, and each call
        /// adds another subscription.
        /// </summary>
        private void RegisterModeEvent()
        {
            if (ClientBillUtils.GridColumnIsExist(Form.MainGrid, "slusercode"))
            {
                GraspXWSelectorColumn kwusercode = Form.MainGrid.Columns["slusercode"] as GraspXWSelectorColumn;
                ((CarpaClient.Tc.GraspSelector)kwusercode.Selector).bindDataSelf += DoBindDataSelf;
                ((CarpaClient.Tc.GraspSelector)kwusercode.Selector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(kwusercode, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.MainGrid, "slfullname"))
            {
                GraspXWSelectorColumn kwfullname = Form.MainGrid.Columns["slfullname"] as GraspXWSelectorColumn;
                ((CarpaClient.Tc.GraspSelector)kwfullname.Selector).bindDataSelf += DoBindDataSelf;
                ((CarpaClient.Tc.GraspSelector)kwfullname.Selector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(kwfullname, isEnterPrice);
                };
            }
        }

        internal void DoDetailCodeClick(object sender, EventArgs e)
        {
            SnInput();
        }

        /// <summary>
        /// Opens the serial-number editor for the selected row's location and passes it the current
        /// serial list; view is V when IniOver is 1, otherwise W. Ok is subscribed before the modal
        /// runs, and the row index is captured before the modal opens.
        /// </summary>
        internal void SnInput()
        {
            IHashObject row = Form.MainGrid.SelectedRowData;
            int oldRowIndex = Form.MainGrid.SelectedRowIndex;
            if (row == null || row.Count == 0) return;
            IHashObject param = new HashObject();
            param["view"] = (SysData.IniOver == 1 ? "V" : "W");
            param["mode"] = "K";
            param["ptypeid"] = PageParams.GetValue<string>("tempptypeid");
            param["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            param["type"] = "0";
            param["sndetails"] = PageParams.GetValue<IList>("sndetails", null);
            param["sltypeid"] = ((IHashObject)row).GetValue<string>("sltypeid");
            param["entermode"] = "InitSL";
            GetSnEditAction action = new GetSnEditAction();
            param.CopyTo(action.PageParams);
            action.Form.Ok += (sender1, e1) =>
            {
                // For serial-managed items the row quantity becomes the number of serials
                // returned, and the totals are summed again.
                if (PageParams.GetValue<int>("snmancode") == 1)
                {
                    row["slqty"] = action.ReturnQty;
                    Form.MainGrid.ModifyRowData(oldRowIndex, row, true);
                    DoSlQtyChange(null, null);
                }

                // The returned list replaces all serial records, and focus moves to the next row's
                // location code.
                PageParams["sndetails"] = action.ReturnData;
                Form.MainGrid.FocusNextRowColumn("slusercode");
            };
            action.ExecuteModal();
        }
        #endregion

    }
}
