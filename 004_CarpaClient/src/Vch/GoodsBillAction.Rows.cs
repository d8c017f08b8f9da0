using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Auditing;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The goods bill's row steps that the bill kinds override and call through base (no file
    /// holds them): a selected goods becomes a row (ToRowData: defaults, the goods' data, the
    /// warehouse, the cargo, the last touches), selected goods or serials fill the grid
    /// (AfterPTypeSelector), and the header hooks the bill kinds extend (StypeChangeHandle,
    /// ETypeChangeHandle, DoChechBill, DoEntryCodeEnter, ...).
    /// </summary>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        #region 商品行

        /// <summary>
        /// 新明细行的缺省值：税率、折扣随表头，无订单关联(orderid -1)，主单位(比率1)，无序列号(同优惠券单据)。
        /// </summary>
        protected virtual void _initDetailData(IHashObject data)
        {
            IHashObject formData = Form.DataSource as IHashObject;
            if (formData != null)
            {
                data["tax"] = formData.GetValue<decimal?>("tax");
                data["discount"] = formData.GetValue<decimal?>("discount");
            }
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
        }

        /// <summary>
        /// 选中的商品数据写入行，按商品的单位求副单位。
        /// </summary>
        public virtual void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            if (selectedData == null) return;
            foreach (string key in selectedData.Keys)
                rowData[key] = selectedData[key];
            GridCalcRunner.SetAssistantUnit(rowData);
        }

        /// <summary>
        /// 行上没有仓库时取表格对应的表头仓库。
        /// </summary>
        public virtual void _FillRowKinfo(IHashObject rowData)
        {
            if (!string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid", string.Empty))) return;
            string[] kinfo = GoodsBillUI._GetCurentKInfo(currentGrid, Pack);
            if (kinfo == null) return;
            rowData["kfullname"] = kinfo[0];
            rowData["ktypeid"] = kinfo[1];
        }

        /// <summary>
        /// 双仓库单据（出库、入库两个仓库）行的仓库：行没有出库仓库时取表头出库仓库（ktypeid），没有入库仓库时取
        /// 表头入库仓库（ktypeid2）；表头没选的不填（_FillRowKinfo 的双仓库版，调拨、配送单的行用它）。
        /// </summary>
        protected void FillKToTowGrid(GoodsBillUI pack, IHashObject rowData)
        {
            XWSelectorEdit stockOut = pack.stockOutEdit;
            XWSelectorEdit stockIn = pack.stockInEdit;
            if (string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid", string.Empty))
                && stockOut != null && !string.IsNullOrEmpty(Convert.ToString(stockOut.Value)))
            {
                rowData["ktypeid"] = stockOut.Value;
                rowData["kfullname"] = stockOut.Text;
            }
            if (string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid2", string.Empty))
                && stockIn != null && !string.IsNullOrEmpty(Convert.ToString(stockIn.Value)))
            {
                rowData["ktypeid2"] = stockIn.Value;
                rowData["kfullname2"] = stockIn.Text;
            }
        }

        /// <summary>
        /// 行的最后一步：有数量时算出金额。
        /// </summary>
        protected virtual void _ToRowDataEnd(ref HashObject rowData, IHashObject selectedData)
        {
            if (!string.IsNullOrEmpty(rowData.GetValue<string>("qty")))
                GridCalcRunner.QtyChange(rowData);
        }

        /// <summary>
        /// 选中的商品成为一行明细。
        /// </summary>
        public HashObject ToRowData(IHashObject selectedData)
        {
            HashObject rowData = new HashObject();
            _initDetailData(rowData);
            _doPtypeSelectorFillData(rowData, selectedData);
            _FillRowKinfo(rowData);
            _InitFillCargoKid(rowData, selectedData);
            _ToRowDataEnd(ref rowData, selectedData);
            return rowData;
        }

        /// <summary>
        /// 新行代替原行：原行的行号留给新行。
        /// </summary>
        public virtual void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            if (newData == null || fullData == null) return;
            if (newData.ContainsKey("__rowIndex") && !fullData.ContainsKey("__rowIndex"))
                fullData["__rowIndex"] = newData["__rowIndex"];
        }

        /// <summary>
        /// 选定商品后：第一个商品代替选中的行，其余各追加一行。
        /// </summary>
        public virtual void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, bool ifMult)
        {
            if (grid == null || data == null || data.Count == 0) return;
            currentGrid = grid;
            int rowIndex = grid.SelectedRowIndex;
            for (int i = 0; i < data.Count; i++)
            {
                HashObject rowData = ToRowData((IHashObject)data[i]);
                if (i == 0 && rowIndex >= 0)
                {
                    ClearFullData(grid.SelectedRowData, rowData);
                    grid.ModifyRowData(rowIndex, rowData, true);
                }
                else
                {
                    grid.CheckCanAppend();
                    grid.AppendRowData(rowData);
                }
            }
        }

        /// <summary>
        /// 选定多个序列号后：各序列号的商品填入表格。
        /// </summary>
        public virtual void AfterSerialRunner___(IList multData, DataGrid grid, SelectorSelectedEventArgs e)
        {
            if (multData == null || multData.Count == 0) return;
            AfterPTypeSelector(e, grid, multData, multData.Count > 1);
        }

        /// <summary>
        /// 行改换所属组合品之后；有组合品的单据各自重算。
        /// </summary>
        public virtual void CombinationPtypeAfterRunner(IHashObject data, IHashObject oldData)
        {
        }

        /// <summary>
        /// 表格数据改变：单据已修改。
        /// </summary>
        protected virtual void OnGridDataChange(object sender)
        {
            _modified = true;
        }

        /// <summary>
        /// 已引用或已完成(billover)的行不能编辑。
        /// </summary>
        public virtual void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            if (row.GetValue<int>("isref", 0) > 0 || row.GetValue<int>("billover", 0) == 1)
                e.Cancel = true;
        }

        #endregion

        #region 表头

        /// <summary>
        /// 分支机构改变：单据编号按新分支机构重取，完成后交给 StypeChangeHandleComplete。
        /// </summary>
        protected virtual void StypeChangeHandle(object sender, EventArgs e)
        {
            Service.IfReGetBillCode((int)Pack.BillType, "分支机构编号", BillObjectRefresh);
            StypeChangeHandleComplete(sender, e);
        }

        /// <summary>分支机构改变处理完之后；单据各自补充</summary>
        protected virtual void StypeChangeHandleComplete(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 经手人改变：单据编号按新经手人重取，完成后交给 ETypeChangeHandleComplete。
        /// </summary>
        protected virtual void ETypeChangeHandle(object sender, EventArgs e)
        {
            Service.IfReGetBillCode((int)Pack.BillType, "经手人编号", BillObjectRefresh);
            ETypeChangeHandleComplete(sender, e);
        }

        /// <summary>经手人改变处理完之后；单据各自补充</summary>
        protected virtual void ETypeChangeHandleComplete(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 审核单据：打开单据的审批(AuditingBillProcessAction)，审核后按结果设置审核状态并重新载入单据。
        /// </summary>
        public virtual void DoChechBill(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AuditingBillProcessAction));
            action.PageParams["billnumberid"] = Pack.BillNumberId.Value;
            action.PageParams["billindextype"] = SelneFen.Vch.AppBillUtils.BillindexType(Pack);
            action.PageParams["stypeid"] = Pack.Subsite == null ? null : Pack.Subsite.Value;
            action.PageParams["billtype"] = (int)Pack.BillType;
            action.PageParams["ifaudit"] = Pack.AuditValue;
            action.PageParams["billcode"] = Pack.BillCode.Value;
            action.ExecuteModal();
            action.Form.Ok += (s, a) =>
            {
                IHashObject data = (action as AuditingBillProcessAction).ReturnData;
                if (data == null) return;
                SetAuditingFlag(data);
                Pack.Form.Refresh();
            };
        }

        /// <summary>
        /// 条码录入：按录入的条码(空格后为批号)查商品，填入表格。
        /// </summary>
        public virtual void DoEntryCodeEnter(object sender, EnterPressEventArgs e)
        {
            TextEdit edit = sender as TextEdit;
            if (edit == null || string.IsNullOrEmpty(edit.Text)) return;
            string code = edit.Text.Trim();
            string goodsnumber = string.Empty;
            if (code.Contains(" "))
            {
                string[] parts = code.Split(' ');
                code = parts[0];
                goodsnumber = parts[1];
            }
            currentGrid = Pack.Grid ?? Pack.GridOut ?? Pack.GridIn;
            HashObject args = SelneFen.Vch.PTypeUserCodeEnterPressRunner.MakeParams(Pack, "entrycode", code, currentGrid);
            args["goodsnumber"] = goodsnumber;
            if (ServerContext.VariableExists("IfUseEntryCodeEXT") && Convert.ToBoolean(ServerContext["IfUseEntryCodeEXT"]))
                EntryCodeRunner.DoQueryPtypeEntryCodeAndPtypeExt(args, sender, e, ToRowData);
            else
                EntryCodeRunner.DoQueryPtypeBaseInfoByAllData(args, sender, e, ToRowData);
        }

        #endregion
    }
}
