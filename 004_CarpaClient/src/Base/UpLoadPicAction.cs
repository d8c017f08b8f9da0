/*
 * Handles the image upload dialog. Confirming requires a non-blank image name, then submits the
 * file control and reads the server's reply. On success the returned style selects which parent
 * editor's updateImg refreshes its picture, and the dialog then closes with OK. On any other reply
 * the server message is shown as an error and the dialog stays open.
 */
using System;

using Carpa.Net;
using Carpa.Collections;


using Galbenia.Windows.Controls;
using CarpaClient.Buy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class UpLoadPicAction : PageAction<UpLoadPicForm, UpLoadPicServiceProxy>
    {
        #region 事件

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // A blank or whitespace-only name stops the upload before anything is sent.
            if (Form.imgusername.Value.ToString().Trim() == "")
            {
                UIUtils.CheckAlert(true, "请先填写图片名称!");
                return;
            }
            // Submit runs asynchronously, so the rest of the work happens inside the reply
            // callback.
            Form.fileUpload.Submit<IHashObject>(delegate(IHashObject result)
            {
                // Any "re" other than "0" shows the server message and leaves the dialog open.
                if (result["re"].ToString() == "0")
                {
                    // The "ptypeid" value serves as the record id for every style, including
                    // employee and unit records.
                    var ptypeid = result["ptypeid"].ToString();
                    var style = result["style"].ToString();
                    // The parent refresh and the closing happen only after the user dismisses the
                    // success message.
                    MessageBox.Show(result["msg"].ToString(), delegate
                    {
                        // A style matching none of these branches refreshes no parent picture, but
                        // the dialog still closes.
                        if (style == "ptype")
                        {
                            ((PtypeEditAction)Form.ParentForm.Action).updateImg(ptypeid);
                        }
                        else if (style == "CompanyImage")
                        {
                            ((CarpaClient.Common.CorpEditAction)Form.ParentForm.Action).updateImg();
                        }
                        else if (style == "etype")
                        {
                            ((EmployeeEditAction)Form.ParentForm.Action).updateImg(ptypeid);
                        }
                        else if (style == "btype")
                        {
                            ((BtypeEditAction)Form.ParentForm.Action).updateImg(ptypeid);
                        }
                        // Runs after whichever parent refresh applied, so the parent is updated
                        // before this dialog closes.
                        Form.DoOk();
                    });

                }
                else
                {
                    UIUtils.CheckError(true, result["msg"].ToString());
                }
            });
        }


        /// <summary>
        /// Points the parent form's "img" control at a new image URL, shows the server message and
        /// closes the form.
        /// </summary>
        private void doFileUploadSucceeded(object sender, IHashObject result)
        {
            var ptypeid = result["ptypeid"].ToString();
            var style = result["style"].ToString();

            // Appending the current tick count gives every call a different URL, so the image is
            // fetched again rather than reused.
            Form.ParentForm.GetControl<Image>("img").Url = "GoodsImage.gspx?ptypeid=" + ptypeid + "&style=" + style + "&temp=" + System.DateTime.Now.Ticks;
            UIUtils.CheckError(true, result["msg"].ToString());

            Form.Close();
        }


        #endregion

        #region 构造函数

        public UpLoadPicAction(UpLoadPicForm form) : base(form) { }
        public UpLoadPicAction() { }

        #endregion

        #region 实现

        protected override UpLoadPicForm CreateForm()
        {
            // Loads the page layout from the Base/UpLoadPic.gaml definition.
            return GamlReader.LoadForm<UpLoadPicForm>("Base/UpLoadPic.gaml");
        }      

        #endregion

       

    }
}
