/*
 * Lists POS retail cashier settings per branch in a grid. Add and modify open
 * PosRetailCashEditAction modally, and delete runs after a confirmation. After an edit's Ok or a
 * successful delete, initdata reloads the grid page and recomputes whether Add is enabled.
 * Initialize does not call initdata, so the grid and the Add button keep their loaded state until
 * the first edit or delete.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;
namespace CarpaClient.QP.Pose
{
    public class PosRetailCashSetAction : PageAction<PosRetailCashSetForm, PosRetailCashSetServiceProxy>
    {

        public override void Initialize()
        {

            base.Initialize();
        }
        private void initdata()
        {

            this.Form.grid.Pager.RefreshPage();
            // With SysData.IfSType on, Add stays enabled. Otherwise Add is enabled only while
            // CheckPosSaleSet("00001") returns false.
            this.Form.btnAdd.IsEnabled = SysData.IfSType || !this.Service.CheckPosSaleSet("00001");
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {

        }

        public void doInput(object sender, EventArgs e)
        {

        }

        public void doAdd(object sender, EventArgs e)
        {       
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosRetailCashEditAction));
            // Add passes an empty branchid. doModify instead passes the selected row's branchid,
            // defaulting to empty when the row lacks that field.
            action.PageParams["branchid"] = "";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e2) =>
            {
                this.initdata();
            };
        }

        public void doModify(object sender, EventArgs e)
        {
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            // The selection is checked with CheckError before rowdata is read for its branchid.
            Galbenia.Windows.Common.UIUtils.CheckError(rowdata == null, "请选择一条记录进行修改！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosRetailCashEditAction));
            action.PageParams["branchid"] = rowdata.GetValue<string>("branchid", "");
            action.ExecuteModal();
            action.Form.Ok += (sender1, e2) =>
            {
                this.initdata();
            }; 
        }

        public void doDelete(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            Galbenia.Windows.Common.UIUtils.CheckError(data == null, "请选择一条记录进行操作！");
            // The delete request is sent only if the user confirms, and it is keyed by the row's
            // branchid. The grid reloads inside the success message's callback, while a failure
            // only shows a message.
            Galbenia.Windows.Common.MessageBox.Confirm("确认删除零售收银信息？", (check) =>
            {
                if (check)
                {
                    this.Service.DelInfo(data.GetValue<string>("branchid"), (result) =>
                    {

                        if (result)
                        {
                            Galbenia.Windows.Common.MessageBox.Show("删除成功！", () =>
                            {

                                this.initdata();
                            });
                           
                        }
                        else
                        {
                            Galbenia.Windows.Common.MessageBox.Show("删除失败！");
                        }
                    });
                }
            });
        }
       
        /// <summary>
        /// Double-clicking a row behaves exactly like the Modify button.
        /// </summary>
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            this.doModify(sender, e);
        }

        public PosRetailCashSetAction(PosRetailCashSetForm form)
          : base(form)
        {

        }

        public PosRetailCashSetAction()
        {

        }

        protected override PosRetailCashSetForm CreateForm()
        {

            return GamlReader.LoadForm<PosRetailCashSetForm>("QP/Pose/PosRetailCashSet.gaml");
        }
    }
}
