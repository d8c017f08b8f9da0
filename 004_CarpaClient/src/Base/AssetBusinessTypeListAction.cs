/*
 * Manages the fixed asset business type grid, in which each row can be linked to an audit template
 * (atid) and marked deleted, and the whole grid is saved at once. Initialize maps the export,
 * print, save and template-view rights from Limit onto the form. Editing rules are checked row by
 * row: rows whose ifassetsini is 0 cannot change atid, and three named rows cannot change deleted,
 * which doRowRendering greys out to match. Template changes are flagged on the row before doSave
 * sends the full grid data to the service.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using Carpa.Net;
using System.Windows.Controls;
using CarpaClient.Utils;

using Galbenia.Windows.Gaml;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Base
{
    ///<summary>
    ///固定资产交易类型 操作类
    ///</summary>

    public class AssetBusinessTypeListAction : PageAction<AssetBusinessTypeListForm, AssetBusinessTypeListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.AssetBusinessType.AllowExport = Limit.LIMIT_FIXED_BUSINESSTYPE_EXPORT;
            Form.AssetBusinessType.AllowPrint = Limit.LIMIT_FIXED_BUSINESSTYPE_PRINT;
            //基本信息权限 删除来按钮
            Form.btnSave.IsEnabled = Limit.LIMIT_FIXED_BUSINESSTYPE_MODIFY;
            // Viewing a template depends on the audit template right, not on a fixed asset right.
            Form.btnView.IsEnabled = Limit.LIMIT_AUDITTEMPLATE_BASE;
            Form.grid.AllowExport = Limit.LIMIT_FIXED_BUSINESSTYPE_EXPORT;
           
        }
        // 查看对应 审核模板
        public void doView(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null || data.Count <= 0)
            return;

            // An empty atid string is passed to CheckError with its message; afterwards atid is
            // read as an int for the editor page.
            UIUtils.CheckError(data.GetValue<string>("atid") == "", "对应模板为空不能进行查看，请确认！");

            var action = ObjectFactory.Create<PageAction>(typeof(Account.BillAuditingTemplateEditAction));
			action.PageParams["atid"] = data.GetValue<int>("atid");
            action.PageParams["stypeid"] = data.GetValue<string>("stypeid");
            action.PageParams["billtype"] = data.GetValue<int>("billtype");
            // The template editor opens read-only as an MDI page, keyed by atid, stypeid and
            // billtype.
            action.PageParams["isreadonly"] = true;
            action.ExecuteMDI();
        }
        // 保存事件
        public void doSave(object sender, EventArgs e)
        {
            // Sends every row in the grid's data source, not only the changed ones; the type field
            // of the result decides what follows.
            var data = Form.grid.DataSource;
            if (data == null || data.Count <= 0)
                return;
            Service.doSave(data, result => 
            {
                string type = result["type"].ToString();
                // "ok" shows a message and refreshes the pager from its callback, "error" shows
                // the server's message, and any other type shows nothing.
                switch (type)
                {
                    case "ok":
                        string str = "保存成功！";
                        MessageBox.Show(str, () =>
                        {
                            Form.grid.Pager.Refresh();
                        });
                        break;

                    case "error":
                        MessageBox.Show(result["message"].ToString());
                        return;
                }
            });
        }
        //改变对应模板
        public void doTempletChange(object sender, ColumnChangeEventArgs e)
        {
            HashObject data = e.RowData as HashObject;
            if (data == null || data.Count <= 0) return;
            // Marks the row with ischange 1 and writes it back, so the flag travels with the grid
            // data that doSave sends.
            data["ischange"] = 1;
            Form.grid.ModifyRowData(e.RowIndex, data);
        }

        //单元格编辑前事件
        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data == null || data.Count <= 0) return;
            // Two separate checks: atid cannot be edited while ifassetsini is 0, and deleted
            // cannot be edited on the three named rows.
            if(data.GetValue<int>("ifassetsini")==0 && e.Column.DataField == "atid")
                e.Cancel = true;
            string fullname = data.GetValue<string>("fullname");
            if (e.Column.DataField == "deleted" && 
                (fullname == "部门转移" || fullname == "计提减值准备" || fullname == "折旧"))
            {
                e.Cancel = true;
            }
        }
        // 状态改变 事件
        public void doStypeChange(object sender, EventArgs e)
        {
            var data = new HashObject();
            // notre 1 is passed to the condition dialog; when the dialog raises Ok, the form
            // reloads its current Url with the condition data from SaveData.
            data["notre"] = 1;
            var action = ObjectFactory.Create<AssetBusinessTypeConditionAction>(typeof(AssetBusinessTypeConditionAction));
            action.PageParams = data;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                var condx = action.Form.SaveData(false, true);
                Form.Refresh(Form.Url, condx);
            };
        }
        //将部门转移、计提减值准备、折旧 1：当审状态不显示删除
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data == null || data.Count <= 0) return;
            var index = e.RowIndex;
            string fullname = data.GetValue<string>("fullname");
            // Greys the deleted cell on the same three rows whose deleted cell doCellBeginEdit
            // locks.
            if (fullname == "部门转移" || fullname == "计提减值准备" || fullname == "折旧")
                Form.grid.SetRowColumnBackColor(e.RowIndex, Form.grid.Columns["deleted"], "gray");
        }
        //如果固定资产未初始化那么不允许选择对应模板
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data == null || data.Count <= 0) return;
            // The hint matches the atid lock in doCellBeginEdit, which uses the same ifassetsini
            // check.
            if (data.GetValue<int>("ifassetsini") == 0)
                e.Hint = "固定资产未初始化，不能选择模板！";
        }

        public AssetBusinessTypeListAction(AssetBusinessTypeListForm form)
            : base(form)
        {
        }

        public AssetBusinessTypeListAction()
        {
        }

        protected override AssetBusinessTypeListForm CreateForm()
        {
            // The form layout is loaded from Base/AssetBusinessTypeList.gaml.
            return GamlReader.LoadForm<AssetBusinessTypeListForm>("Base/AssetBusinessTypeList.gaml");
        }
	}
}
