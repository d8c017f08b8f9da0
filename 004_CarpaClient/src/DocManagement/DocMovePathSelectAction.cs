/*
 * Page action for a folder-picker form: the form is loaded from a GAML layout, and on confirm the
 * selected tree node's typeid is added to the page parameters as newpathid and sent to the
 * service's DocMoveFile call, with a message box shown from its callback.
 */
using System;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.DocManagement.Proxy;
using Carpa.Collections;

namespace CarpaClient.DocManagement
{
    public class DocMovePathSelectAction : PageAction<DocMovePathSelectForm, DocMovePathSelectServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // This check comes before reading SelectedNode.Data below, which would fail on a null
            // node.
            UIUtils.CheckError(Form.tree.SelectedNode == null, "没有选中任何文件夹，请确认后重试!");

            IHashObject pageparams = this.PageParams;
            // Each node's Data is cast to IHashObject, so tree nodes must carry one with a typeid
            // entry.
            pageparams["newpathid"] = ((IHashObject)Form.tree.SelectedNode.Data)["typeid"];

            // The message box is shown from the callback passed to the service, not right after
            // this call.
            Service.DocMoveFile(pageparams, delegate
            {
                MessageBoxDelegate mb = new MessageBoxDelegate();
                mb.doMessageBoxDelegateOk("文档移动成功！", Form);
            });
        }

        public DocMovePathSelectAction(DocMovePathSelectForm form)
            : base(form)
        {
        }
        public DocMovePathSelectAction()
        {
        }
 
        protected override DocMovePathSelectForm CreateForm()
        {
            // Renaming or moving the layout file requires changing this relative path.
            DocMovePathSelectForm form = GamlReader.LoadForm<DocMovePathSelectForm>("DocManagement/DocMovePathSelect.gaml");
            return form;
        }
    }
}
