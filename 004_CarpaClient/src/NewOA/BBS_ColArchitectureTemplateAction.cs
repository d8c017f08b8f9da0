/*
 * Grid of forum boards. A double-click opens BBS_ColModifyAction modally for the selected board's
 * typeid, and when that dialog closes the parent form is refreshed to show any changes. While
 * rendering, each row's text takes the colour held in its fontcolor field.
 */
namespace CarpaClient.NewOA
{
    using Carpa.Collections;
    using Galbenia.Common;
    using CarpaClient.Plug;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using Galbenia.Windows.Gaml;

    /// <summary>
    /// 样式：板块结构模板
    /// 附加功能：暂无
    /// </summary>
    public class BBS_ColArchitectureTemplateAction : PageAction<BBS_ColArchitectureTemplateForm>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 【双击】板块后进入
        /// </summary>
        public void DoClick(object sender, EventArgs e)
        {
            /*-------【板块修改】-------*/
            //实例化Act界面
            var action = ObjectFactory.Create<PageAction>(typeof(BBS_ColModifyAction));
            // The board is identified only by the typeid taken from the currently selected grid
            // row.
            IHashObject row = base.Form.grid.SelectedRowData;
            action.PageParams["typeid"] = row["typeid"];//给新界面传参数
            // The Closed handler is attached before ExecuteModal, and it refreshes ParentForm
            // rather than this grid, so the enclosing page reloads after any close, whether or not
            // anything was saved.
            action.Form.Closed +=(sender1, e1) => { base.Form.ParentForm.Refresh(); };//回调事件

            action.ExecuteModal();
        }
        /// <summary>
        /// 给板块的当前可见帖、总计帖加颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCellRendering(Object sender, DataGridCellRenderingEventArgs e)
        {
            var data = (IHashObject)e.RowData;
            // The colour string comes straight from the row's fontcolor field and is applied to
            // every cell rendered in that row.
            e.TextColor = data.GetValue<string>("fontcolor");
        }
        public BBS_ColArchitectureTemplateAction(BBS_ColArchitectureTemplateForm form) : base(form)
        {
        }

        public BBS_ColArchitectureTemplateAction()
        {
        }

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override BBS_ColArchitectureTemplateForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColArchitectureTemplateForm>("NewOA/BBS_ColArchitectureTemplate.gaml");
        }
    }
}
