/*
 * Lists bank accounts in a grid and drives editing, viewing and deletion from it. Initialize turns
 * the edit, delete, print and export controls on or off from the Limit permission flags. doEdit
 * and RowDoubleClick open Te_BankAccountEditAction in a modal with type 3 (edit) or 4 (view) and
 * reload the page when it reports Ok. doDelete runs a chain of callbacks: confirm, then the
 * service delete, then a message, then removal of the row from the grid. The two cell and row
 * event handlers colour destroyed accounts and show a hover hint from the isused flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
	public class Te_BankAccountQueryAction : Galbenia.Windows.Controls.PageAction<Te_BankAccountQueryForm, Te_BankAccountQueryServiceProxy>
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			this.Form.btnEdit.IsEnabled = Limit.LIMIT_TELLER_BANKACCOUNT_EDIT; //修改信息权限控制
			this.Form.btnDelete.IsEnabled = Limit.LIMIT_TELLER_BANKACCOUNT_DEL; //删除信息权限控制
			this.Form.Te_BankAccountQuery.AllowPrint = Limit.LIMIT_TELLER_BANKACCOUNT_PRINT; //打印权限控制
			this.Form.Te_BankAccountQuery.AllowExport = Limit.LIMIT_TELLER_BANKACCOUNT_EXPORT; //导出权限控制
            this.Form.grid.AllowExport = Limit.LIMIT_TELLER_BANKACCOUNT_EXPORT; //导出权限控制

		}
		/// <summary>
		/// 编辑内容
		/// </summary>
		internal void doEdit(object sender, EventArgs e)
		{
			var selected = this.Form.grid.SelectedRowData;
			if (selected == null)
				return;

            //银行账户信息列表的修改启用功能 打开银行账户新增修改页面里的启用
			var openPageParams = selected;
			// View mode is used when the user lacks edit permission or the account has isdestroy
			// set to 1; otherwise it opens for editing.
			if (Limit.LIMIT_TELLER_BANKACCOUNT_EDIT == false || selected.GetValue<int>("isdestroy") == 1)
			{
				openPageParams["type"] = 4;//查看 (Te_BankAccountListAction: 编辑 3, 查看 4)
			}
			else
			{
				openPageParams["type"] = 3;//编辑
			}
			var edit = ObjFty.New<Te_BankAccountEditAction>();
			edit.PageParams = openPageParams;
			edit.ExecuteModal();
			// On Ok the current grid page is reloaded so the changed row is shown.
			edit.Form.Ok += (sender1, e1) => {
				this.Form.grid.Pager.RefreshPage();
			};
		}
		/// <summary>
		/// 删除
		/// </summary>
		internal void doDelete(object sender, EventArgs e)
		{
			var selected = this.Form.grid.SelectedRowData;
			if (selected == null)
			{
				return;
			}
			// The index is taken now, before the confirm dialog, and the callbacks below reuse it
			// to remove the row.
			var selectedIndex = this.Form.grid.SelectedRowIndex;
			var requestParams = new HashObject();
			// Only the row's id is sent to the service.
			requestParams["id"] = selected["id"];
			MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此基本信息\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", () => 
			{
				this.Service.DoDeleted(requestParams, result => {
					MessageBox.Show("信息删除成功！",()=>{
                        // The row is deleted from the grid only after the service call and the
                        // success message have both finished.
                        this.Form.grid.DeleteRow(selectedIndex, () =>
                        {
                            //数据删除完成后刷新数据页面
                            if (this.Form.grid.RecordCount == 0)
                            {
                                this.Form.grid.PrevLayer();
                                this.Form.grid.Pager.RefreshPage();
                            }
                        });
					});
				});
			});
		}
		/// <summary>
		/// 添加声明
		/// </summary>
		internal void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
		{
			// The hint comes from the selected row, not from the row taken from the event
			// arguments.
			var selected = this.Form.grid.SelectedRowData;
			if (selected == null)
				return;
			// isused equal to 1 gives the view-only hint; any other value gives the double-click
			// hint.
			if (selected.GetValue<int>("isused") == 1)
				e.Hint = "该信息已经使用,只能查看！";
			else
				e.Hint = "鼠标双击可以编辑该信息";
		}
		/// <summary>
		/// 添加输出样式
		/// </summary>
		internal void doRending(object sender, Galbenia.Windows.Controls.DataGridCellRenderingEventArgs e)
		{
			// Each cell checks its own row's data, so every cell of a destroyed account takes the
			// stop colour.
			var selected = e.RowData as IHashObject;
			if (selected == null)
				return;
			if (selected.GetValue<int>("isdestroy") == 1) // 删除的数据变色
				e.TextColor = BaseUtilsClient.stopColor();
		}
        /// 数据双击事件
		internal void RowDoubleClick(object sender, EventArgs e)
		{
			// Same steps as doEdit: choose type 3 or 4 from the permission and isdestroy, open the
			// modal editor and reload the page on Ok.
			var selected = this.Form.grid.SelectedRowData;
			if( selected == null )
				return;

			var openPageParams = selected;
			if( Limit.LIMIT_TELLER_BANKACCOUNT_EDIT == false || selected.GetValue<int>( "isdestroy" ) == 1 )
			{
				openPageParams["type"] = 4;//查看 (Te_BankAccountListAction: 编辑 3, 查看 4)
			}
			else
			{
				openPageParams["type"] = 3;//编辑
			}
			var edit = ObjFty.New<Te_BankAccountEditAction>();
			edit.PageParams = openPageParams;
			edit.ExecuteModal();
			edit.Form.Ok += ( sender1, e1 ) => {
				this.Form.grid.Pager.RefreshPage();
			};
		}

        /// <summary>
		/// 构造函数
		/// </summary>
        public Te_BankAccountQueryAction(Te_BankAccountQueryForm form)
            : base(form)
        { }

        public Te_BankAccountQueryAction() : base() { }

		/// <summary>
		/// 创建窗体类
		/// </summary>
		protected override Te_BankAccountQueryForm CreateForm()
		{
			// Builds the form from the GAML layout at this path.
			return GamlReader.LoadForm<Te_BankAccountQueryForm>("Base/Te_BankAccountQuery.gaml");
		}
	} 
}
