/*
 * Backs a rename dialog for a stored document. Initialize fills the old-name box from
 * PageParams["fullname"] without the extension. doConfirm merges the edited form data with the
 * page parameters and adds the original extension. It then calls the server's FileReName and shows
 * a success message in the callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.DocManagement.Proxy;

namespace CarpaClient.DocManagement
{
    public class DocFileReNameAction : PageAction<DocFileReNameForm,DocFileReNameServiceProxy>
    {
        #region 页面事件
        public override void Initialize()
        {
            base.Initialize();
            ((EditBase)Form.oldfilename).Text = Path.GetFileNameWithoutExtension(Form.PageParams["fullname"].ToString());
        }
       

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject dataOne = Form.SaveData();
            // Copying PageParams into the form data makes fullname and the other page parameters
            // travel with the new name.
            Form.PageParams.CopyTo(dataOne);
            // filename1 carries the original extension, ".docx" for "report.docx", because the
            // user edits only the bare name.
            dataOne["filename1"] = Path.GetExtension(Form.PageParams["fullname"].ToString());

            // The waiting indicator is shown before the asynchronous call. The message appears
            // only in the success callback.
            Service.ShowWaiting(Form, "请稍后......");
            Service.FileReName(dataOne, delegate
            {
                new MessageBoxDelegate().doMessageBoxDelegateOk("文件重命名成功！", Form);
            });

        }

        #endregion

        public DocFileReNameAction(DocFileReNameForm form) : base(form) { }
        public DocFileReNameAction() { }
        protected override DocFileReNameForm CreateForm()
        {
            // The dialog layout is loaded from the GAML file at this relative path.
            return GamlReader.LoadForm<DocFileReNameForm>("DocManagement/DocFileReName.gaml");
        }
        private void ShowRenameSucceeded()
        {
                new MessageBoxDelegate().doMessageBoxDelegateOk("文件重命名成功！", Form);
        }
    }
}
