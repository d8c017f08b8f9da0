/*
 * Drives the document management page, which has a folder tree and a file grid. Selecting a tree
 * node hands that node's data hash to the grid pager as its query parameters, so the tree decides
 * which files are listed. Folder add and rename go through a modal DocManagementFolderAddAction
 * and reload the tree on Ok. Folder delete goes through the service and then reloads the tree.
 * File delete, rename and move refresh the grid afterwards. Uploads are read whole, Base64-encoded
 * and saved, and then the capacity label and the grid are refreshed.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.DocManagement.Proxy;
using Galbenia.Common;
using Galbenia.Windows.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.DocManagement
{
    public class DocManagementMainAction : PageAction<DocManagementMainForm, DocManagementMainServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Tree and grid both take the host height minus 280, so a 900-pixel host gives
            // 620-pixel controls.
            Size size = UIUtils.ApplicationHostSize;
            Form.tree.Height = size.Height-280;
            Form.grid.Height = size.Height - 280;
            Form.doccapacity.Text = Service.GetCapacity();
            // The first selection must wait until the tree has loaded and its child nodes exist.
            Form.tree.Loaded += new RoutedEventHandler(tree_Loaded);
        }

        void tree_Loaded(object sender, RoutedEventArgs e)
        {
            // This selects the second child node (index 1), so the tree needs at least two
            // children, and then lists its files as a click would.
            Form.tree.SelectedNode = Form.tree.ChildNodes[1];
            DoTreeNodeClick(sender, e);
        }

        //树节点点击触发
        public void DoTreeNodeClick(object sender, EventArgs e)
        {
            if (Form.tree.SelectedNode == null) return;
            // The node's Data hash becomes the pager's query parameters, so the grid always
            // reflects the selected folder.
            Form.grid.Pager.Refresh((IHashObject)Form.tree.SelectedNode.Data);
        }
        //文档查看
        public void doShowDetail(object sender, EventArgs e)
        {

        }
        //鼠标移动
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {

        }
      
        
        //新建文件夹
        public void addFolder(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.tree.SelectedNode == null, "没有选中任何文件夹，请确认后重试!");
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(DocManagementFolderAddAction));
            // The dialog receives the selected folder's typeid and its "leveal" level; optype "a"
            // marks an add, while renameFolder passes "r" to the same action.
            pa.PageParams["node"] = ((IHashObject)Form.tree.SelectedNode.Data)["typeid"];
            pa.PageParams["currentlevel"] = ((IHashObject)Form.tree.SelectedNode.Data)["leveal"];
            pa.PageParams["optype"] = "a";
            pa.ExecuteModal();
            // The tree is fetched again when the dialog raises Ok, so a cancelled dialog leaves
            // the tree as it is.
            pa.Form.Ok += (objectOk, eOk) =>
            {
                TreeReload();
            };

        }

        private void TreeReload()
        {
            // The tree is reloaded asynchronously; the data source is replaced only when the
            // service callback delivers the result.
            Service.GetTree(result => { Form.tree.DataSource = result; });
        }


        //重命名文件夹
        public void renameFolder(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.tree.SelectedNode == null, "没有选中任何文件夹，请确认后重试!");
            // Folders with typeid "00001" or "00002" are rejected here and in deletefolder.
            UIUtils.CheckError(((IHashObject)Form.tree.SelectedNode.Data)["typeid"].ToString() == "00001" || ((IHashObject)Form.tree.SelectedNode.Data)["typeid"].ToString() == "00002", "不能重命名此文件夹，请确认后重试!");
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(DocManagementFolderAddAction));
            pa.PageParams["node"] = ((IHashObject)Form.tree.SelectedNode.Data)["typeid"];
            pa.PageParams["currentlevel"] = ((IHashObject)Form.tree.SelectedNode.Data)["leveal"];
            pa.PageParams["optype"] = "r";
            pa.ExecuteModal();
            pa.Form.Ok += (objectOk, eOk) =>
            {
                TreeReload();
            };
        }

        //删除文件夹
        public void deletefolder(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.tree.SelectedNode == null, "没有选中任何文件夹，请确认后重试!");
            UIUtils.CheckError(((IHashObject)Form.tree.SelectedNode.Data)["typeid"].ToString() == "00001" || ((IHashObject)Form.tree.SelectedNode.Data)["typeid"].ToString() == "00002", "不能删除此文件夹，请确认后重试!");

            MessageBoxConfirm.ConfirmOk("1.删除文件夹则则系统对此文件夹下子目录及所有文档进行物理删除，再也无法恢复\n\n2.请慎重确认是否删除此文件夹\n\n3.[ 确定 ]即删除此文件夹 [ 取消 ] 即放弃删除此文件夹", () =>
            {
                // Node data is read only after the user confirms, so it is the node selected at
                // that moment.
                IHashObject data = (IHashObject)Form.tree.SelectedNode.Data;
                Service.ShowWaiting(Form, "请稍候...");
                Service.DelData(data, (r) =>
                {
                    // A result of -2 shows a failure message and refreshes the grid; 0 shows
                    // success and reloads the tree once the message is closed; any other code
                    // shows nothing.
                    switch (r)
                    {
                        case -2:
                            new MessageBoxDelegate().doMessageBoxRefreshGrid("文件夹删除失败！", Form.grid);
                            break;
                        case 0:
                            MessageBox.Show("文件夹删除成功！", () => { TreeReload(); });
                            break;
                        default:
                            break;
                    }
                });
            });
        }

        //自定义上传文档共享文档禁用
        public void uploadfile(object sender, EventArgs e)
        {
            IHashObject transData = new HashObject();

            UIUtils.CheckError(Form.tree.SelectedNode == null, "没有选中任何文件夹，请确认后重试!");
            String typeid = ((IHashObject)Form.tree.SelectedNode.Data)["typeid"].ToString();
            // A typeid that starts with "00001" is refused, per the message shown for shared
            // folders. Substring(0, 5) needs a typeid of at least five characters.
            UIUtils.CheckError(typeid.Substring(0, 5) =="00001", "不能上传文档到共享文档及共享文档下的文件夹！");
            OpenFileDialog op = new OpenFileDialog();
            if (op.ShowDialog() == true)
            {
                FileInfo file = op.File;
                // The extension is upper-cased for storage in filetype and lower-cased for the
                // whitelist check, so "Report.DOCX" passes as ".docx" and is stored as ".DOCX".
                String extensionName = Path.GetExtension(file.Name).ToUpper();
                UIUtils.CheckError(!ListContains(".doc,.docx,.ppt,.pptx,.xls,.xlsx,.pdf,.xps,.txt,.zip,.rar", extensionName.ToLower()),"上传文档的格式不正确，请确认后重试！");
                
                int size = (int)(file.Length);
                UIUtils.CheckError(size == 0,"上传的文件不存在或没有内容");
                // The limit is 1024 * 2048 = 2,097,152 bytes; a file of exactly that size passes,
                // and one more byte is rejected.
                UIUtils.CheckError(size > (1024 * 2048),"上传的文件内容不能大于2M");
                
                String filename = file.Name;
                String strBase64 = "";
                int length = 0;
                // The whole file is read into one array and Base64-encoded, so the payload is
                // about a third larger than the file.
                using (Stream st = file.OpenRead())
                {
                    length = (int)(st.Length);
                    Byte[] byData = new Byte[length];
                    st.Read(byData, 0, length);
                    strBase64 = System.Convert.ToBase64String(byData, 0, length);
                }
                transData["filesize"] = length;
                transData["pathid"] = typeid;
                transData["filename"] = filename;
                transData["filetype"] = extensionName;
                transData["binarydata"] = strBase64;
                Service.ShowWaiting(Form, "正在上传......");
                Service.Save(transData, () =>
                {
                    MessageBox.Show("上传成功！", () =>
                    {
                        // After the user dismisses the success message, the capacity label is
                        // reloaded and the grid page is refreshed.
                        Form.doccapacity.Text = Service.GetCapacity(); 
                        Form.grid.Pager.Refresh();
                    });
                });

            }
        }

        //自定义文件下载方法
        public void downloadfile(object sender, EventArgs e)
        {
            BrowserInformation bi = HtmlPage.BrowserInformation;
            Version bv = bi.BrowserVersion;
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            // The window.top.__download flag is set in the page script before navigation.
            HtmlPage.Window.Eval("window.top.__download = true");          
            // The target is "_self" inside CarpaBrowser; otherwise it is "_blank" only when the
            // browser product version is exactly "6.0".
            string target = (CarpaBrowser.IsRunning) ? "_self" : (bi.ProductVersion == "6.0" ? "_blank" : "_self");
            // The row id goes into the query string with type=down, and the download page serves
            // the file.
            BrowserUtils.Navigate("~/DocManagement/DocFileOpenDown.gspx?id=" + rowdata["id"] + "&type=down", target,"");
        }

        //文档删除
        public void deletefile(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null) return;

            MessageBoxConfirm.ConfirmOk("1.删除是对文档进行物理删除，再也无法恢复\n\n2.请慎重确认是否删除此文档\n\n3.[ 确定 ]即删除此文件档 [ 取消 ] 即放弃删除此文件档", () =>
            {
                Service.ShowWaiting(Form, "请稍候...");

                // Once the service confirms the deletion, a message is shown and the grid is
                // refreshed.
                Service.DelFile(data, () =>
                {
                    new MessageBoxDelegate().doMessageBoxRefreshGrid("删除文件成功！", Form.grid);

                });


            });
        }
        //文档重命名
        public void renamefile(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(DocFileReNameAction));
            // The selected row's hash is used as the dialog's parameters, and the grid page is
            // reloaded on Ok.
            pa.PageParams = rowdata;
            pa.ExecuteModal();
            pa.Form.Ok += (objectOk, eOk) =>
            {
                Form.grid.Pager.Refresh();
            };

        }
        //文档移动
        public void movefile(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            // This works like renamefile but uses the path-selection action; the grid is refreshed
            // on Ok to drop a file that moved to another folder.
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(DocMovePathSelectAction));
            pa.PageParams = rowdata;
            pa.ExecuteModal();
            pa.Form.Ok += (objectOk, eOk) =>
            {
                Form.grid.Pager.Refresh();
            };

        }
        //文档共享
        public void sharefile(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null) return;

            // Files whose pathid starts with "00001" are refused, as they are already in the
            // shared folder; pathid needs at least five characters.
            UIUtils.CheckError(data["pathid"].ToString().Substring(0, 5) == "00001","共享文档不需要再次共享！");

            MessageBoxConfirm.ConfirmOk("请确认是否共享文件到共享文档！", () =>
            {
                Service.ShowWaiting(Form, "请稍候...");
                Service.ShareFile(data, () =>
                {
                    // Only a success message is shown; the grid is not refreshed, because the file
                    // stays in its current folder.
                    MessageBox.Show("共享文件成功！请到共享文档文件夹查看。");

                });


            });



        }
        //是否支持的格式
        public static bool ListContains(String list, String str)
        {
            // The list is split on commas and compared exactly and case-sensitively: ".pdf"
            // matches, ".PDF" does not, and a null or empty list never matches.
            if (String.IsNullOrEmpty(list))
                return false;
            String[] arr = list.Split(',');
            return (Array.IndexOf(arr, str) >= 0);

        }

        //文档预览方法
        public void preview(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;

            // The check compares the case-sensitive extension of fullname against .xps, .doc,
            // .docx, .xls, .ppt and .pptx; any other extension is passed to CheckError as
            // unsupported before the preview page is shown with the row.
            if (!(Path.GetExtension(rowdata["fullname"].ToString()) == ".xps") && !(Path.GetExtension(rowdata["fullname"].ToString()) == ".doc") && !(Path.GetExtension(rowdata["fullname"].ToString()) == ".docx") && !(Path.GetExtension(rowdata["fullname"].ToString()) == ".xls") && !(Path.GetExtension(rowdata["fullname"].ToString()) == ".ppt") && !(Path.GetExtension(rowdata["fullname"].ToString()) == ".pptx") )
                UIUtils.CheckError(true,"预览不支持当前格式！");
            PageManager.ShowPage("~/DocManagement/PreviewControl.xaml", rowdata);
        }

        /// <summary>
        /// One constructor wraps a form that already exists; the other leaves form creation to
        /// CreateForm.
        /// </summary>
        public DocManagementMainAction(DocManagementMainForm form) : base(form) { }
        public DocManagementMainAction() { }

        protected override DocManagementMainForm CreateForm()
        {
            // The form is built from the same gaml file that the DocManagement menu entry opens.
            return GamlReader.LoadForm<DocManagementMainForm>("DocManagement/DocManagementMain.gaml");
        }


    }
}
