/*
 * Runs a dialog where the user picks products into a grid and sets two integer values on each row.
 * The grid is filled from the PtypeGrid of a VipCardTypeManageInputForm passed in as TargetForm.
 * Initialize fills the grid, wires the code and name selector columns, and, once the form has
 * loaded, keeps Clone(false) results of the rows in OrignSource. Confirming validates the rows
 * with CheckData and stores them in ConfigedSource. Products picked through a selector go through
 * SetPtyeData into the recursive AddRowData, which rejects repeated products and overlapping
 * ptypeids and writes the rest into consecutive rows.
 */
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaServer.Other;
using CarpaServer.Other.Proxy;
using CarpaClient.Report;
using GraspControls;
using System.ComponentModel;
using Carpa.Collections;
using CarpaClient.Tc;
using GraspControls.Tc;
using Carpa;
using Galbenia.Windows.Controls; 
using DataGrid = Galbenia.Windows.Controls.DataGrid;
namespace CarpaClient.Other
{
    /// <summary>
    /// TargetForm must be set before Initialize runs, because LoadGridData reads the grid from it.
    /// </summary>
    public class IntegralSelPtypeAction : PageAction<IntegralSelPtypeForm, IntegralSelPtypeServiceProxy>
    {
        /// <summary>
        /// LoadGridData casts this with as to VipCardTypeManageInputForm, so a null or any other
        /// form type gives null there and the PtypeGrid access throws.
        /// </summary>
        public Galbenia.Windows.Controls.Form TargetForm { get; set; }
        //得到配置界面要保存那些行
        public IList ConfigedSource { get; set; }
        /// <summary>
        /// Holds the rows as they were when the form finished loading. Unlike ConfigedSource, it is
        /// not replaced on confirm, so it keeps the starting state.
        /// </summary>
        public IList OrignSource { get; set; }



        private GraspControls.Tc.SelectorMode ptypeMode;

        /// <summary>
        /// The grid is filled before the selector events are hooked. The snapshot waits for Loaded
        /// so it reflects the grid as it is displayed.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            this.LoadGridData();
            RegisterModeEvent();

            this.Form.KeyIns.Execute += new EventHandler(this.DoKeyIns);

            this.Form.IntegralSelPtypeGrid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(this.DoRowDeleting);

            //行发生改变后，检查行是否为空的
            this.Form.IntegralSelPtypeGrid.SelectionBeforeChanged += new EventHandler(this.DoSelectionBeforeChanged);

            this.Form.Loaded += (sender, e) =>
            {
                // Both lists start from the same rows, but OrignSource gets the Clone(false)
                // result of each row rather than the row objects that ConfigedSource holds.
                ConfigedSource = this.Form.IntegralSelPtypeGrid.SaveData();
                OrignSource = new HashObjectList();
                foreach (IHashObject item in ConfigedSource)
                {
                    var tmp = item.Clone(false);
                    OrignSource.Add(tmp);
                }
            };
        }


        private void LoadGridData()
        {
            //读取所有select的商品数据
            this.Form.IntegralSelPtypeGrid.DataSource = (this.TargetForm as VipCardTypeManageInputForm).PtypeGrid.SaveData();
        }

        /// <summary>
        /// 单击执行保存。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // Invalid data keeps the dialog open, and CheckData has already shown the message.
            if (!this.CheckData())
            {
                return;
            }
            // ConfigedSource is refreshed here only after validation passes, and before DoOk.
            ConfigedSource = this.Form.IntegralSelPtypeGrid.SaveData();
            this.Form.DoOk();
        }

        //检查行是否为空的
        protected virtual void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            var oldData = grid.SelectedRowData;
            //若为空，直接返回
            if (oldData == null || oldData.Count == 0)
            {
                return;
            }
            string ptypecode = oldData.GetValue<string>("pusercode", string.Empty);
            string pfullname = oldData.GetValue<string>("pfullname", string.Empty);
            if (string.IsNullOrEmpty(ptypecode) || string.IsNullOrEmpty(pfullname))
            {
                grid.ClearSelectedRowData();//清空
            }
        }

        /// <summary>
        /// The work is posted through the dispatcher so it runs after the grid has handled the
        /// deletion. It inserts one row back and restores the previous selected index.
        /// </summary>
        public void DoRowDeleting(object sender, EventArgs e)
        {
            this.Form.IntegralSelPtypeGrid.Dispatcher.BeginInvoke(() =>
            {
                int defaultRowCount = this.Form.IntegralSelPtypeGrid.DefaultRowCount;
                int currentIndex = this.Form.IntegralSelPtypeGrid.SelectedRowIndex;


                // Below DefaultRowCount, the blank row has to end up at the very end. For rows A,
                // B and C, inserting at RowCount-1 gives A, B, blank, C; C's data then moves to
                // index 2 and the last row is blanked, which gives A, B, C, blank.
                if (this.Form.IntegralSelPtypeGrid.RowCount < defaultRowCount)
                {
                    try
                    {
                        var lastRow = this.Form.IntegralSelPtypeGrid.GetRowData(this.Form.IntegralSelPtypeGrid.RowCount - 1);
                        if (lastRow == null)
                        {
                            // A null last row is already empty, so inserting a blank before it is
                            // enough.
                            this.Form.IntegralSelPtypeGrid.InsertRowData(this.Form.IntegralSelPtypeGrid.RowCount - 1, null);
                        }
                        else
                        {
                            this.Form.IntegralSelPtypeGrid.InsertRowData(this.Form.IntegralSelPtypeGrid.RowCount - 1, null);
                            this.Form.IntegralSelPtypeGrid.ModifyRowData(this.Form.IntegralSelPtypeGrid.RowCount - 2, lastRow, true);
                            this.Form.IntegralSelPtypeGrid.ModifyRowData(this.Form.IntegralSelPtypeGrid.RowCount - 1, new HashObject(), true);
                        }
                    }
                    catch
                    {
                        // If moving the last row fails for any reason, the code falls back to a
                        // plain insert before the last row.
                        this.Form.IntegralSelPtypeGrid.InsertRowData(this.Form.IntegralSelPtypeGrid.RowCount - 1, null);
                    }
                }
                else
                {

                    // At or above DefaultRowCount, a blank row is still inserted, just before the
                    // last row.
                    this.Form.IntegralSelPtypeGrid.InsertRowData(this.Form.IntegralSelPtypeGrid.RowCount - 1, null);
                }

                this.Form.IntegralSelPtypeGrid.SelectedRowIndex = currentIndex;
            });
        }

        /// <summary>
        /// Focus moves to Exit before the grid changes. The dispatcher then inserts an empty row at
        /// the selected index and keeps the selection on that index, which now holds the new row.
        /// </summary>
        public void DoKeyIns(object sender, EventArgs e)
        {
            this.Form.Exit.Focus();
            this.Form.Dispatcher.BeginInvoke(() =>
            {
                int currentIndex = this.Form.IntegralSelPtypeGrid.SelectedRowIndex;
                this.Form.IntegralSelPtypeGrid.InsertRowData(currentIndex, new HashObject());
                this.Form.IntegralSelPtypeGrid.SelectedRowIndex = currentIndex;
            });
        }

        internal void DoPrintClick(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Checks each grid row that has a ptypeid; rows without one, such as blank padding rows,
        /// are skipped. Both ptypetotal and ptypenumber must lie in 1..999999, and a missing value
        /// reads as 0 and fails. It stops at the first failure: for example, ptypetotal 1000000 on
        /// __rowIndex 4 reports row 5 and returns false.
        /// </summary>
        internal bool CheckData()
        {
            int index = 0;
            foreach (IHashObject item in this.Form.IntegralSelPtypeGrid.SaveData())
            {
                index++;

                string psn = item.GetValue<string>("ptypeid", string.Empty);

                if (!String.IsNullOrEmpty(psn))
                {
                    int giveIntegral = item.GetValue<int>("ptypetotal", 0);
                    int needIntegralYet = item.GetValue<int>("ptypenumber", 0);
                    if (giveIntegral > 999999)
                    {
                        GraspMessageBox.Show(string.Format("第{0}行金额超出最大限制999999，请重新输入！", item.GetValue<int>("__rowIndex", 0) + 1) + "");
                        return false;
                    }
                    if (giveIntegral <= 0)
                    {
                        GraspMessageBox.Show(string.Format("第{0}行金额不能为零或负数，请重新输入！", item.GetValue<int>("__rowIndex", 0) + 1) + "");
                        return false;
                    }
                    if (needIntegralYet > 999999)
                    {
                        GraspMessageBox.Show(string.Format("第{0}行积分超出最大限制999999，请重新输入！", item.GetValue<int>("__rowIndex", 0) + 1) + "");
                        return false;
                    }
                    if (needIntegralYet <= 0)
                    {
                        GraspMessageBox.Show(string.Format("第{0}行积分不能为零或负数，请重新输入！", item.GetValue<int>("__rowIndex", 0) + 1) + "");
                        return false;
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// 加载时设置商品选择器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFormLoading(object sender, EventArgs e)
        {

            // The mode is looked up by "ptype" and "ptypebasic", cloned, and then assigned to both
            // the code column and the name column.
            this.ptypeMode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "ptypebasic").Clone();

            (this.Form.IntegralSelPtypeGrid.FindColumn("pusercode") as GraspXWSelectorColumn).Mode = this.ptypeMode;
            (this.Form.IntegralSelPtypeGrid.FindColumn("pfullname") as GraspXWSelectorColumn).Mode = this.ptypeMode;
        }

        /// <summary>
        /// For each of the code and name columns that exists: Enter in the selector sends its
        /// single result to TcSearch, and a pick from the selector form goes to TcSelectorSelected.
        /// selectorCollForTc callbacks rebuild the column's mode through UpdateTcMode. A missing
        /// column is skipped.
        /// </summary>
        private void RegisterModeEvent()
        {
            #region 商品选择器
            if (ClientBillUtils.GridColumnIsExist(this.Form.IntegralSelPtypeGrid, "pusercode"))
            {
                GraspXWSelectorColumn pusercode = this.Form.IntegralSelPtypeGrid.Columns["pusercode"] as GraspXWSelectorColumn;
                ((CarpaClient.Tc.GraspSelector)pusercode.Selector).AfterEnterPress = TcSearch;
                pusercode.SelectorSelected += TcSelectorSelected;
                CarpaClient.Tc.GraspSelector selectorCode = (CarpaClient.Tc.GraspSelector)pusercode.Selector;
                selectorCode.selectorCollForTc += (isEnterPrice) =>
                {
                    //注册ui改变事件
                    this.UpdateTcMode(pusercode, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(this.Form.IntegralSelPtypeGrid, "pfullname"))
            {
                GraspXWSelectorColumn pfullname = this.Form.IntegralSelPtypeGrid.Columns["pfullname"] as GraspXWSelectorColumn;
                ((CarpaClient.Tc.GraspSelector)pfullname.Selector).AfterEnterPress = TcSearch;
                pfullname.SelectorSelected += TcSelectorSelected;
                CarpaClient.Tc.GraspSelector selectorName = (CarpaClient.Tc.GraspSelector)pfullname.Selector;
                selectorName.selectorCollForTc += (isEnterPrice) =>
                {
                    //注册ui改变事件
                    this.UpdateTcMode(pfullname, isEnterPrice);
                };
            }
            #endregion
        }

        #region 商品选择器
        /// <summary>
        /// 根据是否进入高级模式动态改变ui
        /// </summary>
        /// <param name="column">字段列表</param>
        /// <param name="isEnterPrice">是否进入高级模式</param>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // Whether the row is empty is judged on its pfullname and pusercode fields.
            bool nullRow = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");//是否为空行
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                // SearchType is reset to 0 on every call. It becomes 10 (code column, also with
                // BaseUnit 2) or 20 (name column) only when isEnterPrice is true.
                column.SearchType = 0;
                if (nullRow)
                {
                    // ITEM_ENABLE is added while the row is empty and removed once the row holds a
                    // product.
                    column.Mode.Units.Add(SelectorUnit.ITEM_ENABLE);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.ITEM_ENABLE);
                }
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {
                        column.SearchType = 20;
                    }
                }
                // ENABLE is added on every call, whatever the row state.
                column.Mode.Units.Add(SelectorUnit.ENABLE);
            }
        }

        /// <summary>
        /// 对引用的参照传入的参数进行设置
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="data"></param>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // Wraps the single Enter result in a one-item list so it takes the same path as a
            // multi-pick.
            var dataList = new HashObjectList();
            dataList.Add(data);
            SetPtyeData(dataList);
        }

        /// <summary>
        /// 对引用的参照返回数据进行设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The picked rows come from ReturnRowDataList on the selector form's action, cast to
            // TcBasePageAction.
            IHashObjectList dataList = (e.Form.Action as CarpaClient.Tc.TcBasePageAction).ReturnRowDataList;
            SetPtyeData(dataList);
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="list"></param>
        private void SetPtyeData(IHashObjectList list)
        {
            // Picked items are written starting at the currently selected row.
            int index = this.Form.IntegralSelPtypeGrid.SelectedRowIndex;
            AddRowData(index, list.Count, 0, list);
        }
        /// <summary>
        /// Places list[objIndex] at rowIndex, then recurses with objIndex+1 until count items are
        /// handled. Each item is checked against every current grid row except the target row
        /// itself, so choosing the same product again for its own row is allowed.
        /// </summary>
        private void AddRowData(int rowIndex, int count, int objIndex, IHashObjectList list)
        {
            var data = list[objIndex];
            foreach (IHashObject item in this.Form.IntegralSelPtypeGrid.SaveData())
            {
                if (data.GetValue<string>("pfullname", string.Empty) == item.GetValue<string>("pfullname", string.Empty)
                    && data.GetValue<string>("pusercode", string.Empty) == item.GetValue<string>("pusercode", string.Empty)
                        && item.GetValue<int>("__rowIndex", 0) != rowIndex)
                {
                    // The same name and code in another row rejects the item. The next item is
                    // tried only after the message box closes, and it keeps the same rowIndex, so
                    // a rejected item uses up no row.
                    string message = string.Format("商品【{0}】与商品【{0}】重复，选择失败，请重新选择！", data.GetValue<string>("pfullname", string.Empty));
                    CarpaClient.GraspMessageBox.Show(message, delegate() { this.Form.IntegralSelPtypeGrid.Focus(); objIndex++; if (objIndex < count) { this.AddRowData(rowIndex, count, objIndex, list); } });
                    return;
                }

                string strTmpData = data.GetValue<string>("ptypeid", string.Empty);
                string strTmpItem = item.GetValue<string>("ptypeid", string.Empty);
                // Two products conflict when one ptypeid is a strict prefix of the other. For
                // example, "00001" and "0000100002" overlap, while equal ids are caught by the
                // name and code check above. An empty ptypeid on either side is not compared.
                if (!string.IsNullOrEmpty(strTmpData) && !string.IsNullOrEmpty(strTmpItem)
                        && (((strTmpData.Length > strTmpItem.Length) && strTmpData.StartsWith(strTmpItem))
                        || ((strTmpData.Length < strTmpItem.Length) && strTmpItem.StartsWith(strTmpData))))
                {
                    // A prefix overlap is rejected only against other rows; the row being
                    // overwritten is ignored here as well.
                    if (item.GetValue<int>("__rowIndex", 0) != rowIndex)
                    {
                        string message = string.Format("商品{0}与商品{1}之间有包含关系，选择失败，请重新选择！", data.GetValue<string>("pfullname", string.Empty), item.GetValue<string>("pfullname", string.Empty));
                        CarpaClient.GraspMessageBox.Show(message, delegate() { this.Form.IntegralSelPtypeGrid.Focus(); objIndex++; if (objIndex < count) { this.AddRowData(rowIndex, count, objIndex, list); } });
                        return;
                    }
                }
            }

            // Each accepted product starts with 1 in both fields, the smallest value CheckData
            // accepts.
            data["ptypetotal"] = 1;
            data["ptypenumber"] = 1;
            // In a multi-pick, items fill consecutive rows and stop when the rows run out. For
            // example, with 5 rows, the selection on row 3 and three picks, rows 3 and 4 are
            // filled, then rowIndex 5 reaches RowCount and the third item is dropped.
            if (list.Count > 1)
            {
                if (rowIndex >= this.Form.IntegralSelPtypeGrid.RowCount)
                {
                    return;
                }
                if (rowIndex < this.Form.IntegralSelPtypeGrid.RowCount - 1)
                {
                    this.Form.IntegralSelPtypeGrid.ModifyRowData(rowIndex, data, true);
                }
                else if (rowIndex == this.Form.IntegralSelPtypeGrid.RowCount - 1)
                {
                    this.Form.IntegralSelPtypeGrid.ModifyRowData(rowIndex, data, true);
                }
                rowIndex++;


            }
            else
            {
                // A single pick only overwrites the selected row and does not advance rowIndex.
                this.Form.IntegralSelPtypeGrid.ModifyRowData(rowIndex, data, true);
            }

            // Focus on the ptypetotal cell is posted through the dispatcher so it happens after
            // the row update.
            this.Form.IntegralSelPtypeGrid.Dispatcher.BeginInvoke(() =>
            {

                this.Form.IntegralSelPtypeGrid.FocusSelectedRowColumn("ptypetotal");

            });



            // This continues with the next picked item while any remain; a rejected item continues
            // through the message box callback instead.
            if (++objIndex <= count - 1)
            {
                this.AddRowData(rowIndex, count, objIndex, list);
            }
        }
        #endregion
        public IntegralSelPtypeAction(IntegralSelPtypeForm form) : base(form) { }

        public IntegralSelPtypeAction() { }

        protected override IntegralSelPtypeForm CreateForm()
        {
            // Builds the form from the Other/IntegralSelPtype.gaml layout.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<IntegralSelPtypeForm>("Other/IntegralSelPtype.gaml");
        }
    }
}
