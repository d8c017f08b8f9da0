using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Stock.Proxy;

// Written for its form Stock/StockAlermStockSelectorForm and its proxy
// StockAlermStockSelectorServiceProxy (CheckStockAlerm): the warehouse pick of the stock limit
// pages, after Common/KtypeSelectorForReportAction (the ticked warehouse list kept across levels,
// select-all, Enter confirms) and SelneFen/Common/BillStypeSelectorAction (the result as a joined
// id and name list).

namespace CarpaClient.Stock
{
    /// <summary>
    /// 库存上下限的仓库选择：勾选的仓库（跨层保留）经服务检查后以逗号连接的id、以分号连接的名称返回
    /// </summary>
    public class StockAlermStockSelectorAction : PageAction<StockAlermStockSelectorForm, StockAlermStockSelectorServiceProxy>
    {
        private string strStockList = "";
        private IList selectedRows = new HashObjectList();

        public StockAlermStockSelectorAction(StockAlermStockSelectorForm form) : base(form)
        {
        }

        public StockAlermStockSelectorAction()
        {
        }

        protected override StockAlermStockSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockAlermStockSelectorForm>("Stock/StockAlermStockSelector.gaml");
        }

        public string ReturnTypeidStr { get; set; }

        public string ReturnFullnameStr { get; set; }

        /// <summary>
        /// 确定：选中的仓库（没有勾选时为当前行）交服务检查，通过后返回
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IList rows = selectedRows;
            if (rows.Count == 0 && Form.grid.SelectedRowData != null)
            {
                rows = new HashObjectList();
                rows.Add(Form.grid.SelectedRowData);
            }
            string typeids = string.Empty;
            string fullnames = string.Empty;
            foreach (IHashObject row in rows)
            {
                typeids += row.GetValue<string>("typeid", "") + ",";
                fullnames += row.GetValue<string>("fullname", "") + ";";
            }
            typeids = typeids.TrimEnd(',');
            fullnames = fullnames.TrimEnd(';');
            Service.CheckStockAlerm(typeids, delegate(IList result)
            {
                ReturnTypeidStr = typeids;
                ReturnFullnameStr = fullnames;
                Form.DoOk();
            });
        }

        /// <summary>
        /// 双击有下级的仓库进入下一层
        /// </summary>
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<int>("sonnum") > 0) Form.btnNext.DoClick();
        }

        /// <summary>
        /// 绑定数据前：已勾选的仓库在本层仍为勾选
        /// </summary>
        public void doBeforeDataBind(object sender, EventArgs e)
        {
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }

        /// <summary>
        /// 表格的回车：确定
        /// </summary>
        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            doConfirm(sender, e);
        }

        /// <summary>
        /// 勾选、取消勾选一个仓库
        /// </summary>
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null) return;
            string strReturn = "";
            SelectorUtils.AddMoveData(Form.grid, selectedRows, e);
            SelectorUtils.AddToTempResultList(Form.grid, e, ref strStockList, ref strReturn, rowData);
        }

        /// <summary>
        /// 全选：勾选本页全部未勾选的仓库
        /// </summary>
        public void doSelAll(object sender, EventArgs e)
        {
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                if (Form.grid.GetRowSelected(i)) continue;
                string strReturn = "";
                Form.grid.SetRowSelected(i, true);
                selectedRows.Add(Form.grid.FindRowData(i));
                SelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref strReturn, Form.grid.FindRowData(i));
            }
        }
    }
}
