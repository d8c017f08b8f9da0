/*
 * Shows a fixed notice about cloud backup upload limits when the page initializes. The confirm
 * button closes the form through its OK path.
 */
namespace SelneFen.Base
{
    using System;
    using SelneFen;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using SelneFen;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using CarpaServer.Common;
    using CarpaServer.Common.Proxy;
    using Image = System.Windows.Controls.Image;
    using SelneFen.Other;
    using SelneFen;
    using Newtonsoft.Json.Linq;
    using SelneFen.Common;
    public partial class BackupStatementAction
    {
        public override void Initialize()
        {
            base.Initialize();
            // The notice is joined with \r separators so it shows as separate lines in the
            // Statement box.
            this.Form.Statement.Text = "    云备份受网盘空间大小限制、单文件上传大小限制以及网络等因素影响，可能会导致上传失败。若用户要确保上传成功，可在\r" +
                "操作完成后登录《百度云网盘》进行查看，或者手动上传。若用户要提升网盘空间和单文件上传大小上限也可登录《百度云网盘》\r" +
                "进行操作。受接口限制，目前需用英文、数字混合的用户名！";
        }
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // Confirm only acknowledges the notice; nothing is sent or saved.
            this.Form.DoOk();
        }

    }
}
