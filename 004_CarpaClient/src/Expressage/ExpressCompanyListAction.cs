/*
 * Lists express company records in a paged grid and manages them. Initialize enables the add,
 * modify and delete buttons from permission flags, and the export and print overrides return their
 * own flags. Add and edit open ExpressCompanyEditAction modally and pass the mode in the "ntype"
 * page parameter ("add" or "mod"); edit also passes the record "id". When that form raises Ok, the
 * grid reloads from the form's current filter data. Delete asks the service whether the company is
 * in use, confirms with the user, deletes, and reloads on success.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Expressage;
using CarpaServer.Expressage.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Windows.Controls.Primitives;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Expressage
{
    /// <summary>
    /// 快递公司档案
    /// </summary>
    public class ExpressCompanyListAction : ReportBasePager<ExpressCompanyListForm, ExpressCompanyListServiceProxy>
    {
        public ExpressCompanyListAction(ExpressCompanyListForm form)
            : base(form)
        {
        }

        public ExpressCompanyListAction()
        {
        }

        protected override ExpressCompanyListForm CreateForm()
        {
            return GamlReader.LoadForm<ExpressCompanyListForm>("Expressage/ExpressCompanyList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Each button's enabled state comes straight from the matching permission flag in
            // Limit.
            Form.btnAdd.IsEnabled = Limit.LIMIT_EXPRESS_MANAGE_ADD;
            Form.btnModify.IsEnabled = Limit.LIMIT_EXPRESS_MANAGE_MOD;
            Form.btnDel.IsEnabled = Limit.LIMIT_EXPRESS_MANAGE_DEL;
        }
        /// <summary>
        /// 是否导出
        /// </summary>
        /// <returns>
        /// true:导出，false:不导出
        /// </returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EXPRESS_MANAGE_EXPORT;
        }
        /// <summary>
        /// 是否打印
        /// </summary>
        /// <returns>
        /// true:打印，false:不打印
        /// </returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EXPRESS_MANAGE_PRINT;
        }
        //查询快递公司档案
        internal void QueryData(object sender, EventArgs e)
        {
            // Reloads the grid using the filter values currently entered on the form.
            Form.grid.Pager.Refresh(Form.SaveData().Clone());
        }
        //新增快递公司档案
        internal void AddExpress(object sender, EventArgs e)
        {
            PageAction action = ObjFty.New<ExpressCompanyEditAction>();
            action.PageParams["ntype"] = "add";
            action.ExecuteModal();
            // The grid is reloaded only when the edit form signals Ok; closing it another way
            // leaves the list as it was.
            action.Form.Ok += (sender1, e1) =>
            {
                Form.grid.Pager.Refresh(Form.SaveData().Clone());
            };
        }
        //修改快递公司档案
        internal void EditExpress(object sender, EventArgs e)
        {
            IHashObject newsd = Form.grid.SelectedRowData;
            // Without a selected row the command does nothing.
            if (newsd == null) return;
            PageAction action = ObjFty.New<ExpressCompanyEditAction>();
            action.PageParams["id"] = newsd["id"];
            action.PageParams["ntype"] = "mod";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                Form.grid.Pager.Refresh(Form.SaveData().Clone());
            };
        }
        //删除快递公司档案
        internal void DeleteExpress(object sender, EventArgs e)
        {
            IHashObject selectData = Form.grid.SelectedRowData;
            if (selectData == null) return;

            // The id must be an int for this cast. A usage count above zero stops the delete with
            // a message before any confirmation is shown.
            if (Service.ExpressUseCount((int)selectData["id"]) > 0)
            {
                MessageBox.Show("【系统提示】\n\n快递公司信息已经被使用,无法删除，请确认！");
                return;
            }
            MessageBoxConfirm.ConfirmOk("【系统提示】\n\n您确定要删除删除选中的快递公司信息？", delegate()
            {
                int flag = Service.DeleteExpress((int)selectData["id"]);
                // Only a positive result counts as success; zero or less shows the failure message
                // and the grid is not reloaded.
                if (flag > 0)
                {
                    MessageBox.Show("【系统提示】\n\n删除成功！", delegate()
                    {
                        //删除成功后刷新列表
                        Form.grid.Pager.Refresh(Form.SaveData().Clone());
                    });
                }
                else
                {
                    MessageBox.Show("【系统提示】\n\n删除失败！", delegate()
                    {
                    });
                }
            });
        }
        #region grid行双击,调整到修改函数
        internal void GridRowDoubleClick(object sender, EventArgs e)
        {
            // Double-click reuses the modify button's click, so both routes share one handler.
            Form.btnModify.DoClick();
        }
        #endregion
    }
}
