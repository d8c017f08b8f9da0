/*
 * Lets the user pick up to five banner images, checks each picked file's extension, and submits
 * the upload through fileUpload1. A message reports success or failure, and the dialog then closes
 * with OK in either case. Pickers with no file pass the check.
 */
using System;
using System.IO;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class OM_BannerUploadPicAction : PageAction<OM_BannerUploadPicForm, OM_BannerUploadPicServiceProxy>
    {
        #region InitializeForm

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion InitializeForm
        #region Operation
        /// <summary>
        /// Pickers are checked in order 1 to 5, and the first bad file stops the upload with a
        /// message.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            if (!VaildFileType(Form.fileImg1, Form.bannerurl1))
                return;
            if (!VaildFileType(Form.fileImg2, Form.bannerurl2))
                return;
            if (!VaildFileType(Form.fileImg3, Form.bannerurl3))
                return;
            if (!VaildFileType(Form.fileImg4, Form.bannerurl4))
                return;
            if (!VaildFileType(Form.fileImg5, Form.bannerurl5))
                return;
            // The callback shows the outcome and then calls DoOk whether or not the upload
            // succeeded.
            Form.fileUpload1.Submit<bool>(delegate(bool result)
            {
                if (result)
                    MessageBox.Show("Banner替换成功！");
                else
                    MessageBox.Show("Banner替换失败！");
                Form.DoOk();
            });
        }

        /// <summary>
        /// Only the extension is compared, lower-cased, so ".JPG" passes while ".jpeg" or ".gif" is
        /// rejected; an empty picker counts as valid.
        /// </summary>
        private bool VaildFileType(FileEdit fileEdit, TextEdit linkurk)
        {
            if (fileEdit.File != null)
            {
                var fileExt = fileEdit.File.Extension.ToLower();
                if (!fileExt.Equals(".jpg")&&!fileExt.Equals(".png"))
                {
                    MessageBox.Show("请选择文件后缀为jpg或png的图片文件！");
                    return false;
                }
            }

            return true;
        }
        #endregion Operation
        #region Constructors
        public OM_BannerUploadPicAction(OM_BannerUploadPicForm form)
            : base(form)
        {
        }


        public OM_BannerUploadPicAction()
        {
        }
        protected override OM_BannerUploadPicForm CreateForm()
        {
            return GamlReader.LoadForm<OM_BannerUploadPicForm>("Base/OM_BannerUploadPic.gaml");
        }
        #endregion Constructors
    }
}
