/*
 * Runs the fixed-asset line page, a grid with view and edit only. Row hints and stop colouring
 * come from each row's deleted and isuse values. Both a double-click and the View button call
 * DoUpdate(1); Edit calls DoUpdate(2). Both open Ac_FixedAssetsEditAction modally on the selected
 * row and refresh the grid when it closes.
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
    public class Ac_FixedAssetsLineAction : PageAction<Ac_FixedAssetsLineForm, Ac_FixedAssetsLineServiceProxy>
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
            // A stopped row is hinted before a used one. Both keys must be present in the row.
            var tmp = e.RowData as HashObject;
            if (tmp["deleted"].ToString() == "1")
            {
                e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
            }
            else if (tmp["isuse"].ToString() == "1")
            {
                e.Hint = "此行信息已经使用";
            }
            else
                e.Hint = "鼠标双击可以编辑该信息";
        }

        ///<summary>
        ///行双击
        /// </summary>
        internal void RowDoubleClick(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            if (data == null) return;

            // A double-click here opens the read-only view, not the editor.
            this.doView(sender, e);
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

            // The error text says 查看 (view) for type 1 and 修改 (edit) for anything else.
            UIUtils.CheckError(data == null || data.Count <= 0, string.Format("请选择要{0}的数据！", type == 1 ? "查看" : "修改"));
            PageAction action = new Ac_FixedAssetsEditAction();

            // The selected row becomes the page parameters, and view = "view" is added to that
            // same object, which marks read-only mode.
            action.PageParams = data;

            if (type == 1)
                action.PageParams["view"] = "view";

            action.ExecuteModal();

            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        ///<summary>
        ///单元格渲染
        /// </summary>
        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // This handler uses the row-rendering event, so the whole row takes the stop colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            
        }

        #endregion

        #region   --<<构造函数>>--
        public Ac_FixedAssetsLineAction(Ac_FixedAssetsLineForm form)
            : base(form)
        {
        }

        public Ac_FixedAssetsLineAction()
        {
        }
        protected override Ac_FixedAssetsLineForm CreateForm()
        {
            // The form layout comes from Base/Ac_FixedAssetsLine.gaml.
            return GamlReader.LoadForm<Ac_FixedAssetsLineForm>("Base/Ac_FixedAssetsLine.gaml");
        }
        #endregion
    }
}
