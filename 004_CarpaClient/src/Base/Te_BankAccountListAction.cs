/*
 * Drives the bank account list page: it gates its buttons and the grid's print and export by
 * teller permissions, and routes add, copy, edit and view through one modal edit dialog. Deleting
 * and closing an account go through a confirmation or a server balance check before the grid page
 * is reloaded. Closed accounts (isdestroy = 1) are drawn in a stop colour, always open read-only,
 * and keep the close button disabled. That button is re-evaluated whenever the page loads or the
 * selection changes.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

using Carpa.Net;
using System.Windows.Browser;

using Galbenia.Windows.Controls.Primitives;

using CarpaClient.Plug;

namespace CarpaClient.Base
{
	public class Te_BankAccountListAction:PageAction<Te_BankAccountListForm,Te_BankAccountListServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
            //检测条件
            Form.btnAddNew.IsEnabled = Limit.LIMIT_TELLER_BANKACCOUNT_ADD;
            // Copying creates a new account, so it needs the add permission rather than the edit
            // one.
            Form.btnCopy.IsEnabled = Limit.LIMIT_TELLER_BANKACCOUNT_ADD;
            Form.btnEdit.IsEnabled = Limit.LIMIT_TELLER_BANKACCOUNT_EDIT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_TELLER_BANKACCOUNT_DEL;
            // This is the starting state of the close button; btnCancelVisible later changes it
            // only when this permission is held.
            Form.btnCancel.IsEnabled = Limit.LIMIT_TELLER_BANKACCOUNT_CANCELLATION;
            
            Form.Te_BankAccountList.AllowPrint = Limit.LIMIT_TELLER_BANKACCOUNT_PRINT;
            Form.Te_BankAccountList.AllowExport = Limit.LIMIT_TELLER_BANKACCOUNT_EXPORT;                    
            Form.grid.AllowExport = Limit.LIMIT_TELLER_BANKACCOUNT_EXPORT;    
		}
        /// <summary>
        /// The type values are: 1 add, 2 copy, 3 edit, 4 view. The callers pass the currently
        /// selected row, which may be null for add and copy.
        /// </summary>
        public void DoAddOrEdit(IHashObject data, int type)
        {
            IHashObject par = new HashObject();
            par["type"] = type;//新增：1；复制增加：2；编辑：3；查看：4；
            // && binds tighter than ||, so the id is -1 for type 1, or for type 2 with no selected
            // row. Otherwise it is the row's own id, e.g. type 3 on a row with id 12 passes 12.
            par["id"] = (type == 1 || type == 2 && data == null) ? -1 : data["id"];

            if (type == 1 || type == 2)
            {
                par["isdestroy"] = 1;//新增或复制增加的销户默认是1
                // With a row selected, the new code is derived from that row's usercode by
                // BaseUtilsClient.AutoNumber. With no row selected it is left empty.
                par["usercode"] = (data == null ? "" : BaseUtilsClient.AutoNumber(data["usercode"].ToString()));//产生编号 
                par["createdate"] = DateTime.Now.ToShortDateString();
            }

            PageAction action = ObjFty.New<Te_BankAccountEditAction>();
            action.PageParams = par;
            action.ExecuteModal();
            
            // An edit only reloads the current grid page when the dialog raises Ok. Every other
            // type hands the grid and dialog to ActionFormEvent.doClosedRefreshPage instead.
            if (type == 3) {//修改成功语句
                action.Form.Ok += (sender1, e1) => {
                    Form.grid.Pager.RefreshPage();
                };
            }
            else//修改成功后，将自身窗体关闭
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }

      
        internal void doAdd(object sender, EventArgs e)
		{
		    IHashObject data = Form.grid.SelectedRowData;
            DoAddOrEdit(data, 1);
		}

		internal void doReplicate(object sender, EventArgs e)
		{
            IHashObject data = Form.grid.SelectedRowData;
            DoAddOrEdit(data, 2);
         
		}

		internal void doEdit(object sender, EventArgs e)
		{ 
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            // A view-only open (4) is used when the user lacks edit permission or the account is
            // already closed. This is the same rule RowDoubleClick applies.
            if (!Limit.LIMIT_TELLER_BANKACCOUNT_EDIT || data.GetValue<int>("isdestroy") == 1) DoAddOrEdit(data, 4);
            else DoAddOrEdit(data, 3);
		}


		internal void doDelete(object sender, EventArgs e)
		{
            #region 删除处理
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // The row index is captured now because the grid removes the row only later, after the
            // confirmation and the server delete have both completed.
            int index = Form.grid.SelectedRowIndex;
                var par = new HashObject();
                par["id"] = data["id"];

                MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此基本信息\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", () =>
            {
                Service.DoDeleted(par, result =>
                {
                    MessageBox.Show("信息删除成功！", () =>
                    {
                        Form.grid.DeleteRow(index, () =>
                        {
                             // When the deleted row was the last one on this level, the grid steps
                             // back a layer and reloads the page so it does not sit empty.
                             if (Form.grid.RecordCount == 0)
                             {
                                 Form.grid.PrevLayer();
                                 Form.grid.Pager.RefreshPage();
                             }
                        });
                    });
                });
            });	
            #endregion
		}

		internal void doSearch(object sender, EventArgs e)
		{
		    var action = ObjectFactory.Create<PageAction>(typeof(Te_BankAccount_SearchAction));
            action.ExecuteModal();
            // On Ok, the search form's data becomes the parameters of a separate query page opened
            // as an MDI window. This list itself is not filtered.
            action.Form.Ok += (sender1, e1) => {
                var hash = action.Form.SaveData(false, true);
                action = ObjectFactory.Create<PageAction>(typeof(Te_BankAccountQueryAction));
                action.PageParams = hash;
                action.ExecuteMDI();
            };
		}

		internal void doShowCancel(object sender, EventArgs e)
		{
            IHashObject data = new HashObject();
            // The button caption doubles as the toggle state. If it currently offers to show
            // closed accounts, the grid reloads with isdestroy = 1 and the caption flips, and the
            // reverse applies otherwise.
            if (Form.btnShowCancel.Text == "显示销户资料")
            {
                Form.btnShowCancel.Text = "不显示销户资料";
                data["isdestroy"] = 1;
            }
            else
            {
                Form.btnShowCancel.Text = "显示销户资料";
                data["isdestroy"] = 0;
            }
            Form.grid.Pager.Refresh(data);
		}

		internal void doCancel(object sender, EventArgs e)
		{
            var data = Form.grid.SelectedRowData;
            if (data == null) return;

            var par = new HashObject();
            par["id"] = data["id"];
            par["createdate"] = data["createdate"];

            // DoSelectBalance returns a code. Codes 1, 2 and 3 each have their own CheckError
            // message: a remaining balance, a transfer without a voucher, and a voucher without a
            // journal entry. These checks come before the close dialog is prepared.
            Service.DoSelectBalance(par, result =>
            { 
                UIUtils.CheckError(result==1,"此账户在出纳系统/总账系统还存有余额，请将此账户余额转至其它账户后，再进行销户操作！");

                UIUtils.CheckError(result==2,"此账户还存在资金调拨单未生成凭证，请先处理后再进行销户操作！");

                UIUtils.CheckError(result==3,"此账户还存在凭证未生成日记账，请先处理后再进行销户操作！");

                // The close date is taken from the client's current date and passed to the closing
                // dialog together with the account id and its creation date.
                par["destroydate"] = DateTime.Now.ToShortDateString();//销户系统日期
                PageAction action = ObjFty.New<Te_BankAccount_ClosedAction>();
                action.PageParams = par;
                action.ExecuteModal();
                
                action.Form.Ok += (sender1, e1) => {
                    Form.grid.Pager.RefreshPage();
                };
            });
		}

		internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
		    IHashObject data=Form.grid.SelectedRowData;
		    if(data==null)return;
		    
		    // The hint reflects the selected row's isused flag, not the hovered row's.
		    if(data.GetValue<int>("isused")==1)	
		    e.Hint="该信息已经使用,只能查看！";
		    else
            e.Hint = "鼠标双击可以编辑该信息";
		}

		internal void doRending(object sender, DataGridCellRenderingEventArgs e)
		{
            var data = e.RowData as IHashObject;
            if (data == null) return;
            // Rows are coloured individually during cell rendering, so closed accounts are
            // highlighted whichever filter is active.
            if(data.GetValue<int>("isdestroy")==1)
            e.TextColor = BaseUtilsClient.stopColor();
		}

		internal void RowDoubleClick(object sender, EventArgs e)
		{  
		    IHashObject data=Form.grid.SelectedRowData;
            if (data == null) return;

            int type = !Limit.LIMIT_TELLER_BANKACCOUNT_EDIT || data.GetValue<int>("isdestroy")==1 ? 4 : 3; 
            DoAddOrEdit(data, type);
		}


		internal void doSelectionChanged(object sender, EventArgs e)
		{			
            btnCancelVisible();			
		}

		internal void doLoaded(object sender, EventArgs e)
		{
            btnCancelVisible();
		}

        /// <summary>
        /// 关于销户按钮是否显示的相同语句块
        /// </summary>
        private void btnCancelVisible()
        {
            // With no selected row, the button keeps whatever state it had before.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // Without the close permission, the button stays disabled as Initialize set it. With
            // the permission, it is enabled only for accounts that are not yet closed.
            if (Limit.LIMIT_TELLER_BANKACCOUNT_CANCELLATION)
            {
                if (data.GetValue<int>("isdestroy") == 1)
                    Form.btnCancel.IsEnabled = false;
                else
                    Form.btnCancel.IsEnabled = true;
            }
        }


		public Te_BankAccountListAction(Te_BankAccountListForm form)
			:base(form)
		{
		}

		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public Te_BankAccountListAction()
		{
			
		}
		protected override Te_BankAccountListForm CreateForm()
		{
			// The form's layout and controls are loaded from the GAML file at this relative path.
			return GamlReader.LoadForm<Te_BankAccountListForm>("Base/Te_BankAccountList.gaml");
		}
	}
}
