/*
 * Manages express entries in a grid. Querying refreshes the pager with a clone of the form's
 * filter data. Adding and editing open ExpressEditAction as a modal dialog and re-query when it
 * returns Ok. Deleting first asks the service how many users the entry has and refuses if there
 * are any; otherwise it asks for confirmation, deletes, and reports the result. A double-click on
 * a row runs the edit button.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class ExpressManageAction : PageAction<ExpressManageForm, ExpressManageServiceProxy>
    {
        #region 公开成员
        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        #region 事件
        internal void QueryData(object sender, EventArgs e)
        {
            // The pager receives a clone of the form's current filter data.
            Form.grid.Pager.Refresh(Form.SaveData().Clone());
        }

        internal void AddExpress(object sender, EventArgs e)
        {
            var action = ObjFty.New<ExpressEditAction>();
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) => Form.grid.Pager.Refresh(Form.SaveData().Clone());
        }

        internal void EditExpress(object sender, EventArgs e)
        {
            var selectData = (Form.grid).SelectedRowData;
            // Editing needs a selected row; without one the user is told to pick a row.
            if (selectData == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请选择需要编辑的数据行!");
                return;
            }
            var action = ObjFty.New<ExpressEditAction>();
            // Passing the row id lets the edit dialog open that record; AddExpress passes no id.
            action.PageParams["id"] = selectData["id"];
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) => Form.grid.Pager.Refresh(Form.SaveData().Clone());
        }

        internal void DeleteExpress(object sender, EventArgs e)
        {
            var selectData = (Form.grid).SelectedRowData;
            // With no row selected, delete does nothing and shows no message.
            if (selectData == null) return;
            // An entry with a usage count above 0 is blocked before the user is asked to confirm.
            if(Service.ExpressUseCount((int)selectData["id"])>0)
            {
                Galbenia.Windows.Common.MessageBox.Show("有机构正在使用该信息,无法删除!");
                return;
            }
            MessageBoxConfirm.ConfirmOk("确认删除选中项?", () =>
            {
                // Runs only after the user confirms the deletion.
                var result = Service.DeleteExpress((int)selectData["id"]);
                //更新结果 >0:执行成功 <=0 执行失败
                if (result > 0)
                {
                    Galbenia.Windows.Common.MessageBox.Show("删除成功!");
                    Form.grid.Pager.Refresh(Form.SaveData().Clone());
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("删除失败!");
                }
            });
        }

        internal void GridRowDoubleClick(object sender, EventArgs e)
        {
            // Double-click reuses the EditExpress button, so it applies the same selected-row
            // check.
            Form.EditExpress.DoClick();
        }
        #endregion

        #region 构造函数
        public ExpressManageAction(ExpressManageForm form) : base(form) { }
        public ExpressManageAction() { }
        #endregion
        protected override ExpressManageForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ExpressManageForm>("Base/ExpressManage.gaml");
        }
        #endregion
    }
}
