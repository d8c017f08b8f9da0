/*
 * Backs a row-picking dialog that works in one of two modes, chosen by IsSelectMore from the
 * server context at Initialize. In single mode a double click confirms the current row. In multi
 * mode a double click toggles that row's checked flag, and the select-all, clear and invert
 * handlers rewrite the flag on every row. OnOk copies typeid, colorid, sizeid, fullname and
 * fullbarcode from the chosen rows into the public _lstReturn list. It closes the form through
 * DoOk only when at least one row was chosen.
 */
using System;
using System.Collections;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Selector;
using Carpa.Net;
using CarpaServer.Selector.Proxy;


namespace CarpaClient.Selector
{
    /// <summary>
    /// VchSelectPtypeFromCodeAction
    /// </summary>
    public class VchSelectPtypeFromCodeAction : PageAction<VchSelectPtypeFromCodeForm,VchSelectPtypeFromCodeServiceProxy>
    {
        #region 开出的变量

        /// <summary>
        /// Replaced with a new list on every OnOk, so a reference taken before a later OnOk does
        /// not see its results.
        /// </summary>
        public IHashObjectList _lstReturn = new HashObjectList();

        #endregion

        #region 选择器变量区
        
        /// <summary>
        /// False until Initialize reads the server context.
        /// </summary>
        private bool bIsSelectMore = false;

        #endregion


        public override void Initialize()
        {
            base.Initialize();

            // Convert.ToBoolean turns a null context value into false and throws FormatException
            // for a string other than "True" or "False" (any case).
            bIsSelectMore = Convert.ToBoolean(this.Form.ServerContext["IsSelectMore"]);
        }

        #region 事件处理

        #region 勾选列
        internal void OnCheckChanged(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            DataGrid curDataGrid = (sender as Column).OwningGrid;
            IHashObject curData = curDataGrid.SelectedRowData;
        }

        internal void OnRowDoubleClick(object sender, EventArgs e)
        {
            if (!bIsSelectMore)
            {
                OnOk(sender, e);
            }
            else
            {
                // The sender is treated as the DataGrid; the toggled row is written back with
                // ModifySelectedRowData so the grid shows the change.
                DataGrid curGrid = sender as DataGrid;
                IHashObject curData = curGrid.SelectedRowData;
                curData["checked"] =!curData.GetValue<bool>("checked");
                curGrid.ModifySelectedRowData(curData);
            }
        }

        /// <summary>
        /// 选择全部
        /// </summary>
        internal void OnSelectAll(object sender, EventArgs e)
        {
            SetSelectState(Form.grid, 1);
        }

        /// <summary>
        /// 全部清除
        /// </summary>
        internal void OnClearAll(object sender, EventArgs e)
        {
            SetSelectState(Form.grid, 0);
        }

        /// <summary>
        /// 取反
        /// </summary>
        internal void OnConvertAll(object sender, EventArgs e)
        {
            SetSelectState(Form.grid, -1);
        }

        /// <summary>
        /// 设置Checked值
        /// </summary>
        /// <param name="curGrid"></param>
        /// <param name="nState">1 全选 0 全清除 -1 取反</param>
        private void SetSelectState(DataGrid curGrid, int nState)
        {
            // Works on the grid's saved rows and then reassigns DataSource so the new flags are
            // displayed. Any nState other than 1 or 0 inverts. Example: rows true,false with -1
            // become false,true.
            IList lstData = curGrid.SaveData();

            foreach (IHashObject curData in lstData)
            {
                curData["checked"] = nState == 1 ? true : (nState == 0 ? false : !curData.GetValue<bool>("checked"));
            }
            curGrid.DataSource = lstData;
        }
        #endregion

        /// <summary>
        /// 确定返回
        /// </summary>
        internal void OnOk(object sender, EventArgs e)
        {
            // Cleared on each call so that earlier picks never carry over.
            _lstReturn = new HashObjectList();
            IList lstData = Form.grid.SaveData();
            IHashObject currentData = new HashObject();
            IHashObject sourceData;

            // Multi mode takes only checked rows and ignores the highlighted one, while single
            // mode takes only the highlighted row and ignores checked flags.
            if (bIsSelectMore)
            {
                foreach (object currentData_loopVariable in lstData)
                {
                    sourceData = (IHashObject)currentData_loopVariable;
                    if (sourceData.GetValue<bool>("checked"))
                    {
                        currentData = new HashObject();
                        currentData["typeid"] = sourceData.GetValue<string>("typeid");
                        currentData["colorid"] = sourceData.GetValue<string>("colorid");
                        currentData["sizeid"] = sourceData.GetValue<string>("sizeid");
                        currentData["fullname"] = sourceData.GetValue<string>("fullname");
                        // Only fullbarcode has a default (""); the other fields are copied as
                        // GetValue returns them.
                        currentData["fullbarcode"] = sourceData.GetValue<string>("fullbarcode","");
                        _lstReturn.Add(currentData);
                    }
                }
            }
            else
            {
                sourceData = Form.grid.SelectedRowData;
                if (sourceData != null)
                {
                    currentData = new HashObject();
                    currentData["typeid"] = sourceData.GetValue<string>("typeid");
                    currentData["colorid"] = sourceData.GetValue<string>("colorid");
                    currentData["sizeid"] = sourceData.GetValue<string>("sizeid");
                    currentData["fullname"] = sourceData.GetValue<string>("fullname");
                    currentData["fullbarcode"] = sourceData.GetValue<string>("fullbarcode", "");
                    _lstReturn.Add(currentData);
                }
            }

            // With nothing chosen the user is alerted and the dialog stays open.
            if (_lstReturn.Count > 0)
            {
                Form.DoOk();
            }
            else
                UIUtils.CheckAlert(true, "请选择记录后继续操作！");
        }


        #endregion

        #region 构造函数
        /// <summary>
        /// 保留给界面设计器的构造函数
        /// </summary>
        public VchSelectPtypeFromCodeAction(VchSelectPtypeFromCodeForm form)
            : base(form)
        {
        }
        public VchSelectPtypeFromCodeAction()
        {
        }
        #endregion

        #region 创建界面
        protected override VchSelectPtypeFromCodeForm CreateForm()
        {
            return GamlReader.LoadForm<VchSelectPtypeFromCodeForm>("Selector/VchSelectPtypeFromCode.gaml");
        }
        #endregion
    }
}
