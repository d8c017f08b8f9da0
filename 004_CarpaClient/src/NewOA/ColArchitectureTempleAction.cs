/*
 * Shows a grid of rows whose text colour comes from each row's data, and lets the user edit a row
 * in a modal BBS_ColModifyAction page. After that page's OK, its saved values replace the edited
 * row. The row's newname is rebuilt from the row's fiststr prefix and the saved name.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// PageAction: NewOA.ColArchitectureTempleAction
    /// </summary>
    public class ColArchitectureTempleAction : PageAction<ColArchitectureTempleForm>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        //表格单元渲染事件
        public void DoCellRender(object sender, DataGridCellRenderingEventArgs e)
        {
            // A null row is skipped; otherwise the row's fontcolor value becomes the cell text
            // colour.
            IHashObject queryParams = (IHashObject)e.RowData;
            if (queryParams == null) return;
            e.TextColor = queryParams.GetValue<string>("fontcolor");
        }
        //修改
        public void DodblClick(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_ColModifyAction));
            // The edit page receives this page's parameters plus the selected row's typeid.
            IHashObject viewParams = base.PageParams.Clone();
            viewParams["typeid"] = ((DataGrid)sender).SelectedRowData["typeid"];
            action.PageParams = viewParams;
            action.ExecuteModal();
            //回调函数
            int index = this.Form.grid.SelectedRowIndex;
            action.Form.Ok += (objectOk, eOk) =>
            {
                IHashObject queryParams = action.Form.SaveData();
                // newname is fiststr followed by the saved name. For example, fiststr "--" and
                // name "Sales" give "--Sales", and a row without fiststr uses the name alone.
                string fiststr = ((DataGrid)sender).SelectedRowData.ContainsKey("fiststr") ? ((DataGrid)sender).SelectedRowData["fiststr"].ToString() : "";
                queryParams["newname"] = fiststr + queryParams["name"].ToString();
                this.Form.grid.ModifyRowData(index, queryParams, true);
            };
        }
        #region Contructor
        public ColArchitectureTempleAction(ColArchitectureTempleForm form) : base(form)
        {
        }

        public ColArchitectureTempleAction()
        {
        }
        #endregion
        protected override ColArchitectureTempleForm CreateForm()
        {
            return GamlReader.LoadForm<ColArchitectureTempleForm>("NewOA/ColArchitectureTemple.gaml");
        }
    }
}
