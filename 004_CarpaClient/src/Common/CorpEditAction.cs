/*
 * Drives the company-edit page: it loads its layout, saves the form through the service proxy, and
 * manages a single company image. Initialize reveals the image buttons for one fixed user ID only.
 * An upload may first delete the stored image after the user confirms, then opens UpLoadPicAction
 * modally. A delete asks for confirmation, calls the service, shows its message and reloads the
 * image list through updateImg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaClient.Test;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Control = Galbenia.Windows.Controls.Control;

namespace CarpaClient.Common
{
    public class CorpEditAction : PageAction<CorpEditForm,CorpEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The image upload and delete buttons become visible only when the logged-in UserID
            // equals this exact literal; every other user keeps the default visibility from the
            // layout.
            if (UserInfo.UserID == "00001")
            {
                Form.btnUpImg.IsVisible = true;
                Form.btnDelImg.IsVisible = true;
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject o = Form.SaveData();
            
            Service.ShowWaiting(Form,null);
            // The save completes in a callback that receives an int from the server. CheckError
            // gets true only for -3, paired with the message that the company code or name clashes
            // with an existing trading unit. The success message box follows it.
            Service.SaveData(o,delegate(int result)
            {     
                UIUtils.CheckError(result == -3, "公司编号及公司名称不能与系统中往来单位的编号或名称相同，请确认后重试！");       
                new MessageBoxDelegate().doMessageBoxDelegateOk("成功修改公司的基本信息！",Form);
            });
        }
        public void doUpImg(object sender, EventArgs e)
        {
            // The check trips when the image list already holds more than one item; its message
            // says at most one company image may be uploaded.
            UIUtils.CheckError(Form.imglist.DataSource.Count > 1, "公司图片最多上传1张！");
            // When the server reports an existing image, the user must confirm overwriting it. On
            // confirmation the old image is deleted before the upload dialog opens.
            if (Service.IsExistImage())
            {
                string msg = "图片已存在，是否继续上传覆盖原图片？";
                MessageBoxConfirm.ConfirmOk(msg, delegate {
                    IHashObject o = Service.DelImg();
                    SaveAlert();
                });
            }
            else
            {
                SaveAlert();
            }          
        }
        /// <summary>
        /// Opens UpLoadPicAction modally with style "CompanyImage" in its PageParams, then returns
        /// focus to the OK button.
        /// </summary>
        private void SaveAlert()
        {
            IHashObject o = Form.SaveData();
            PageAction action= ObjectFactory.Create<PageAction>(typeof(UpLoadPicAction));
            action.PageParams["style"] = "CompanyImage";
            action.ExecuteModal((Form)Form);
            ((Control)Form.btnOk).Focus();
        }
        /// <summary>
        /// Replaces the image grid's data source with the server's current image list; doDelImg
        /// calls it so the grid matches what is stored.
        /// </summary>
        public void updateImg()
        {
            IList o = Service.GetImgList();
            Form.imglist.DataSource = o;
        }
        public void doDelImg(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("是否要删除图片？", () =>
            {
                // The selection check runs only after the user has confirmed, inside the callback.
                // The server's reply text in o["msg"] is shown as-is before the list reloads.
                UIUtils.CheckError(Form.imglist.SelectedItem == null, "请先选择要删除的图片！");
                IHashObject o = Service.DelImg();
                Galbenia.Windows.Common.MessageBox.Show(o["msg"].ToString());
                updateImg();   
                ((Control)Form.btnOk).Focus();
            });  
        }

        public CorpEditAction(CorpEditForm form) : base(form)
        {
        }

        public CorpEditAction()
        {
        }

        protected override CorpEditForm CreateForm()
        {
            return GamlReader.LoadForm<CorpEditForm>("Common/CorpEdit.gaml");
        }
    }

}
