/*
 * Uploads a picture from the form's file control and reports the server's reply. The submit
 * callback acts only on a reply whose re value is "0": it shows the reply's msg and closes the
 * form once the message box is dismissed. doFileUploadSucceeded instead points the parent form's
 * img control at the stored picture and shows the reply's msg.
 */
using System;
using CarpaClient;
using System.Windows.Controls;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Pos.Proxy;
using Galbenia.Windows.Gaml;
using SelneFen.Pos;

namespace CarpaClient.Pos
{
    /// <summary>
    /// 上传图片操作类[PosUpLoadPicAction]
    /// </summary>
    public class PosUpLoadPicAction : PageAction<PosUpLoadPicForm, PosUpLoadPicServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
           Form.fileUpload.Submit<IHashObject>(result =>
            {
                if (result["re"].ToString() == "0")
                {
                    string str = result["msg"].ToString();
                    Galbenia.Windows.Common.MessageBox.Show(str, delegate
                    {
                        Form.DoOk();
                    });
                }
            });
        }

        private void doFileUploadSucceeded(object sender, IHashObject result)
        {
            string ptypeid = result["posid"].ToString();
            string style = result["style"].ToString();
            // The current tick count makes the address differ on each call, so the picture is
            // requested again rather than an already loaded copy being reused. The reply's posid
            // is passed as the ptypeid query value.
            Form.ParentForm.GetControl<Galbenia.Windows.Controls.Image>("img").Url = "GoodsImage.gspx?ptypeid=" + ptypeid + "&style=" + style + "&temp=" + DateTime.Now.Ticks;

            UIUtils.CheckError(true, result["msg"].ToString());
            Form.Close();
        }


        public PosUpLoadPicAction(PosUpLoadPicForm form)
            : base(form)
        {

        }
        public PosUpLoadPicAction()
        {
        }
        protected override PosUpLoadPicForm CreateForm()
        {
            return GamlReader.LoadForm<PosUpLoadPicForm>("Pos/PosUpLoadPic.gaml");
        }
    }
}
