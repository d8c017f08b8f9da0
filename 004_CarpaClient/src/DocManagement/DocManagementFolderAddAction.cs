/*
 * Dialog action for creating or renaming a document folder. Initialize picks the title from
 * PageParams "optype": "a" gives the new-folder title, and any other value gives the rename title.
 * doAdd sends the page parameters to the service and completes the form once the callback has
 * shown a success message.
 */
using System;
using System.Windows.Controls;
using CarpaServer.DocManagement.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.DocManagement
{
    /// <summary>
    /// 文件夹添加和编辑方法
    /// </summary>
    public class DocManagementFolderAddAction : Galbenia.Windows.Controls.PageAction<DocManagementFolderAddForm, DocManagementFolderAddServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Title = this.PageParams["optype"].ToString()=="a"? "新建文件夹":"重命名文件夹";
        }

        public void doAdd(object sender, System.EventArgs e)
        {
            // The entered name is stored as "fullname" before the call. Both modes use the same
            // AddFolder call, which receives optype along with the name.
            this.PageParams["fullname"] = this.Form.name.Text;
            this.Service.AddFolder(this.PageParams,
                delegate()
                {
                    MessageBox.Show("操作成功!");
                    this.Form.DoOk();
                }
            );
        }

        public DocManagementFolderAddAction(DocManagementFolderAddForm form) : base(form) { }
        public DocManagementFolderAddAction() { }
        protected override DocManagementFolderAddForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DocManagementFolderAddForm>("DocManagement/DocManagementFolderAdd.gaml");
        }
    }
}
