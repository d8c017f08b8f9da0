/*
 * Drives a page for creating, editing or viewing a return/exchange adjustment bill: it loads the
 * form layout, wires selector callbacks for the trading-unit field and for the product grid, and
 * keeps the totals in step. Choosing a unit asks the service for that unit's returnable amount
 * (mode 1), which goes into CanBackTotal. Each product added to the grid asks for the unit's
 * returnable quantity of that product (mode 2). Compute keeps TotalafterChange equal to
 * CanBackTotal plus ChangeTotal, and OnChangeQty does the same for each row. Saving first checks
 * the date, handler and unit, then sends the form data with audit flags, while a modified flag set
 * by data-change events makes closing ask whether to save.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Windows;
using CarpaClient.Selector;
using CarpaServer.vch.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using System.ComponentModel;
using System.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.vch
{
    /// <summary>
    /// 退换货调整新开，修改，查看单据
    /// </summary> 
    public class ChangeBillEditAction : PageAction<ChangeBillEditForm, ChangeBillEditServiceProxy>
    {
        #region 成员变量

        /// <summary>
        /// Read from the page parameter "OpenType" in Initialize; Show makes SetState lock the
        /// form, and the value is also sent with every save and decides whether a successful save
        /// closes the form.
        /// </summary>
        private VchUtils_OperateBill.VchOpenType _OpenType;

        /// <summary>
        /// Set by OnBillFormDataChange and cleared after a successful save or reload; while true,
        /// OnBillFormClosing cancels the close and asks what to do.
        /// </summary>
        private bool _BillModified = false;

        #endregion 成员变量

        #region 构造函数

        public ChangeBillEditAction(ChangeBillEditForm form)
            : base(form) { }

        public ChangeBillEditAction() { }

        #endregion

        #region 基本 OVERRIDE

        /// <summary>
        /// 创建表单
        /// </summary>
        protected override ChangeBillEditForm CreateForm()
        {
            // Layout is read from a gaml file under the vch folder; the controls used below
            // (Btype, Grid, totals, buttons) come from it.
            return GamlReader.LoadForm<ChangeBillEditForm>(@"vch/ChangeBillEdit.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The unboxing cast requires the stored value to be a VchOpenType; a value of any
            // other type throws InvalidCastException.
            this._OpenType = (VchUtils_OperateBill.VchOpenType)Form.PageParams["OpenType"];

            //1、单位和商品
            if (AppUtils.IsJmOperator)
                Form.Btype.Tag = "ISQUICKQUERY=1|ISADDNEW=1|SELECTTYPE=32|BDISPLAYSTOP=0|CLEARCONTROL=CanBackTotal,ChangeTotal,TotalafterChange,EffectiveDays,Grid";
            else
                Form.Btype.Tag = "ISQUICKQUERY=1|ISADDNEW=1|SELECTTYPE=10|BDISPLAYSTOP=0|CLEARCONTROL=CanBackTotal,ChangeTotal,TotalafterChange,EffectiveDays,Grid";

            (Form.Btype.Selector as ReportSelector).SetParamsBeforeBegin = OnBtypeBeforeChange;

            ((((DataGrid)this.Form.Grid).Columns["fullname"] as XWSelectorColumn).Selector as ReportSelector).AfterEnterPress = this.doGridPtypeSelectedPress;
            ((((DataGrid)this.Form.Grid).Columns["fullname"] as XWSelectorColumn).Selector as ReportSelector).AfterSelected = this.doGridPtypeSelectedPress;
            ((((DataGrid)this.Form.Grid).Columns["fullname"] as XWSelectorColumn).Selector as ReportSelector).SetParamsBeforeBegin = OnPtypeBeforeChange;

            (((DataGrid)this.Form.Grid).Columns["fullname"] as XWSelectorColumn).SelectorPageParams["singelmore"] = "M";
            (((DataGrid)this.Form.Grid).Columns["fullname"] as XWSelectorColumn).SelectorPageParams["QtyShow"] = false;
            (((DataGrid)this.Form.Grid).Columns["fullname"] as XWSelectorColumn).SelectorPageParams["isautofill"] = "0";

            (((DataGrid)this.Form.Grid).Columns["fullname"] as XWSelectorColumn).SelectorPageParams["isquickquery"] = "1";  	 

            ((((DataGrid)this.Form.Grid).Columns["usercode"] as XWSelectorColumn).Selector as ReportSelector).AfterEnterPress = this.doGridPtypeSelectedPress;
            ((((DataGrid)this.Form.Grid).Columns["usercode"] as XWSelectorColumn).Selector as ReportSelector).AfterSelected = this.doGridPtypeSelectedPress;
            ((((DataGrid)this.Form.Grid).Columns["usercode"] as XWSelectorColumn).Selector as ReportSelector).SetParamsBeforeBegin = OnPtypeBeforeChange;

            (((DataGrid)this.Form.Grid).Columns["usercode"] as XWSelectorColumn).SelectorPageParams["singelmore"] = "M";
            (((DataGrid)this.Form.Grid).Columns["usercode"] as XWSelectorColumn).SelectorPageParams["QtyShow"] = false;
            (((DataGrid)this.Form.Grid).Columns["usercode"] as XWSelectorColumn).SelectorPageParams["isautofill"] = "0";

            (((DataGrid)this.Form.Grid).Columns["usercode"] as XWSelectorColumn).SelectorPageParams["isquickquery"] = "1";  	 

            //2、设置单号回车响应函数
            this.Form.Number.EnterPress += (sender, e) =>
            {
                // Enter in the bill number box is cancelled and only moves focus to the next
                // control.
                e.Cancel = true;
                e.FocusNext = true;
            };

            //3、设置表单状态、事件触发
            SetState();



            // Server switches: without UseBackMoney the adjustment amount cannot be typed; without
            // UseBackCount the product grid is disabled, which makes OnGridCellBeginEdit exit
            // early and makes OnBtypeBeforeChange refuse a unit change once rows exist.
            if (!(bool)ServerContext["UseBackMoney"])
            {
                this.Form.ChangeTotal.IsEnabled = false;
            }
            if (!(bool)ServerContext["UseBackCount"])
            {
                this.Form.Grid.IsEnabled = false;
            }
        }

        /// <summary>
        /// 设置表单状态
        /// </summary>
        private void SetState()
        {
            // Only Show mode locks anything; in the other modes the controls keep their layout
            // defaults.
            if (_OpenType != VchUtils_OperateBill.VchOpenType.Show)
                return;

            //只读展示，则按钮不可用！
            this.Form.hpMenu1.IsEnabled = false;
            this.Form.hpMenu2.IsEnabled = false;
            this.Form.Grid.IsReadOnly = true;
            this.Form.btnSave.IsEnabled = false;
            this.Form.btnSaveAndAudit.IsEnabled = false;
        }

        #endregion
 
        #region 动作

        /// <summary>
        /// 选择商品之后触发
        /// </summary>
        /// <param name="sender">触发控件</param>
        /// <param name="e">触发参数</param>
        /// <param name="mIns">商品信息[商品编码书写唯一标志]</param>
        internal void doGridPtypeSelectedPress(object sender, EventArgs e, IHashObject mIns)
        {
            // The selector returns the chosen products as a list under "returndata"; a missing or
            // empty list leaves the grid untouched.
            System.Collections.IList listReturnData = mIns.GetValue<System.Collections.IList>("returndata");
            if (listReturnData == null || listReturnData.Count == 0)
                return;

            IHashObject mRowSelectedValue = new HashObject();
            IHashObject RowInsData = new HashObject();
            int iCurRecord = -1;
            int iReturnPos = -1;
            // The grid is taken from the selector behind the sender, so one handler serves both
            // the fullname and the usercode columns.
            XWGrid CurGrid = (sender as XWSelectorEdit).Selector.OwningGrid;

            // Each returned product is looked up in the grid by ptypeid with a linear scan; the
            // first matching row wins.
            foreach (IHashObject RowIns in listReturnData)
            {
                iCurRecord = -1;
                for (int i = 0; i < CurGrid.RecordCount; i++)
                {
                    try
                    {
                        RowInsData = CurGrid.GetRowData(i);
                        if (RowInsData.GetValue<string>("ptypeid") == RowIns.GetValue<string>("ptypeid"))
                        {
                            mRowSelectedValue = RowInsData;
                            iCurRecord = i;
                            break;
                        }
                    }
                    catch
                    {
                        // A row whose data cannot be read counts as a non-match, and the scan
                        // carries on with the next row.
                        RowInsData = null;
                        iCurRecord = -1;
                    }
                }

                // A product already in the grid is not added again; for a single selection its row
                // is selected and usercode focused, while in a multiple selection it is skipped.
                if (iCurRecord >= 0)
                {
                    if (listReturnData.Count == 1)
                    {
                        CurGrid.SelectedRowIndex = iCurRecord;
                        CurGrid.Columns["usercode"].Focus();
                    }
                }
                else
                {
                    if (iCurRecord < 0)
                    {
                        // A new row gets a null entry for every grid data field, then its code,
                        // name and id are copied from the returned record, using the field names
                        // given in mIns "returndisplayfield" and "returndatafield".
                        mRowSelectedValue = new HashObject();
                        InitRowData(mRowSelectedValue, CurGrid);
                    }

                    if (iCurRecord < 0)
                    {
                        mRowSelectedValue["usercode"] =RowIns.GetValue<string>("pusercode");
                        mRowSelectedValue["fullname"] = RowIns.GetValue<string>(mIns["returndisplayfield"].ToString());
                        mRowSelectedValue["ptypeid"] = RowIns.GetValue<string>(mIns["returndatafield"].ToString());
                    }

                    if (iCurRecord < 0)
                    {
                        try
                        {
                            // Any exception while appending shows an alert and stops the loop, so
                            // rows already added for earlier products stay in the grid.
                            CurGrid.CheckCanAppend();
                            CurGrid.AppendRowData(mRowSelectedValue);
                            // The row is appended first, then its returnable quantity is fetched
                            // into the same dictionary and written back at the last index, which
                            // is the row just appended.
                            GetPtypeChangeDetail(CurGrid, mRowSelectedValue);
                            CurGrid.ModifyRowData(CurGrid.RecordCount - 1, mRowSelectedValue);

                            // Remembers only the first new row: selecting three new products
                            // appended at indexes 4, 5 and 6 leaves row 4 selected at the end.
                            if (iReturnPos < 0)
                                iReturnPos = CurGrid.RecordCount - 1;
                        }
                        catch (Exception ex)
                        {
                            UIUtils.CheckAlert(true, "增加商品行错误，错误原因：" + ex.Message + "。");
                            return;
                        }
                    }
                    else
                    {
                        GetPtypeChangeDetail(CurGrid, mRowSelectedValue);
                        CurGrid.ModifyRowData(iCurRecord, mRowSelectedValue);
                    }
                }
            }

            // When the selection sits on the last row and the grid is below MaxRowCount, a row
            // with null data is appended so entry can continue.
            if (CurGrid.SelectedRowIndex == CurGrid.RecordCount - 1 && CurGrid.RecordCount < CurGrid.MaxRowCount)
            {
                CurGrid.AppendRowData(null);
            }

            if (iReturnPos >= 0)
            {
                CurGrid.SelectedRowIndex = iReturnPos;
            }
        }

        /// <summary>
        /// Calls GetBtypeChanges synchronously in mode 2 with the current unit and the row's
        /// product id, and stores ptypeqty rounded to AppUtils.Pub_Price as canbackqty; it only
        /// changes the dictionary, and the caller writes it back to the grid.
        /// </summary>
        private void GetPtypeChangeDetail(XWGrid CurGrid, IHashObject rowdata)
        {
            IHashObject arg = new HashObject();
            arg["mode"] = 2;
            arg["btypeid"] = this.Form.Btype.Value;
            arg["pstr"] = rowdata.GetValue<string>("ptypeid");

            IHashObject result = Service.GetBtypeChanges(arg);

            rowdata["canbackqty"] = DressMath.roundTo(result.GetValue<decimal>("ptypeqty"), AppUtils.Pub_Price);
        }


        /// <summary>
        /// 初始化商品行 - 在新增商品行之前
        /// </summary>
        /// <param name="RowData">当前列</param>
        /// <param name="CurGrid">列表</param>
        private void InitRowData(IHashObject RowData, XWGrid CurGrid)
        {
            // ptypeid is set even if no column binds it, because OnGridCellBeginEdit only allows
            // editing other cells when this key exists; fields already present are left alone by
            // the ContainsKey check.
            RowData["ptypeid"] = null;
            foreach (Column column in CurGrid.Columns)
            {
                if (!string.IsNullOrEmpty(column.DataField))
                {
                    if (!RowData.ContainsKey(column.DataField))
                    {
                        RowData.Add(column.DataField, null);
                    }
                }
            }
        }

        /// <summary>
        /// 单击列表开始编辑，屏蔽对应字段
        /// </summary>
        /// <param name="sender">编辑列表</param>
        /// <param name="e">触发事件</param>
        internal void OnGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            XWGrid Grid = sender as XWGrid;

            // Locked grids (Show mode or UseBackCount off) need no per-cell decision.
            if (Grid.IsReadOnly || !Grid.IsEnabled)
                return;

            string f = e.Column.DataField;
            IHashObject Lt = e.RowData as IHashObject;
            // Code and name cells are always editable so a product can be picked; any other cell
            // is refused on rows without a ptypeid key and on columns without a caption.
            if (f != "usercode" && f != "fullname")
            {
                if (Lt == null || !Lt.ContainsKey("ptypeid"))
                {
                    e.Cancel = true;
                }
                else if (String.IsNullOrEmpty(e.Column.Caption))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 设置列值变化的简单官能！
        /// </summary>
        internal void OnDataFiledChange(object sender, ColumnChangeEventArgs e)
        {
            Column column = sender as Column;
            string fieldName = column.DataField.ToLower();
            XWGrid xGrid = column.OwningGrid as XWGrid;
            IHashObject rowData = e.RowData as IHashObject;

            // A change that arrives without row data removes that row.
            if (rowData == null)
            {
                ((DataGrid)xGrid).DeleteRow(e.RowIndex);
            }
            else if (column.DataField == "usercode" || column.DataField == "fullname")
            {
                // Removes the row when a code or name cell that held text is cleared and the row
                // is missing its id, code or name, so an emptied row committed with Enter does not
                // remain.
                if ((e.Value == null || string.IsNullOrEmpty(e.Value.ToString())) && (e.OldValue != null && !string.IsNullOrEmpty(e.OldValue.ToString())) &&
                    (string.IsNullOrEmpty(rowData.GetValue<string>("ptypeid")) ||
                    string.IsNullOrEmpty(rowData.GetValue<string>("usercode")) || string.IsNullOrEmpty(rowData.GetValue<string>("fullname"))))  //判断ENTER是否为空行提交
                {
                    ((DataGrid)xGrid).DeleteRow(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// 调整金额变化
        /// </summary>
        internal void OnChangeTotal(object sender, EventArgs e)
        {
            Compute();
        }
        /// <summary>
        /// Empty fields count as zero: CanBackTotal 500 and ChangeTotal -120 give TotalafterChange
        /// 380; non-numeric text would make Convert.ToDecimal throw.
        /// </summary>
        private void Compute()
        {
            decimal can = this.Form.CanBackTotal.Value != null ? Convert.ToDecimal(this.Form.CanBackTotal.Value) : 0;
            decimal change = this.Form.ChangeTotal.Value != null ? Convert.ToDecimal(this.Form.ChangeTotal.Value) : 0;
            this.Form.TotalafterChange.Value = can + change;
        }

        internal void OnChangeQty(object sender, ColumnChangeEventArgs e) {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null)
                return;

            // Missing values default to 0: canbackqty 10 and changeqty -3 give qtyafterchange 7,
            // and the row is written back so the grid shows it.
            decimal canbackqty = rowData.GetValue<decimal>("canbackqty", 0);
            decimal changeqty = rowData.GetValue<decimal>("changeqty", 0);
            decimal qtyafterchange = canbackqty + changeqty;
            rowData["qtyafterchange"] = qtyafterchange;

            this.Form.Grid.ModifyRowData(e.RowIndex, rowData);
        }

        /// <summary>
        /// 保存按钮操作
        /// </summary>
        internal void doSave(object sender, EventArgs e)
        {
            SaveData(false);
        }

        /// <summary>
        /// 保存并审核按钮操作
        /// </summary>
        internal void doSaveAndAudit(object sender, EventArgs e)
        {
            SaveData(true);
        }

        /// <summary>
        /// 保存单据数据
        /// </summary>
        /// <param name="needAudit">是否需要审核</param>
        private void SaveData(bool needAudit)
        {
            if (!CheckData())
                return;

            // Form.SaveData gathers the bound values; audit flag is 1 or 0, and the audit date is
            // the current local date as yyyy-MM-dd or an empty string.
            IHashObject param = Form.SaveData();
            param["ifaudit"] = needAudit ? 1 : 0;
            param["aduitdate"] = needAudit ? DateTime.Now.ToString("yyyy-MM-dd") : "";

            param["OpenType"] = this._OpenType;
            // SaveBill reports through a callback; an audited save or an edit closes the form
            // after clearing the modified flag so the closing prompt is skipped, while an
            // unaudited new bill is reloaded blank by AfterSaveData.
            Service.SaveBill(param, (result) =>
            {
                Galbenia.Windows.Common.MessageBox.Show(needAudit ? "保存并审核单据成功！" : "保存单据成功！");
                if (needAudit || _OpenType == VchUtils_OperateBill.VchOpenType.Edit)
                {
                    this._BillModified = false;
                    this.Form.Close();
                }
                else
                    AfterSaveData();
            });
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        private bool CheckData()
        {
            // Checks run in order of date, handler, unit; each failure condition goes to
            // UIUtils.CheckAlert with its message, and when that returns true the field is focused
            // and saving stops.
            if (UIUtils.CheckAlert(Form.BillDate.Value == null || string.IsNullOrEmpty(Form.BillDate.Value.ToString()), "录单日期为必填项！"))
            {
                Form.BillDate.Focus();
                return false;
            }
            else if (UIUtils.CheckAlert(Form.Etype.Value == null || string.IsNullOrEmpty(Form.Etype.Value.ToString()), "请先选择经手人！"))
            {
                Form.Etype.Focus();
                return false;
            }
            else if (UIUtils.CheckAlert(Form.Btype.Value == null || string.IsNullOrEmpty(Form.Btype.Value.ToString()), "请先选择往来单位！"))
            {
                Form.Btype.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存数据后重新初始化表单数据
        /// </summary>
        private void AfterSaveData()
        {
            // Reinitializes with the same page parameters, replacing the whole data source and
            // clearing the modified flag so the next close does not prompt.
            Service.InitBill(this.PageParams, result =>
            {
                this.Form.DataSource = result;
                this._BillModified = false;
            });
        }

        internal void OnBtypeChange(object sender, EventArgs e) {
            XWSelectorEdit edit = sender as XWSelectorEdit;
            // Clearing the unit resets the returnable amount to 0; otherwise it is tzmoney +
            // inmoney + outmoney - ytmoney, rounded, e.g. 100 + 50 + 30 - 20 = 160, before Compute
            // refreshes the total.
            if (edit.Value == null || string.IsNullOrEmpty(edit.Value.ToString())) {
                this.Form.CanBackTotal.Value = 0;
            }
            else {
                IHashObject arg = new HashObject();
                arg["mode"] = 1;
                arg["btypeid"] = ((XWSelectorEdit)sender).Value;

                IHashObject result = Service.GetBtypeChanges(arg);
                this.Form.CanBackTotal.Value = DressMath.roundTo(result.GetValue<decimal>("tzmoney") + result.GetValue<decimal>("inmoney") + result.GetValue<decimal>("outmoney") - result.GetValue<decimal>("ytmoney"), AppUtils.Pub_Price);
            }
            Compute();
        }

        public bool OnPtypeBeforeChange(object sender, string PageUrl, bool IsEnterPress)
        {
            // Product selectors refuse to open until a unit is chosen, because
            // GetPtypeChangeDetail sends the unit with each product query.
            if (Form.Btype.Value == null || string.IsNullOrEmpty(Form.Btype.Value.ToString()))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择往来单位！");
                return false;
            }
            return true;
        }

        public bool OnBtypeBeforeChange(object sender, string PageUrl, bool IsEnterPress)
        {
            // With rows present the unit may only change after they are cleared: a locked grid
            // refuses outright; otherwise this always returns false to stop the current selection
            // and, if the user confirms, clears totals and rows and reopens the selector itself.
            if (Form.Grid.RecordCount > 0)
            {
                if (UIUtils.CheckAlert(Form.Grid.IsReadOnly || !Form.Grid.IsEnabled, "单据已有商品记录，且记录不能删除。不能修改往来单位。"))
                    return false;

                // Captured before Value is cleared, so an Enter-triggered quick query filters by
                // what the user had typed.
                string strCurText = (sender as XWSelectorEdit).Text;
                Galbenia.Windows.Common.MessageBox.Confirm("单据已有商品记录，改变机构之前将清除记录，确定将继续，取消则返回。",
                    Result =>
                    {
                        if (Result)
                        {
                            Form.CanBackTotal.Value = 0;
                            Compute();
                            Form.Grid.Clear();
                            (sender as XWSelectorEdit).Value = null;
                            ReportSelector Selector = (sender as XWSelectorEdit).Selector as ReportSelector;

                            // After Enter, a successful quick query finishes the selection;
                            // otherwise the full selector window is shown.
                            if (Selector.SetSelectorParams())
                            {
                                if (IsEnterPress)//回车进入选择器
                                {
                                    ((SelectorEdit)(sender as XWSelectorEdit)).SelectorPageParams["filter"] = strCurText;
                                    if (Selector.DoQuikQueryInfo(null)) return;
                                }
                                ((SelectorEdit)(sender as XWSelectorEdit)).ShowSelector();
                            }
                        }
                    });
                return false;
            }
            return true;
        }

        /// <summary>
        /// 功能：短信发送链接
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e">触发参数</param>
        internal void OnSendMessage(object sender, EventArgs e)
        {
            // The message carries the bill title, the current user name and the bill number to
            // VchSendMessage.
            IHashObject param = new HashObject();
            param.Add("vchname", this.Form.BillTitle.Text);
            param.Add("inputnoname", AppUtils.UserName);
            param.Add("number", this.Form.Number.Value.ToString());
            VchUtils.VchSendMessage(this.Form, param);
        }

        /// <summary>
        /// 功能：记录表单发生改变
        /// </summary>
        internal void OnBillFormDataChange(object sender, EventArgs e)
        {
            this._BillModified = true;
        }

        /// <summary>
        /// 功能：表单关闭触发确认窗口
        /// </summary>
        internal void OnBillFormClosing(object sender, CancelEventArgs e)
        {
            // An unmodified form closes normally; otherwise the close is cancelled and the answer
            // index picks 0 save, 1 save and audit, 2 close without saving, 3 nothing.
            if (!_BillModified) return;
            e.Cancel = true;

            Galbenia.Windows.Common.MessageBox.Ask("当前【退换货调整单】已经发生改变，是否存盘？按[取消]键将不做任何处理返回到录入窗口。",
                        new string[] { "  保存  ", "保存并审核", "   否   ", "  取消  " },
                        (close) =>
                        {
                            if (close == 2) this.Form.Close(true);
                            else if (close == 1)
                            {
                                // These go through SaveData, so in new mode a plain save reloads a
                                // blank bill instead of closing, while save and audit closes.
                                SaveData(true); //保存并审核
                            }
                            else if (close == 0) SaveData(false); //保存
                        });
        }

        #endregion
    }
}
