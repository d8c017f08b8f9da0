/*
 * Offers the CXTools.zip package from the setup folder as a download through a save-file dialog.
 * Initialize adds nothing to the base page setup.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Pose.Proxy;
namespace CarpaClient.QP.Pose
{
    public class CXDownLoadAction : PageAction<CXDownLoadForm, CXDownLoadServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doDownLoad(object sender, EventArgs e)
        {
            string fileUrl = "~/setup/CXTools.zip";
            XWSaveFileDialog dialog = new XWSaveFileDialog();
            // A newly created Form is passed to SaveFile rather than this page's form.
            dialog.SaveFile(new Form(), fileUrl);
        }

        public CXDownLoadAction(CXDownLoadForm form)
            : base(form)
        {
        }

        public CXDownLoadAction()
        {
        }

        protected override CXDownLoadForm CreateForm()
        {
            return GamlReader.LoadForm<CXDownLoadForm>("QP/Pose/CXDownLoad.gaml");
        }
    }
}
