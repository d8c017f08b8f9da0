/*
 * Lists asset storage locations and opens an edit dialog for add and edit, refreshing the grid
 * when the dialog finishes. Rights from Limit enable the add, edit and delete buttons and export
 * and print, and the modify right also gates double-click editing and the row hint. Deletion runs
 * as a chain of callbacks: an in-use check, a confirmation, the server delete, then removal of the
 * row on the client.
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
	///资产存放地点基本信息 操作类
	///</summary>
	public class AssetStorageLocationListAction : PageAction<AssetStorageLocationListForm, AssetStorageLocationListServiceProxy>
	{
		  
        public override void Initialize()
        {
            base.Initialize();
            Form.AssetStorageLocation.AllowExport = Limit.LIMIT_FIXED_LACATION_EXPORT;
            Form.AssetStorageLocation.AllowPrint = Limit.LIMIT_FIXED_LACATION_PRINT;
            //基本信息权限 新增 修改 删除来按钮
            Form.btnAddNew.IsEnabled = Limit.LIMIT_FIXED_LACATION_ADD;
            Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_LACATION_MODIFY;
            Form.btnDelete.IsEnabled = Limit.LIMIT_FIXED_LACATION_DEL;
            Form.grid.AllowExport = Limit.LIMIT_FIXED_LACATION_EXPORT;
        }
        
        // 鼠标移到行，提示事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            var rowData = e.RowData as HashObject;
            if (rowData == null || rowData.Count <= 0) return;
            // The double-click hint appears only for users with the modify right.
            if (Limit.LIMIT_FIXED_LACATION_MODIFY)
                e.Hint = "鼠标双击可以编辑该信息";
        }
        
        // 双击事件
        public void doDoubleClick(object sender, EventArgs e)
        {
            // Double-click is ignored without the modify right; doEdit itself does not check the
            // right.
            if (!Limit.LIMIT_FIXED_LACATION_MODIFY)
                return;
            doEdit(sender, e);
        }
        
        //添加行事件
        public void doAdd(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AssetStorageLocationEditAction));
            // type 1 is passed here for add, while doEdit passes 2 inside the row data.
            action.PageParams["type"] = 1;
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action); 
        }
        
        //编辑行事件
        public void doEdit(object sender, EventArgs e)
		{
            var data = Form.grid.SelectedRowData;
            if (data == null || data.Count <= 0) return;
            // type is written into the selected row's own data object, which then becomes the
            // dialog's page parameters.
            data["type"] = 2;
            var action = ObjectFactory.Create<PageAction>(typeof(AssetStorageLocationEditAction));
            action.PageParams = data;
            action.ExecuteModal();
            // Only Ok refreshes the current page; doAdd uses ActionFormEvent.doClosedRefreshPage
            // instead.
            action.Form.Ok += (o1, e1) => {Form.grid.Pager.RefreshPage();};
		}
        
        //删除行事件
        public void doDelete(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null || data.Count <= 0)
                return;
            // The index is taken now because the row is removed only in later callbacks, after the
            // server calls.
            var index = Form.grid.SelectedRowIndex;//用于客户端删行定位
            //调用是否被占用函数
            Service.AssetStorageLocationIsBusy(data, result => {
                // A result of 1 from the in-use check is passed to CheckError with the in-use
                // message before the confirmation is shown.
                UIUtils.CheckError(result == 1, "该基本信息正在使用，不能删除！");
            
            MessageBoxConfirm.ConfirmOk("请慎重确认是否要删除该条信息？\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息",()=>{
                Service.DoDeleted(data, ret => {
                    // A return of -1 from DoDeleted is the failure case handed to CheckError.
                    UIUtils.CheckError(ret == -1, "信息删除失败！");
                    MessageBox.Show("信息删除成功！", () => {
						//客户端实现删行，刷新下面列表
						Form.grid.DeleteRow(index,()=>{
							// When the last row is removed, the grid steps up one layer and
							// reloads that page.
							if(Form.grid.RecordCount==0){
								 Form.grid.PrevLayer();//向上一层
                         	     Form.grid.Pager.RefreshPage();
							}
									
								
							});
							
                    });
                });
            });   
            });
        }

        public AssetStorageLocationListAction(AssetStorageLocationListForm form)
            : base(form)
        {
        }

        public AssetStorageLocationListAction()
        {
        }

        protected override AssetStorageLocationListForm CreateForm()
        {
            // The form layout is loaded from Base/AssetStorageLocationList.gaml.
            return GamlReader.LoadForm<AssetStorageLocationListForm>("Base/AssetStorageLocationList.gaml");
        }
    }
}
