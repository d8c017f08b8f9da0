/*
 * Runs the read-only fixed-asset query page. Every row shows the same view hint, and stopped rows
 * are coloured. View and Edit both call DoUpdate, which opens Ac_FixedAssetsEditAction modally on
 * the selected row, in view mode for type 1. The grid refreshes when the dialog closes.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Common;

namespace CarpaClient.Base
{
    public class Ac_FixedAssetsQueryAction : PageAction<Ac_FixedAssetsQueryForm, Ac_FixedAssetsQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region   --<<事件处理器>>--

        ///<summary>
        ///行鼠标悬浮
        /// </summary>
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The same hint is shown for every row, whatever its state.
            e.Hint = "鼠标双击可以查看该信息";
        }

        ///<summary>
        ///行双击
        /// </summary>
        internal void RowDoubleClick(object sender, EventArgs e)
        {
            // A double-click goes straight to view mode; there is no selection check before
            // DoUpdate.
            this.doView(sender, e);
        }

        ///<summary>
        ///单元格渲染
        /// </summary>
        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {

            // The row-rendering event is used, so a stopped row is coloured as a whole.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }

        }

        internal void doView(object sender, EventArgs e)
        {
            DoUpdate(1);

        }


        ///<summary>
        ///修改数据 
        /// </summary>
        internal void doEdit(object sender, EventArgs e)
        {
            DoUpdate(2);

        }

        private void DoUpdate(int type)
        {
            IHashObject data = this.Form.grid.SelectedRowData;

            // CheckError stops on an empty selection. The message verb is 查看 for type 1 and 修改
            // otherwise.
            UIUtils.CheckError(data == null || data.Count <= 0, string.Format("请选择要{0}的数据！", type == 1 ? "查看" : "修改"));


            PageAction action = new Ac_FixedAssetsEditAction();
            // The selected row is passed as the page parameters. Type 1 adds view = "view" to that
            // same object.
            action.PageParams = data;

            if (type == 1)
                action.PageParams["view"] = "view";

            action.ExecuteModal();
            // The grid reloads once the modal editor closes, for both view and edit.
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        #endregion

        #region   --<<构造函数>>--
        public Ac_FixedAssetsQueryAction(Ac_FixedAssetsQueryForm form)
            : base(form)
        {
        }

        public Ac_FixedAssetsQueryAction()
        {
        }
        protected override Ac_FixedAssetsQueryForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_FixedAssetsQueryForm>("Base/Ac_FixedAssetsQuery.gaml");
        }
        #endregion
    }
}
