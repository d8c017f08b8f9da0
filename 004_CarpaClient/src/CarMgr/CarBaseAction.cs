/*
 * Lists vehicle base records in a paged report and opens CarEditAction modally to add, copy or
 * edit them. Initialize shows the add, copy, edit and delete buttons according to the vehicle-info
 * limits. It also stores the edit limit in the form's enableEdit value, which is later passed to
 * the edit page and to the row tooltip. Each modal refreshes the current pager page when it
 * closes. Deletion asks the service first and removes the row locally only on success.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaServer.CarMgr.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.CarMgr
{
	public class CarBaseAction : ReportBasePager<CarBaseForm, CarBaseServiceProxy>
	{
		public CarBaseAction(CarBaseForm form) : base(form)
		{
		}

		public CarBaseAction()
		{

		}

		public override void Initialize()
		{
			base.Initialize();
            Form.btnAddNew.IsVisible  = Limit.LIMIT_AUTO_CARINFO_NEW;
            Form.btnCopyNew.IsVisible = Limit.LIMIT_AUTO_CARINFO_NEW;
            Form.btnEdit.IsVisible    = Limit.LIMIT_AUTO_CARINFO_EDIT;
            Form.btnDelete.IsVisible  = Limit.LIMIT_AUTO_CARINFO_DEL;
            Form.enableEdit.Value     = Limit.LIMIT_AUTO_CARINFO_EDIT;
		}
		
		protected override CarBaseForm CreateForm()
		{
			return GamlReader.LoadForm<CarBaseForm>("CarMgr/CarBase.gaml");
		}
		
		/// <summary>
		/// A double-click edits the selected row and is ignored when no row is selected.
		/// </summary>
		public void doRowDbClick(object sender, EventArgs e)
		{
			IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;

			doEdit(sender, e);
		}

        public override bool ExportLimit()
        {
            return Limit.LIMIT_AUTO_CARINFO_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_AUTO_CARINFO_PRINT;
        }
		
		public void doAdd(object sender, EventArgs e)
		{
			// The selected row, if any, is read before the modal opens. Once the form loads, its
			// plate number goes through BaseUtilsClient.AutoNumber to prefill edPlatenumber; with
			// no selection the field is left untouched.
			IHashObject row = Form.grid.SelectedRowData;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(CarEditAction));
			action.PageParams["isAdd"] = "1";
            action.PageParams["enableEdit"] = true;
			action.ExecuteModal();
                action.Form.Loaded += (sender2, e2) =>
                {
                    if (row != null)
                    {
                        (action.Form.GetControl<TextEdit>("edPlatenumber")).Text = 
                            BaseUtilsClient.AutoNumber(row.GetValue<string>("platenumber"));
                    }
                };
                action.Form.Closed += (sender1, e1) =>
                {
                    // PageIndex is read at close time so the refresh stays on the page the user
                    // was viewing.
                    int indexs = Form.grid.Pager.PageIndex;
                    Form.grid.Pager.RefreshPage(indexs);
                };
		}

        public void doReplicate(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;

            // Without a selection, copying falls back to a plain add.
            if (row == null)
            {
                this.doAdd(sender, e);
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarEditAction));
                // Passes copy=1 and the source typeid to the edit page, and prefills the plate
                // number the same way as doAdd.
                action.PageParams["typeid"] = row.GetValue<string>("typeid");
                action.PageParams["copy"] = "1";
                action.PageParams["enableEdit"] = true;
                action.ExecuteModal();
                    action.Form.Loaded += (sender2, e2) =>
                    {
                        (action.Form.GetControl<TextEdit>("edPlatenumber")).Text =
                            BaseUtilsClient.AutoNumber(row.GetValue<string>("platenumber"));
                    };
                    action.Form.Closed += (sender1, e1) =>
                    {
                        int indexs = Form.grid.Pager.PageIndex;
                        Form.grid.Pager.RefreshPage(indexs);
                    };
            }
        }

		public void doEdit(object sender, EventArgs e)
		{
			IHashObject row = Form.grid.SelectedRowData;
			if(row == null)
				return;
			
			PageAction action = ObjectFactory.Create<PageAction>(typeof(CarEditAction));			
			action.PageParams["isEdit"] = "1";
			action.PageParams["typeid"] = row.GetValue<string>("typeid");
            // Add and copy always pass true, but edit passes the stored edit limit, so users
            // without that limit send false.
            action.PageParams["enableEdit"] = Form.enableEdit.Value;
            
			action.ExecuteModal();
			action.Form.Closed += (sender1, e1) =>
			{
				int indexs = Form.grid.Pager.PageIndex;
				Form.grid.Pager.RefreshPage(indexs);
			};
		}
		
		public void doDelete(object sender, EventArgs e)
		{
            IHashObject data = Form.grid.SelectedRowData;
            // The row index is captured before the confirmation so the callback deletes that same
            // grid row.
            int index = Form.grid.SelectedRowIndex;
            if (data == null)
                return;

            string mesg = string.Empty;
            mesg = "1.基本信息一旦删除则系统对此信息进行物理删除，再也无法恢复" + "\n\n" +
                   "2.请慎重确认是否删除此基本信息" + "\n\n" +
                   "3.[ 确定 ]即删除此信息" + "  [ 取消 ] 即放弃删除此信息";
            MessageBoxConfirm.ConfirmOk(mesg, 
                () => {
                    Service.Delete(data, success =>
                    {
                        if (success)
                            MessageBox.Show("该记录已删除", () =>
                            {
                                Form.grid.DeleteRow(index, () =>
                                {
                                    // When the deleted row was the last one shown, the grid calls
                                    // PrevLayer and reloads the page.
                                    if (Form.grid.RecordCount == 0)
                                    {
                                        Form.grid.PrevLayer();
                                        Form.grid.Pager.RefreshPage();
                                    }
                                });
                            });
                        else
                        {
                            // A false result from Service.Delete shows the vehicle-in-use message,
                            // and the row stays in the grid.
                            MessageBox.Show("车辆使用中，不能删除");
                            return;
                        }
                    });
                }
            );

		}

        	public void doRowMouseEnter(object sender
			,DataGridRowMouseEnterEventArgs e)
			{
                // The edit limit stored in enableEdit is passed to the tooltip helper as its
                // isCopy argument.
                bool isCopy = (bool)Form.enableEdit.Value;
				new SetTipBaseTraveler(isCopy).SetTipBase(sender
				, e);
			}

		
	}
}
