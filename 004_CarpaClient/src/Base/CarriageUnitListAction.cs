/*
 * Runs a list page of carriage units. Initialize sets the buttons from permission flags and
 * applies a single report name. The add and modify handlers open the edit page as a modal, passing
 * values through PageParams, and then hand the grid to a refresh helper. Delete asks the user to
 * confirm, calls the service and acts on the integer result it gets back. A double click on a row
 * goes through the modify button.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Base;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    public class CarriageUnitListAction : ReportBasePager<CarriageUnitListForm, CarriageUnitListServiceProxy>
    {
        public override void Initialize()
        {
            /*{{CarriageUnitListAction.Initialize*/
            base.Initialize();
            // Each toolbar button is enabled only when its own permission flag is set. The edit
            // flag is also stored in isMod as 1 or 0, so row handlers can read it later from the
            // form.
            Form.btnAdd.IsEnabled = Limit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_ADDNEW;
            Form.btnModify.IsEnabled = Limit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_EDIT;
            Form.btnDel.IsEnabled = Limit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_DELETE;
            Form.isMod.Value = (Limit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_EDIT) ? 1 : 0;

            // One string serves as the window title, the printed report name and the on-page
            // label, so changing it here changes all three.
            string repName = "常用承运单位";
            Form.Title = repName;
            Form.printGrid.ReportName = repName;
            Form.repName.Text = repName;
            /*}}CarriageUnitListAction.Initialize*/
        }


        /**
         * 鼠标移入某一行时触发的事件 
         */
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Turns the stored flag back into a bool (1 becomes true, 0 becomes false) for the tip
            // helper.
            bool isModify = Convert.ToBoolean(Form.isMod.Value);
            new SetTipBaseTraveler(isModify).SetTipBase(sender, e);
        }
        /// <summary>
        /// Export and print rights come from their own flags, separate from the edit right.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_PRINT;
        }
        //添加表单
        public void doAdd(object sender, EventArgs e)
        {
            // In add mode the selected row supplies only usercode. The id is empty, and fullname
            // is an empty string on both branches. With no selection, usercode is empty too.
            var row = Form.grid.SelectedRowData;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarriageUnitListEditAction));

            action.PageParams["id"] = "";
            action.PageParams["usercode"] = row == null ? "" : row["usercode"];
            action.PageParams["fullname"] = row == null ? "" : "";
            // The optype value tells the edit page its mode: "a" here and "m" in doMod.
            action.PageParams["optype"] = "a";
            action.ExecuteModal();
            // Add uses the closed-refresh helper, while modify uses the OK-refresh helper.
            new ActionFormEvent().doClosedRefreshPage(base.Form.grid,action);
           
        }

        //编辑表单
        public void doMod(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            // Modify needs a selected row; with no selection the handler does nothing.
            if (row == null)
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarriageUnitListEditAction));

            action.PageParams["id"] = row["id"];
            action.PageParams["usercode"] = row["usercode"];
            action.PageParams["fullname"] = row["fullname"];
            action.PageParams["optype"] = "m";
            action.ExecuteModal();
            new ActionFormEvent().doOkRefreshPage(base.Form.grid,action); 

        }

        public void doDel(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            // The row is captured before the dialog opens, so the id sent is that of the row
            // selected when Delete was clicked.
            MessageBoxConfirm.ConfirmOk(
                "1.基本信息一旦删除则系统对此信息进行物理删除，再也无法恢复" +
                "\n\n2.请慎重确认是否删除此基本信息" +
                "\n\n3.[ 确定 ]即删除此信息 [ 取消 ] 即放弃删除此信息",
                delegate()
                {
                    IHashObject param = new HashObject();
                    param["id"] = row["id"].ToString();
                    Service.ShowWaiting(Form, "请稍候...");
                    Service.DelData(param, delegate(int r)
                    {
                        // A result of -1 means the record is in use and -2 means the delete
                        // failed; both show a message through the grid-refresh helper. On 0 the
                        // row is removed from the grid after the message closes, without a reload.
                        // Any other code shows nothing.
                        switch (r)
                        {
                            case -1:
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("基本信息已经使用，不能删除！", Form.grid);
                                break;
                            case -2:
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("基本信息删除失败！", Form.grid);
                                break;
                            case 0:
                                string msg = "基本信息删除成功！";
                                MessageBox.Show(msg, delegate() { Form.grid.DeleteSelectedRow(); });
                                break;

                        }
                    });
                });
        }

        public void doRowDoubleClick(object sender, EventArgs e)
        {
            // Without edit permission a double click only shows a message. With it, the click is
            // passed to the modify button, which then runs whatever handler that button has.
            if (!Limit.LIMIT_COMMON_EXPANDCOM_CARRIAGE_EDIT)
            {
                MessageBox.Show("你没有修改权限!");
            }
            else
            {
                var row = Form.grid.SelectedRowData;
                if (row == null)
                    return;
                Form.btnModify.DoClick();
            }

        }

        /*{{CarriageUnitListAction*/
        public CarriageUnitListAction(CarriageUnitListForm form) :
			base(form)
		{

		}
        public CarriageUnitListAction()
        {

		}
        /*}}CarriageUnitListAction*/

        /// <summary>
        /// 创建Form实例
        /// </summary>
        /// <returns></returns>

        protected override CarriageUnitListForm CreateForm()
        {
            // The form layout is read from this gaml path, so the path must match the resource.
            return GamlReader.LoadForm<CarriageUnitListForm>("Base/CarriageUnitList.gaml");
        }



    }
}
