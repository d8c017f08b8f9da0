/*
 * Runs the list page for POS cashier settings. It reloads the grid through its pager using the
 * form's current query values. Add and edit open PosAtypeAddAction modally and reload the grid
 * through events on that form. Delete asks for confirmation, calls the service with the selected
 * row's recid, and reloads only when the service reports success.
 */
using System;
using CarpaClient.SysUtils;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Pos
{
    public class PosAtypeAction : PageAction<PosAtypeForm, CarpaServer.Pos.Proxy.PosAtypeServiceProxy>
    {
        public PosAtypeAction(PosAtypeForm form) : base(form) { }


        public PosAtypeAction() { }

        protected override PosAtypeForm CreateForm()
        {
            return GamlReader.LoadForm<PosAtypeForm>("Pos/PosAtype.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

        }
        #region handlers

        /// <summary>
        /// '菜单查询直接展现数据
        /// </summary>
        internal void ShowData()
        {
            // Clears the grid rows, reads the query conditions from the form with SaveData, and
            // passes them to the grid's pager to refresh the page. The refresh runs only when the
            // grid control is found.
            XWGrid grid = Form.GetControl<XWGrid>("grid");
            (grid as DataGrid).Clear();
            IHashObject whereobj = Form.SaveData();      
            XWGrid gridControl = (XWGrid)Form.GetControl<DataGrid>("grid");
            if (gridControl != null)
            {
                gridControl.Pager.Refresh(whereobj);
            }
        }

        /// <summary>
        /// '点击查询展现数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowData(object sender, EventArgs e)
        {
            ShowData();
        }
        //新增POS收银设置
        internal void doAdd(object sender, EventArgs e)
        {
            PageAction act = new PosAtypeAddAction();
            act.ExecuteModal();
            Form form = act.Form;
            // The reload is attached to the add form's Closed event, so the grid is re-queried
            // with the current conditions whenever that form closes.
            form.Closed += (sender2, e2) =>
            {
                ShowData();
            };
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doEdit(object sender, EventArgs e)
        {
            PageAction act = new PosAtypeAddAction();
            // Edit needs a selected row with a non-empty recid. The recid is handed to the same
            // add action through PageParams["recid"], which is the only difference from doAdd.
            IHashObject data = (Form.GetControl<XWGrid>("grid") as DataGrid).SelectedRowData;
            if (data != null)
            {
                string recID = data.GetValue<string>("recid", "");
                if (!string.IsNullOrEmpty(recID) && recID != "")
                {
                    act.PageParams["recid"] = recID;
                    act.ExecuteModal();
                    Form form = act.Form;
                    // Unlike doAdd, the reload is attached to the form's Ok event rather than
                    // Closed.
                    form.Ok += (sender2, e2) =>
                    {
                        ShowData();
                    };
                }
                else
                {
                    MessageBox.Show("请选择要修改的POS");
                }
            }
            else
            {
                MessageBox.Show("没有可以修改的POS");
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDelete(object sender, EventArgs e)
        {
            PageAction act = new PosAtypeAddAction();
            IHashObject data = (Form.GetControl<XWGrid>("grid") as DataGrid).SelectedRowData;
            if (data != null)
            {
                // Here recid is read as an int with default 0, so a missing, zero or negative id
                // is treated as no selection and shows the prompt to pick a POS.
                int recID = data.GetValue<int>("recid", 0);
                if (recID > 0)
                {
                    // The service call is made only inside the confirmation callback, so nothing
                    // is deleted unless the user confirms.
                    MessageBoxConfirm.ConfirmOk("您确定要删除该条POS收银设置吗?", delegate
                    {

                        Service.Delete(recID, r =>
                        {
                            // The integer result is compared with the hash codes of EnumReturn
                            // members. Only Succeed reloads the grid. Error1, Error2 and Error3
                            // each show their own message, and any other value shows a generic
                            // delete-failed message.
                            if (r == EnumReturn.Succeed.GetHashCode())
                            {
                                ShowData();
                            }
                            else if (r == EnumReturn.Error1.GetHashCode())
                            {
                                MessageBox.Show("商场专柜无效");
                            }
                            else if (r == EnumReturn.Error2.GetHashCode())
                            {
                                MessageBox.Show("您选择的机构已使用");
                            }
                            else if (r == EnumReturn.Error3.GetHashCode())
                            {
                                MessageBox.Show("您所选择的机构已存在");
                            }
                            else
                            {
                                MessageBox.Show("删除失败");
                            }

                        });
                    });

                }
                else
                {
                    MessageBox.Show("请选择要删除的POS");
                }
            }
            else
            {
                MessageBox.Show("没有可以删除的POS");
            }
        }

        #endregion


    }
}
