/*
 * Drives the retail sales plan list page. Add and edit open a SalePlanEditAction in a modal
 * window, and edit passes it the selected grid row. Delete asks for confirmation, sends the row to
 * the server and handles the returned status code. The grid pager is refreshed after an edit form
 * confirms, after a successful delete and after a failed one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Selector;
using CarpaServer.SalePlan.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Report;
using Carpa.Collections;
using System.ServiceModel.Channels;
using System.ServiceModel;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SalePlan
{
	public class SalePlanConfigAction : PageAction<SalePlanConfigForm,SalePlanConfigServiceProxy>
	{

		public override void Initialize()
		{
			base.Initialize();
		}

        /// <summary>
        /// Flag 1 opens an empty entry form. Flag 2 needs a selected row and the edit permission,
        /// then passes that row as PageParams. Any other Flag opens nothing, but the Ok handler
        /// below is still attached.
        /// </summary>
        private void AddOrEdit(int Flag)
        {
            IHashObject rowData = Form.Grid.SelectedRowData;
            PageAction pa = new SalePlanEditAction();
            Form nForm = pa.Form;
            switch (Flag)
            {
                case 1:
                    pa.ExecuteModal();// 点击增加按钮弹出零售计划单据录入界面
                    break;
                case 2:
                    // With no selected row, editing is skipped silently, and the permission check
                    // is not reached.
                    if (rowData == null) return;
                    // ServerContext must hold a bool under LSJHPZ_XG. False stops the edit with a
                    // message.
                    if ((bool)ServerContext["LSJHPZ_XG"] == false)
                    {
                        MessageBox.Show("对不起，您没有修改零售计划的权限！");
                        return;
                    }
                    // 获取某一条的明细数据
                    pa.PageParams = rowData;
                    pa.ExecuteModal();// 点击修改按钮弹出零售计划单据录入界面
                    break;
            }; 
            ///执行完毕后
            nForm.Ok += (sender1, e1) =>
                {
                    Form.Grid.Pager.Refresh();
                };
        }

		internal void doAdd(object sender, EventArgs e)
		{
            AddOrEdit(1);
		}
		
		internal void doEdit(object sender, EventArgs e)
		{
            AddOrEdit(2);
		}
		
		/// <summary>
		/// A selected row is required. Nothing reaches the server until the user confirms, and then
		/// the whole row is sent to salePlanConfigDelete.
		/// </summary>
		internal void doDelete(object sender, EventArgs e)
		{
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData==null)return;

            ///删除前弹出messageBox
            MessageBoxConfirm.ConfirmOk("删除数据不能恢复，确定要删除选中的零售计划吗？", delegate
            {
                ///点击确定按钮后
                Service.salePlanConfigDelete(rowData,
                    delegate(int DeleteResult)
                    {
                        ///如果删除数据的返回值为1，代表删除成功
                        if (DeleteResult == 1)
                        {
                            MessageBox.Show("零售计划已成功删除!");
                            Form.Grid.Pager.Refresh();
                        }
                        else if (DeleteResult == 0)
                        {
                            // Status 0 means a retail plan bill already uses this plan. Nothing
                            // was removed, so the grid is left as it is.
                            MessageBox.Show("零售计划单中已经使用该计划，不允许被删除！");
                        }
                        else
                        {
                            // Any other status, such as -1, is reported as a database failure, and
                            // the grid is still refreshed.
                            MessageBox.Show("数据库操作失败!");
                            Form.Grid.Pager.Refresh();
                        }
                    });// 单据删除
            });
		}
			
		public SalePlanConfigAction(SalePlanConfigForm form) : base(form){}

        public SalePlanConfigAction() { }

        protected override SalePlanConfigForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanConfigForm>("SalePlan/SalePlanConfig.gaml");
        }

	}

}
