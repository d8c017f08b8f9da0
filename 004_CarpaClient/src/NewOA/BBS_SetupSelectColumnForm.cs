/*
 * Binds two hidden fields, a grid with a multi-select column and a confirm button, then routes
 * their events to BBS_SetupSelectColumnAction. The grid carries five handlers: layer changes, row
 * numbering, data loading before binding, Enter on a row and cell rendering. Checkbox changes go
 * to doCheckBox and btnMx goes to doConfirm.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
    public class BBS_SetupSelectColumnForm : Form
    {
        internal HiddenField typeId;
        internal HiddenField nameList;
        internal XWGrid grid;
        internal Button btnMx;

        protected override void InitializeAction()
        {
            #region 控件初始化区域
            typeId = this.GetControl<HiddenField>(nameof(typeId));
            nameList = this.GetControl<HiddenField>(nameof(nameList));
            grid = this.GetControl<XWGrid>(nameof(grid));
            // Looked up by its literal name, since no field exists for this column.
            MultiSelectColumn multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnMx = this.GetControl<Button>(nameof(btnMx));
            #endregion

            // 事件绑定
            BBS_SetupSelectColumnAction action = (BBS_SetupSelectColumnAction)this.Action;
            this.grid.LayerChanging += action.doLayerChangeing;
            grid.GetRowNo += action.doGetRowNo;
            grid.BeforeDataBind += action.bindHistoryData;
            grid.RowEnterPress += action.doEnterPress;
            grid.CellRendering += action.DoCellRendering;
            multiSelectColumn1.Change += action.doCheckBox;
            btnMx.Click += action.doConfirm;
        }
    }
}
