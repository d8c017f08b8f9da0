/*
 * Connects an employee-picking grid to BBS_SelectEmployeeAction: the grid's BeforeDataBind and
 * Enter-press events, a multi-select column's Change and two buttons each route to one handler.
 */
namespace CarpaClient.NewOA
{
    using System;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;

    public class BBS_SelectEmployeeForm : Form
    {
        internal HiddenField typeId;
        internal HiddenField nameList;
        internal XWGrid grid;
        internal Button btnSelectAll;
        internal Button btnMx;

        protected override void InitializeAction()
        {
            typeId = base.GetControl<HiddenField>("typeId");
            nameList = base.GetControl<HiddenField>("nameList");
            grid = base.GetControl<XWGrid>("grid");
            MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnSelectAll = base.GetControl<Button>("btnSelectAll");
            btnMx = base.GetControl<Button>("btnMx");
            BBS_SelectEmployeeAction _this = (BBS_SelectEmployeeAction)base.Action;
            // bindHistoryData is attached to BeforeDataBind, so it runs ahead of each grid data
            // bind rather than once at form load.
            grid.BeforeDataBind += _this.bindHistoryData;
            grid.RowEnterPress += _this.doEnterPress;
            // Checkbox changes in the multi-select column go to doCheckBox, which is separate from
            // btnSelectAll's doSelectAll.
            __卍grid卍multiSelectColumn1.Change += _this.doCheckBox;
            btnSelectAll.Click += _this.doSelectAll;
            btnMx.Click += _this.doConfirm;
        }
    }
}
