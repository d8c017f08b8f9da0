/*
 * Deletes attendance records for the months selected in the grid. doClear checks the selection and
 * asks for confirmation, then doCleae passes the selected items to the service's DelBill. When
 * DelBill calls back, a success message appears, and closing it refreshes the grid's pager.
 * BackupData shows a waiting notice and calls backupData, and only a non-empty result leads on to
 * the same deletion.
 */
using System;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Collections;
using System.Windows;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using CarpaClient.Attendance;
using CarpaServer.Attendance.Proxy;

namespace CarpaClient.Attendance
{
    public class AttendanceDataClearAction : PageAction<AttendanceDataClearForm, AttendanceDataClearServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
             ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public void doCleae()
        {
            IList selectRecord = ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).SelectedItems;
            this.Service.DelBill(selectRecord, () =>
            {
                
                // The pager refresh runs only after the user closes the success message, which
                // itself comes from the DelBill callback.
                Galbenia.Windows.Common.MessageBox.Show("删除成功！",() => {((Galbenia.Windows.Controls.DataGrid)this.Form.grid).Pager.Refresh();});
            });


        }

        public void doClear(object sender, EventArgs e)
        {
            IList selectRecord = ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).SelectedItems;
            // The condition is true when no rows are selected, and the message asks the user to
            // choose the months to delete.
            UIUtils.CheckError(selectRecord.Count <= 0, "请选择要删除的月份！");

          

            // Deletion starts only from the OK callback, and the text warns that the records are
            // physically removed and cannot be restored.
            MessageBoxConfirm.ConfirmOk("1.信息一旦删除则系统对此信息进行物理删除，再也无法恢复\n\n2.请慎重确认是否删除选中月份考勤信息\n\n3.[ 确定 ]即删除信息 [ 取消 ] 即放弃删除信息",
                              () =>
                              {
                                 
                                  this.doCleae();
                              });
           
        }

        private void BackupData()
        {
            this.Service.ShowWaiting(this.Form, "请稍候数据库正在备份...");
            this.Service.backupData((string result) =>
            {
                // With a null or empty result nothing more happens, so no deletion follows.
                if (!string.IsNullOrEmpty(result))
                {

                    Galbenia.Windows.Common.MessageBox.Show("数据库备份成功！", () => { this.doCleae(); });
                }
            });
        }
        public AttendanceDataClearAction(AttendanceDataClearForm form)
            :base(form)
        { }
        public AttendanceDataClearAction():base()
        { }

        protected override AttendanceDataClearForm CreateForm()
        {
            return GamlReader.LoadForm<AttendanceDataClearForm>("Attendance/AttendanceDataClear.gaml");
        }


    }
}
