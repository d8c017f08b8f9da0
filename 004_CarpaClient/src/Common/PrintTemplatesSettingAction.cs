/*
 * Manages print style files on the server: the grid lists them, and the handlers upload a file or
 * delete or import the selected ones. The upload and delete replies carry the refreshed file list,
 * which replaces the grid's source, so after those changes the grid shows the server's list.
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Carpa.Net;
using System.Collections;

namespace CarpaClient.Common
{
    public class PrintTemplatesSettingAction : PageAction<PrintTemplatesSettingForm, PrintTemplatesSettingServiceProxy>
    {
        public PrintTemplatesSettingAction(PrintTemplatesSettingForm form)
            : base(form)
        {
        }

        public PrintTemplatesSettingAction()
        {
        }

        protected override PrintTemplatesSettingForm CreateForm()
        {
            return GamlReader.LoadForm<PrintTemplatesSettingForm>("Common/PrintTemplatesSetting.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The first list comes from the page's server context under Files, and a value that is
            // not an IList sets the source to null.
            Form.grid.DataSource = ServerContext["Files"] as IList;
        }

        public void upload(object sender, EventArgs e)
        {
            Form.fileUpload.Submit<IHashObject>(
                result =>
                {
                    // ret -1 reports a style that already exists, -2 reports that no file was
                    // chosen, and any value other than 1 reports an unknown error. Afterwards the
                    // grid takes the returned list and the file field is cleared.
                    int ret = result.GetValue<int>("ret");
                    UIUtils.CheckError(ret == -1, "样式已存在!");
                    UIUtils.CheckError(ret == -2, "请先选择需要上传的样式文件！");
                    UIUtils.CheckError(ret != 1, "未知错误！");
                    Form.grid.DataSource = result["Files"] as IList;
                    Form.fileUpEdit.Value = null;
                });
        }
        public void delete(object sender, EventArgs e)
        {
            var styles = Form.grid.SelectedItems;
            UIUtils.CheckError(styles == null || styles.Count == 0, "请先选择样式文件！");
            // The service call runs only after the user confirms, and the whole selection is
            // deleted in one request.
            MessageBoxConfirm.ConfirmOk("是否删除该样式？", () =>
            {
                Service.DeleteStyle(styles, (result) =>
                {
                    int ret = result.GetValue<int>("ret");
                    UIUtils.CheckError(ret != 1, "未知错误！");
                    Form.grid.DataSource = result["Files"] as IList;
                    MessageBox.Show("删除样式成功！");
                });
            });
        }
        public void downloadClick(object sender, EventArgs e)
        {
            var styles = Form.grid.SelectedItems;
            UIUtils.CheckError(styles == null || styles.Count == 0, "请先选择样式文件！");
            Service.LoadReportStyles(styles, result =>
                {
                    // The returned styles are added to the client's report styles rather than
                    // shown in the grid.
                    XWClientUtils.AppendReportStyles(result);
                    MessageBox.Show("打印样式导入成功！");
                });
        }
    }
}
