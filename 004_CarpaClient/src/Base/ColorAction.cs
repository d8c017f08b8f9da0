/*
 * Handles the commands of the color list page. Add, edit, delete and the row tooltip go through a
 * BaseUtilsClient, which Initialize creates with this action as its argument. Path lookup, the
 * post-import refresh, order saving and branch checks call the color service proxy directly.
 * Moving a row up or down only swaps row data in the grid; the order reaches the server when
 * doSaveOrder sends the whole grid data source. The BaseIntf members pass their arguments on to
 * the matching service calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Base.Proxy;
using System.Collections;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;

namespace CarpaClient.Base
{
    public class ColorAction : PageAction<ColorForm, ColorServiceProxy>, CarpaClient.Base.BaseIntf
    {

        #region ColorForm的方法列表
        /// <summary>
        /// Assigned only in Initialize, so doAdd, doEdit, doDelete and any other use of it need
        /// Initialize to have run first.
        /// </summary>
        private BaseUtilsClient baseClient;
        public override void Initialize()
        {
            base.Initialize();
            // Created after base initialization, with this action passed in as the helper's host.
            baseClient = new BaseUtilsClient(this);
        }

        internal void doAdd(object sender, EventArgs e)
        {
            // Uses the same "C" code that doSaveOrder sends as its custom path.
            baseClient.doAdd(Form, "C", 0, "");
        }

        internal void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            string pcTypeId = row["pctypeid"].ToString();
            // The edit button's enabled state is passed on as the limit flag, so the helper sees
            // the same permission state the form shows.
            bool limit = Form.btnEdit.IsEnabled;
            baseClient.doEdit(Form, "C", pcTypeId, limit, 0);
        }

        internal void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid, "color");
        }

        internal void doFzGetPath(object sender, EventArgs e)
        {
            // With no selection, the label is reset to the bare prefix. When the selected row's
            // name is empty, the label keeps whatever text it had before.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                Form.path.Text = "分类路径：";
            else
            {
                string name = row.GetValue<string>("name", "");
                if (name != "")
                    Form.path.Text = "分类路径：" + name;
            }
        }


        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Reads the same limit flag as doEdit and hands it to a new tooltip traveler on each
            // row mouse-enter.
            bool limit = Form.btnEdit.IsEnabled;
            new SetTipBaseTraveler(limit).SetTipBase(sender, e);
        }
        #region BaseIntf 成员
        /// <summary>
        /// 获取分类路径
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="typeid"></param>
        /// <param name="onSuccess"></param>
        public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.FzGetPath(mode, typeid, onSuccess);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <param name="onSuccess"></param>
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Delete(obj, pagerId, onSuccess);
        }
        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }

        /// <summary>
        /// 判断分类权限及类型权限
        /// </summary>
        /// <param name="parid"></param>
        /// <param name="type"></param>
        /// <param name="result"></param>
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {

        }

        #endregion


        internal void doInport(object sender, EventArgs e)
        {

            // After the import call, asks the server to update base info and refreshes the grid's
            // current page in the callback so the imported rows show.
            CommonUtils.RunImport(Form.acReport, "", "商品颜色模板.xml");
             Service.UpdateBaseInfo(delegate()
                {
                    Form.grid.Pager.Refresh();
                });
        }

        internal void doSaveOrder(object sender, EventArgs e)
        {
            IList list = Form.grid.DataSource;
            // An empty grid sends nothing to the server.
            if (list.Count == 0) return;
            String customPath = "C";
            // Set before SaveOrder so it applies to this request.
            Service.AutoDisableOwningForm = true;
            Service.SaveOrder(list, customPath, delegate(int re)
            {
                // The conditions re == 0 and re != 0 are complementary, so they pick between the
                // success and failure texts; 0 means saved.
                UIUtils.CheckAlert(re == 0, "保存顺序成功");
                UIUtils.CheckAlert(re != 0, "顺序没有保存成功");
            });
        }
        //上移
        internal void doUp(object sender, EventArgs e)
        {
            int currRow = Form.grid.SelectedRowIndex;
            int upRow = currRow - 1;
            // Selecting row 0 gives upRow = -1 and returns, as does any negative selection index.
            // Example: selecting row 3 swaps rows 3 and 2 and moves the selection to 2.
            if (upRow < 0 || upRow >= Form.grid.RecordCount)
                return;

            IHashObject currObj = Form.grid.GetRowData(currRow);
            IHashObject upObj = Form.grid.GetRowData(upRow);

            // Both rows are read before either is written, so the two writes swap them without
            // losing data.
            Form.grid.ModifyRowData(currRow, upObj, true);
            Form.grid.ModifyRowData(upRow, currObj, true);

            Form.grid.SelectedRowIndex = upRow;
        }
        //下移
        internal void doDown(object sender, EventArgs e)
        {
            int currRow = Form.grid.SelectedRowIndex;
            int downRow = currRow + 1;
            // On the last row, currRow = RecordCount - 1 gives downRow = RecordCount, so it
            // returns. Example: with 5 rows and row 4 selected, nothing moves.
            if (currRow < 0 || downRow >= Form.grid.RecordCount)
                return;
            IHashObject currObj = Form.grid.GetRowData(currRow);
            IHashObject downObj = Form.grid.GetRowData(downRow);
            Form.grid.ModifyRowData(currRow, downObj, true);
            Form.grid.ModifyRowData(downRow, currObj, true);

            Form.grid.SelectedRowIndex = downRow;
        }
        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.BranchType(BaseType, typeid, onSuccess);
        }
        #endregion

        public ColorAction(ColorForm form)
            : base(form)
        {
        }

        public ColorAction()
        {
        }

        protected override ColorForm CreateForm()
        {
            // The page layout comes from Base/Color.gaml.
            return GamlReader.LoadForm<ColorForm>("Base/Color.gaml");
        }
    }
}
