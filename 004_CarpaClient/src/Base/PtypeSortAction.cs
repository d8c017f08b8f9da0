/*
 * Lets the user reorder product rows by swapping a selected row with its neighbour and then saving
 * the whole grid's order through UpdateSortID. Initialize sizes the tree and grid from the host
 * height and creates the BaseUtilsClient helper, which the refresh button later uses to reload the
 * grid from the tree selection. Row rendering colours deleted and stop-buy rows. Moves happen only
 * in the grid; nothing reaches the server until doSortSave runs. After a successful save, the page
 * is reloaded.
 */
namespace CarpaClient.Base
{
    #region 商品排序
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using CarpaServer.Base.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using MessageBox = Galbenia.Windows.Common.MessageBox;

    public class PtypeSortAction : ReportBasePager<PtypeSortForm, PtypeSortServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize from this action and its form; doRefreshGrid depends on it, so
        /// Initialize must run before any refresh.
        /// </summary>
        private BaseUtilsClient baseClient;
        private static bool showStopped = false;
        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this, Form);
            ///页面高度设置
            Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 280;
            // Both the tree and the grid get the host height minus 280, e.g. a host 900 high gives
            // panels 620 high.
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 280;
        }

        #region 数据表格自定义
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows with no data are left with default styling.
            if (e.RowData == null) return;
            //删除
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                // Because the stop-buy test is an else-if, a row flagged both deleted and stop-buy
                // gets this deleted colour. Rows with neither flag keep the default text colour.
                e.TextColor = BaseUtilsClient.stopColor();
            }
            //停购
            else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 获取位置
        /// </summary>
        /// <param name="typeid">分类id</param>
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        { }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <param name="onSuccess"></param>
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        { }
        /// <summary>
        ///批量删除
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void BaseBatchDelete(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        { }
        /// <summary>
        /// 批量删除
        /// </summary>
        public void BaseAllDelete(IHashObject DelParams, string pagerId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { }
        /// <summary>
        /// 停用
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <param name="showStopped"></param>
        /// <param name="onSuccess"></param>
        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        { }
        /// <summary>
        /// 启用
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <param name="onSuccess"></param>
        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        { }
        /// <summary>
        /// 判断子项节点
        /// </summary>
        /// <param name="parid">查询串</param>
        /// <param name="result"></param>
        public void CheckView(string parid, WebServiceSucceedEventHandler<IHashObject> result)
        { }
        /// <summary>
        /// 检测当前按钮是否可用（权限）
        /// </summary>
        /// <param name="parid"></param>
        /// <param name="type"></param>
        /// <param name="result"></param>
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        { }

        #endregion

        #region 按钮
        /// <summary>
        /// 层级改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {

        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRefreshGrid(object sender, EventArgs e)
        {
            // Reloads the grid for the tree's current node using this page's parameters, then runs
            // the layer-change handler as if the layer had changed.
            baseClient.doRefreshGridByTree(Form, PageParams);
            doLayerChanged(null, null);
        }

        /// <summary>
        /// 往上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doUp(object sender, EventArgs e)
        {

            var row = Form.grid.SelectedRowData; if (row == null) return;

            // An index of -1 means no selection, and 0 is the top row, which has nothing above it
            // to swap with.
            var index = Form.grid.SelectedRowIndex; if (index == -1 || index == 0) return;

            IHashObject rowCurData = new HashObject();
            IHashObject rowPreData = new HashObject();

            var rowCur = Form.grid.SelectedRowData;
            var rowPre = Form.grid.GetRowData(index - 1);
            // Both rows are copied into fresh objects before either grid row is overwritten, so
            // the swap works from snapshots taken before any write.
            rowCur.CopyTo(rowCurData);
            rowPre.CopyTo(rowPreData);
            // The current row's data goes into the slot above and the previous row's data into the
            // current slot, completing the swap.
            Form.grid.ModifyRowData(index - 1, rowCurData, true);
            Form.grid.ModifyRowData(index, rowPreData, true);

            // The selection follows the moved row: moving up from index 3 leaves the row at 2 and
            // selects 2.
            Form.grid.SelectedRowIndex--;
        }
        /// <summary>
        /// 往下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDown(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData; if (row == null) return;

            var index = Form.grid.SelectedRowIndex;
            // The last row cannot move down: with RowCount 5 and index 4, 4 < 4 is false and the
            // method returns.
            if (!(index < Form.grid.RowCount - 1)) return;

            IHashObject rowCurData = new HashObject();
            IHashObject rowNextData = new HashObject();

            var rowCur = Form.grid.SelectedRowData;
            var rowNext = Form.grid.GetRowData(index + 1);
            rowCur.CopyTo(rowCurData);
            rowNext.CopyTo(rowNextData);
            // The two rows trade places in the same way as in doUp, but with the row below.
            Form.grid.ModifyRowData(index + 1, rowCurData, true);
            Form.grid.ModifyRowData(index, rowNextData, true);

            // Selection follows the row down, e.g. from index 2 to 3.
            Form.grid.SelectedRowIndex++;
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public void doSortSave(object sender, EventArgs e)
        {
            // The grid's data, in its current on-screen order, is what UpdateSortID receives.
            var saveData = Form.grid.SaveData();

            // An empty grid sends nothing to the server and shows no message.
            if (saveData.Count == 0) return;
            Service.UpdateSortID(saveData, delegate ()
            {
                MessageBox.Show("商品排序成功", new MessageBoxShowClosedHandler(() =>
                {
                    // The page reloads only after the user closes the success message, so the
                    // order shown comes from the server.
                    Form.grid.Pager.RefreshPage();
                }));
            });
        }

        public PtypeSortAction(PtypeSortForm form) : base(form) { }
        public PtypeSortAction() { }

        protected override PtypeSortForm CreateForm()
        {
            // The form layout is read from its GAML file when the base class requests the form.
            return GamlReader.LoadForm<PtypeSortForm>("Base/PtypeSort.gaml");
        }
        #endregion
    }
    #endregion
}
